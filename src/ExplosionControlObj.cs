/*
 * Plays a one-shot particle effect when the object is enabled, then deactivates the object. A
 * normal explosion plays every system in Explosion; coin mode plays only the first system plus its
 * sound. After stopping, it waits the play time multiplied by MultiploDeTiempo before hiding.
 */
using System.Collections;
using UnityEngine;

public class ExplosionControlObj : MonoBehaviour{
    [Header("Explosiones")]
    public bool        CoinConfig;
    public ParticleSystem[] Explosion = new ParticleSystem[ 0 ];
    private float      Tiempo;
    public int         MultiploDeTiempo;
    [Header("Coin Fx")]
    public AudioSource CoinSoundEfect;

    public void OnEnable(){
        // Reset on every enable, so the multiplication below never compounds across reuses; for
        // example, a duration of 2 and a multiplier of 3 give 2 seconds of play, then 6 more
        // seconds before deactivation.
        Tiempo = Explosion[ 0 ].main.duration;
        if( CoinConfig == false ){
            StartCoroutine( "PSysController" );
        } else {
            CoinSoundEfect.Play();
            StartCoroutine( "PSysCoinController" );
        }
    }

    public IEnumerator PSysController(){
        for( int i = 0; i < Explosion.Length; i ++ ){
            Explosion[ i ].Play();
        }
        yield return new WaitForSeconds( Tiempo );
        for( int i = 0; i < Explosion.Length; i ++ ){
            Explosion[ i ].Stop();
        }
        Tiempo *= MultiploDeTiempo;
        yield return new WaitForSeconds( Tiempo );
        this.gameObject.SetActive( false );
    }
    public IEnumerator PSysCoinController(){
        Explosion[ 0 ].Play();
        yield return new WaitForSeconds( Tiempo );
        Explosion[ 0 ].Stop();
        Tiempo *= MultiploDeTiempo;
        yield return new WaitForSeconds( Tiempo );
        this.gameObject.SetActive( false );
    }
}
