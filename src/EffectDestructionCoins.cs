/*
 * Plays Sound and keeps the effect under the player for showing seconds after each enable. One
 * coroutine hides the object when that time ends. The other snaps the object to the player's x and
 * z once, then follows only z every frame. playerPos must be set before enabling.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class EffectDestructionCoins : MonoBehaviour{
    [Header("Effect Destruction Coins")]
    public AudioSource Sound;
    [Range(0, 1)][SerializeField] float showing;
    [HideInInspector]public Transform playerPos;

    void OnEnable(){
        StartCoroutine("_ShowingEffect");      
        StartCoroutine("_Move");      
    }
    /// <summary>
    /// Storing the duration also deactivates the object, so the next enable starts a fresh run with
    /// the new length.
    /// </summary>
    public void SetDuration(float dur){
        showing = dur;
        gameObject.SetActive(false);
    }

    IEnumerator _ShowingEffect(){
        Sound.Play();
        yield return new WaitForSeconds(showing);
        gameObject.SetActive(false);
    }

    IEnumerator _Move(){
        transform.position = new Vector3(playerPos.position.x, transform.position.y, playerPos.position.z); 
        while(true){
            yield return null;
            transform.position = new Vector3(transform.position.x, transform.position.y, playerPos.position.z); 
        }
    }
}
