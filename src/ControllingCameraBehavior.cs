/*
 * Drives two camera Animators from gameplay calls: an integer parameter tracks the runner's
 * position index, and bool or trigger parameters play short camera moves. Each bool effect is
 * switched on by its public method and off after a delay, by Invoke for the gameplay start and by
 * a coroutine for glides, so it acts as a one-shot pulse. Shock effects use triggers, which need
 * no reset here.
 */
using UnityEngine;
using System.Collections;

public class ControllingCameraBehavior : MonoBehaviour {
    [Header("Data")]
    public GameplayBasics.RunnerCharacterControl Ctrl;
    [Header("Camera")]
    public GameObject CameraAction;
    public Animator CameraPosAnim;
    public Animator CameraAnim;
    public Transform CameraTransform;
    [Header("Parametros")]
    public string CamPos;
    public string InGamePlay;
    public string GlidingL;
    public string GlidingR;
    public string SmallGlidingL;
    public string SmallGlidingR;
    public string ShockGlidingL;
    public string ShockGlidingR;
    [Space]
    public string ShockCamera;
    public string InGameOver;
    [Space( 10 )]
    public float LatenciaDeTiempo;

    public void StartGamePlayCamera(){
        CameraAnim.SetBool( InGamePlay, true );
        // Invoke takes the method name as a string, so renaming QuitAnimPArCameraGameplay silently
        // stops the bool from being cleared.
        Invoke( "QuitAnimPArCameraGameplay", LatenciaDeTiempo );
    }

    public void QuitAnimPArCameraGameplay(){
        CameraAnim.SetBool( InGamePlay, false );
    }

    public void CameraSetPos(){
        // Copies the controller's current position index into the integer parameter;
        // UpdatePositionCamera does exactly the same.
        CameraPosAnim.SetInteger( CamPos, Ctrl.Pos.Current );
    }

    public void UpdatePositionCamera(){
        CameraPosAnim.SetInteger( CamPos, Ctrl.Pos.Current );
    }

    public void AnimGlidingL(){
        CameraAnim.SetBool( GlidingL, true );
        // RemoveGlidings clears both sides after 0.2 seconds, so a left glide started shortly
        // after a right one ends at the first coroutine's deadline.
        StartCoroutine( "RemoveGlidings" );
    }

    public void AnimGlidingR(){
        CameraAnim.SetBool( GlidingR, true );
        StartCoroutine( "RemoveGlidings" );
    }

    public void AnimSmallGlidingL(){
        CameraAnim.SetBool( SmallGlidingL, true );
        StartCoroutine( "RemoveSmallGlidings" );
    }

    public void AnimSmallGlidingR(){
        CameraAnim.SetBool( SmallGlidingR, true );
        StartCoroutine( "RemoveSmallGlidings" );
    }

    public void SetShockGliding( GameplayBasics.MoveDir dir ){
        // Only Left and Right fire a trigger; any other direction value is ignored.
        if( dir == GameplayBasics.MoveDir.Left ){
            CameraAnim.SetTrigger( ShockGlidingL );
        } else if( dir == GameplayBasics.MoveDir.Right ){
            CameraAnim.SetTrigger( ShockGlidingR );
        }
    }

    IEnumerator RemoveGlidings(){
        yield return new WaitForSeconds( 0.2f );
        CameraAnim.SetBool( GlidingL, false );
        CameraAnim.SetBool( GlidingR, false );
    }

    IEnumerator RemoveSmallGlidings(){
        yield return new WaitForSeconds( 0.2f );
        CameraAnim.SetBool( SmallGlidingL, false );
        CameraAnim.SetBool( SmallGlidingR, false );
    }

    public void SetShockCamera(){
        CameraAnim.SetTrigger( ShockCamera );
    }
}
