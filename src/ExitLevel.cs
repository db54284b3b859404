/*
 * Drives a level's quit dialog. Both its text and its action depend on
 * LevelSettings.CurrentModule.LevelIsComplete(1). When that is true, the dialog uses the
 * quit-level strings and leaving loads MineMenu asynchronously. Otherwise it uses the quit-app
 * strings and leaving closes the application. Both exits show FadeScreenA and wait timeoutLoading
 * real seconds, from 0 to 2.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using BookLevels;
using GameSettings;
using UnityEngine.UI;

public class ExitLevel : MonoBehaviour{
    [Header("Objects")]
    public GameSettingsCtrl GameSettingsObj;
    public GameObject FadeScreenA;


    [Space]
    [Header("Custom Content Message Objects")]
    public ListTranslations CustomTitleQuitApp;
    public ListTranslations CustomMessageQuitApp;

    public ListTranslations CustomTitleQuitLevel;
    public ListTranslations CustomMessageQuitLevel;


    [Space]
    public Text Title;
    public Text Message;


    [Space]
    public LevelEnvironmentSettings LevelSettings;
    public SceneOpeningFormat MineMenu;
    [Range(0, 2)]public float timeoutLoading;


    /// <summary>
    /// Looks up texts in the language held by GameSettingsObj.languageSettings.Current, taking the
    /// same branch as LoadLevel so the dialog describes the action that will follow.
    /// </summary>
    public void SetTextContent(){
        if(LevelSettings.CurrentModule.LevelIsComplete(1)){
            Message.text = CustomMessageQuitLevel.GetText(GameSettingsObj.languageSettings.Current);
            Title.text = CustomTitleQuitLevel.GetText(GameSettingsObj.languageSettings.Current);
        }
        else{
            Message.text = CustomMessageQuitApp.GetText(GameSettingsObj.languageSettings.Current);
            Title.text = CustomTitleQuitApp.GetText(GameSettingsObj.languageSettings.Current);
        }

        Debug.Log("SetTextContent();");
    }

    public void LoadLevel(){

        if(LevelSettings.CurrentModule.LevelIsComplete(1)){
            StartCoroutine("LoadYourAsyncLevel", MineMenu.GetSceneName());
            return;
        }

        StartCoroutine("_Exit_App");
    }

    IEnumerator LoadYourAsyncLevel(string SceneName){
        yield return new WaitForSecondsRealtime(timeoutLoading);
        AsyncOperation operation = SceneManager.LoadSceneAsync(SceneName, LoadSceneMode.Single);
        // The fade appears only after loading has started, and the loop only yields until the load
        // completes.
        FadeScreenA.SetActive(true);

        while (!operation.isDone){
            yield return null;
        }
    }

    IEnumerator _Exit_App(){
        FadeScreenA.SetActive(true);
        yield return new WaitForSecondsRealtime(timeoutLoading);
        Application.Quit();        
    }
}
