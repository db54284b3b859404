/*
 * Exit_App shows FadeScreen, waits timeRemvoe scaled seconds (0 to 1), then quits the application.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ExitGame : MonoBehaviour{
    [Header("Objects")]
    public GameObject FadeScreen;
    [Range(0, 1)]public float timeRemvoe;

    public void Exit_App(){
        StartCoroutine("_Exit_App");
    }

    IEnumerator _Exit_App(){
        FadeScreen.SetActive(true);
        yield return new WaitForSeconds(timeRemvoe);
        Application.Quit();        
    }
}
