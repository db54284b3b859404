/*
 * Each time the object is enabled, it waits 0.33 scaled seconds, fires ApplyCheating, then
 * deactivates itself half a second later.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using BookLevels;

public class CheatingCurtain : MonoBehaviour{
    [Header("Cheating Curtain Event")]
    public UnityEvent ApplyCheating;

    void OnEnable(){
        StartCoroutine("Apply");
    }

    IEnumerator Apply(){
        yield return new WaitForSeconds(0.33f);
        ApplyCheating.Invoke();
        yield return new WaitForSeconds(0.5f);
        gameObject.SetActive(false);
    }
}
