/*
 * Drives a jump bar's Animator through timed bool pulses and shuts it down when the player touches
 * it. Unless StaticStateOff is set, Start picks one of two looping coroutines by SequenceVer. Both
 * coroutines first pulse AnimStateOpen, then alternate AnimQuit and AnimReActive forever, and
 * differ only in which comes first. A trigger hit from an object tagged Player sets AnimQuitAll,
 * stops both coroutines by name and disables the collider. The two public collider methods let
 * outside callers switch the same collider off or on.
 */
using UnityEngine;
using System.Collections;

public class BarJumpStatesCtrl : MonoBehaviour{
    [Header("States")]
    public bool StaticStateOff;
    public int  SequenceVer;
    [Header("Bar Jump")]
    public GameObject   BarJump;
        public BoxCollider BarJumpCollider;
    [Header("Animator")]
    public Animator BarJumpAnim;
        public string   AnimStateOpen;
        public string   AnimQuit;
        public string   AnimReActive;
        public string   AnimQuitAll;
    [Space( 10 )]
    public float[] Tiempos = new float[ 0 ];

    public void Start(){
        if( StaticStateOff == false ){
            if( SequenceVer == 0 ){
                // Coroutines are started by name so OnTriggerEnter can stop them with
                // StopCoroutine using the same string; renaming a method breaks both calls.
                StartCoroutine( "SequenceOfActivity_A", true );
            } else if( SequenceVer == 1 ){
                StartCoroutine( "SequenceOfActivity_B", true );
            }
        }
    }

    IEnumerator SequenceOfActivity_A( bool LoopActive ){
        BarJumpAnim.SetBool( AnimStateOpen, true );
        // Every wait in both sequences uses Tiempos[0], so the array needs at least one entry; for
        // example, 0.5 gives half-second pulses.
        yield return new WaitForSeconds( Tiempos[ 0 ] );
        BarJumpAnim.SetBool( AnimStateOpen, false );

        while( LoopActive == true ){
            BarJumpAnim.SetBool( AnimQuit, true );
            yield return new WaitForSeconds( Tiempos[ 0 ] );
            BarJumpAnim.SetBool( AnimQuit, false );
            BarJumpAnim.SetBool( AnimReActive, true );
            yield return new WaitForSeconds( Tiempos[ 0 ] );
            BarJumpAnim.SetBool( AnimReActive, false );
        }
    }

    IEnumerator SequenceOfActivity_B( bool LoopActive ){
        BarJumpAnim.SetBool( AnimStateOpen, true );
        yield return new WaitForSeconds( Tiempos[ 0 ] );
        BarJumpAnim.SetBool( AnimStateOpen, false );

        while( LoopActive == true ){
            BarJumpAnim.SetBool( AnimReActive, true );
            yield return new WaitForSeconds( Tiempos[ 0 ] );
            BarJumpAnim.SetBool( AnimReActive, false );
            BarJumpAnim.SetBool( AnimQuit, true );
            yield return new WaitForSeconds( Tiempos[ 0 ] );
            BarJumpAnim.SetBool( AnimQuit, false );
        }
    }

    void OnTriggerEnter( Collider other ){
        if( other.tag == "Player" ){
            BarJumpAnim.SetBool( AnimQuitAll, true );
            StopCoroutine( "SequenceOfActivity_B" );
            StopCoroutine( "SequenceOfActivity_A" );
            BarJumpCollider.enabled = false;
        }
    }

    public void RemoveColliderTimeline(){ BarJumpCollider.enabled = false; }

    public void ActiveColliderTimeline(){ BarJumpCollider.enabled = true; }
}
