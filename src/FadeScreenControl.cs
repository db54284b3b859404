/*
 * When this component is enabled, it waits TimeQuit seconds of scaled game time (0.5 to 2) and
 * then deactivates FadeObj. Each enable starts a fresh wait.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class FadeScreenControl : MonoBehaviour {
    
    [Header("Fade Screen")]
    public GameObject FadeObj;
    public Animator FadeAnim;

    [Range(0.5f, 2f)]
    public float TimeQuit = 1f;


    void OnEnable () {
        StartCoroutine("_TimeLineQuit");
    }

    IEnumerator _TimeLineQuit() {

        yield return new WaitForSeconds (TimeQuit);
        FadeObj.SetActive (false);

    }
}
