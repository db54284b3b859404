/*
 * On enable, fires the onEnable event. LoadLevel waits two seconds, starts loading the named scene
 * asynchronously, triggers FlexTower's fade screen when one is assigned, then yields each frame
 * until loading finishes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TelneTec;

public class LoadingScreenControl : MonoBehaviour {
    [Header("React To Load")]
    public FlexBridgeTowerCtrl FlexTower;
    public UnityEngine.Events.UnityEvent onEnable;

    void OnEnable() {
        onEnable.Invoke();
    }

    public void LoadLevel(string SceneName) {

        StartCoroutine(LoadYourAsyncLevel(SceneName));

    }

    IEnumerator LoadYourAsyncLevel(string SceneName) {

        // This wait uses scaled time, so while Time.timeScale is 0 it never ends.
        yield return new WaitForSeconds(2);
        AsyncOperation operation = SceneManager.LoadSceneAsync(SceneName);

        if (FlexTower)
            FlexTower.ActiveFadeScreen_A();

        while (!operation.isDone) {

            yield return null;
        }
    }
}
