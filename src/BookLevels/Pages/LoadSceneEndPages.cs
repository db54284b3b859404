/*
 * After waiting timeoutLoading seconds of unscaled time, so a zero time scale does not stall it,
 * loads the format's scene in Single mode and shows the fade screen while the load runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace BookLevels.Pages
{
    public class LoadSceneEndPages : MonoBehaviour
    {
        [Header("Elements")]
        public GameObject FadeScreenA;
        [Range(0f, 2f)]
        public float timeoutLoading;

        public void LoadLevel(SceneOpeningFormat format)
        {
            // The scene name is resolved now and passed as the single argument of the coroutine
            // started by name.
            StartCoroutine("LoadYourAsyncLevel", format.GetSceneName());
        }

        IEnumerator LoadYourAsyncLevel(string SceneName)
        {
            yield return new WaitForSecondsRealtime(timeoutLoading);
            AsyncOperation operation = SceneManager.LoadSceneAsync(SceneName, LoadSceneMode.Single); // Para evitar encimar escenas, remplaza la actual.
            FadeScreenA.SetActive(true);
            while (!operation.isDone)
            {
                yield return null;
            }
        }
    }
}
