/*
 * Each time the object is enabled, it waits 0.33 scaled seconds, fires ApplyKeepPaying, then
 * deactivates itself half a second later.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using BookLevels;

public class KeepPlayingCurtain : MonoBehaviour{
    [Header("Keep Playing Event")]
    public UnityEvent ApplyKeepPaying;

    void OnEnable(){
        StartCoroutine("Apply");
    }

    IEnumerator Apply(){
        yield return new WaitForSeconds(0.33f);
        ApplyKeepPaying.Invoke();
        yield return new WaitForSeconds(0.5f);
        gameObject.SetActive(false);
    }
}
