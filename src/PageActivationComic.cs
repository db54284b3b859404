/*
 * Reveals a comic page's panels and captions one at a time, then hands over to the next page.
 * Awake and OnDisable hide everything, so each enable starts blank. OnEnable starts the panel
 * reveal and, if ifText is set, the caption reveal. removeVinetas plays the exit animations and
 * then swaps in NextPage.
 */
using System.Collections;
using UnityEngine;

public class PageActivationComic : MonoBehaviour{
    [Header("Viñetas")]
    public GameObject[] VinetasComic = new GameObject[ 0 ];
        public GameObject[] TExtos = new GameObject[ 0 ];
    public int  TextCant;
    public bool ifText;
    public float[] TimeToActive = new float[ 0 ];
    [Space(10)]
    public GameObject NextPage;

    void Awake(){
        foreach( GameObject i in TExtos ){
            i.SetActive( false );
        }
        foreach( GameObject i in VinetasComic ){
            i.SetActive( false );
        }
    }

    void OnDisable(){
        foreach( GameObject i in TExtos ){
            i.SetActive( false );
        }
        foreach( GameObject i in VinetasComic ){
            i.SetActive( false );
        }
    }

    void OnEnable(){
        StartCoroutine( "ActiveProcess" );
        if( ifText == true ){
            StartCoroutine( "ActiveText" );
        }
    }

    IEnumerator ActiveProcess(){
        int Count = 0;
        int Limit = VinetasComic.Length;
        
        while( Count < Limit ){
            // Delays run one after another, so they add up: TimeToActive values of 1 and 0.5 show
            // panel 0 at 1 second and panel 1 at 1.5 seconds; the array needs one entry per panel.
            yield return new WaitForSeconds( TimeToActive[ Count ] );
            VinetasComic[ Count ].SetActive( true );
            Count ++;
            if( Count == Limit ){
                break;
            }    
        }
    }

    public void removeVinetas(){
        foreach( GameObject i in VinetasComic ){
            i.GetComponent<Animator>().SetBool( "Quit", true );
            // Started once per panel; the first copy to finish deactivates this object, which also
            // stops the other running copies.
            StartCoroutine( "REmovePage" );
        }
    }

    IEnumerator REmovePage(){
        yield return new WaitForSeconds( 0.25f );
        NextPage.SetActive( true );
        this.gameObject.SetActive( false );
    }

    IEnumerator ActiveText(){
        int Count = 0;
        int Limit = TExtos.Length;
        yield return new WaitForSeconds( 0.8f );
        while( Count < Limit ){
            // Captions reuse the panel delays by index after an extra 0.8 seconds, so TimeToActive
            // also needs one entry per caption.
            yield return new WaitForSeconds( TimeToActive[ Count ] );
            TExtos[ Count ].SetActive( true );
            Count ++;
            if( Count == Limit ){
                break;
            }    
        }
    }
}
