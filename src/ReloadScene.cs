/*
 * OpenScecne shows FadeA and waits one real-time second, so the wait still runs when timeScale is
 * zero. Then it loads the scene that Scene names.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using BookLevels;

public class ReloadScene : MonoBehaviour{
    [Header("ReloadScene")]
    public SceneOpeningFormat Scene;
    public GameObject FadeA;

    public void OpenScecne(){
        StartCoroutine("_open");
    }

    IEnumerator _open(){
        FadeA.SetActive(true);
        yield return new WaitForSecondsRealtime(1f);
        SceneManager.LoadScene(Scene.GetSceneName());
    }
}
