/*
 * Runs the gameplay screen's interface flow. Awake sets the initial state, configures the image
 * effects from a saved preference, hides the panels and starts a timed intro. The intro brings in
 * the base shade, status marker, fast-control panel, title bar and card button. Opening a floating
 * menu hides the fast controls, switches the marker to its second state, retires the card button
 * and blurs the screen; the exit menu opens after a further delay. Pressing play in the initial
 * state removes the menu interface, starts the player, then shows the in-game interface with the
 * running score.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using GameplayBasics;

public class UiManagerGameplay : MonoBehaviour
{
    [Header("States of the UI Manager")]
    public bool InitialState;
    public bool PauseState;
    public bool GameOverState;
    [Header("Game sequence")]
    public PlayerControlDirector1 PlayerD1; 
    public ControllingCameraBehavior CameraCtrl;//Asignado en runtime
    public ListOfTimesUIGP InitialTimes;
    public ListOfTimesUIGP PauseTimes;



    [Header("UI Integrated In Gameplay")]
    public GameObject UIIntegratedInGameplay;
    public UiIntegratedScript UiIntegratedS;    //Asignado en runtime

    [Space(10)]
    [Header("ImageEffects")]
    public BlurOptimized BlurredScreen;
    public NoiseAndScratches ScreenWithNoise;
    int NoiseSaveVal;
    public ListOfTimesUIGP ScreenBlurTimes;
    [Header("Base Shade Of The UI")]
    public GameObject BaseShadeObj;
    public BaseShadeOfTheUI BaseShadeScript;    //Asignado en runtime
    public GameObject FadeScreen;

    [Header("Status Marker")]
    public GameObject StatusMarkerObj;
    public StatusMakerScript StatusMkrScript;   //Asignado en runtime

    [Header("Basic Buttons - Fast Control")]
    public GameObject FastControlPanel;
    public BasicButtonsFastControl FastControlScript;   //Asignado en runtime
    [Space(10)]
    public Button CardConfigBtn;
    public ListOfTimesUIGP CardCTimesBtn;

    [Header("Title Bar - Level Info")]
    public GameObject TitleBarLevelObj;
    public TitleBarLevelInfoCtrl TitleBarLevel; //Asignado en runtime  

    [Header("Exit Current Level - Menu")]
    public GameObject ExitCurrentLevelObj;
    public ExitCurrentLevelMenu ExitCurrentLvlScript;   //Asignado en runtime
    public ListOfTimesUIGP ExitCurrentTimes;

    [Header("Card Configuration - Menu")]
    public GameObject CardConfigurationObj;

    [Header("Keep Playing - Panel")]
    public GameObject KeepPlayingObj;
    public KeepPlayingMenu KeepPlayingScript;   //Asignado en runtime
    public ListOfTimesUIGP KeepPlayingTimes;

    [Header("Shadows and Fade Effects")]
    public GameObject LowLifeObj;

    [Header("Secuencias de movimiento")]
    public ListOfTimesUIGP InitialSequence;

    private void Awake()
    {
        InitialState = true;
        SetImageEffects();
        FadeScreen.SetActive(true);
        InitialSceneSetting();
        // Started by name so SetInitialStateUiManager can run the same routine again later.
        StartCoroutine("InitialSceneCorr");

    }
    public void SetImageEffects()
    {
        BlurredScreen.enabled = false;
        // GetInt returns 0 for a missing key, so noise stays off unless a positive value was
        // saved.
        NoiseSaveVal=PlayerPrefs.GetInt("NoiseEffectEnabled");
        if (NoiseSaveVal > 0)
        {
            ScreenWithNoise.enabled = true;
        }
        else
        {
            ScreenWithNoise.enabled = false;
        }
    }
    public void InitialSceneSetting()
    {
        UIIntegratedInGameplay.SetActive(false);
        BaseShadeObj.SetActive(false);
        StatusMarkerObj.SetActive(false);
        TitleBarLevelObj.SetActive(false);
        CardConfigBtn.gameObject.SetActive(false);
        FastControlPanel.SetActive(false);
        CardConfigurationObj.SetActive(false);
        LowLifeObj.SetActive(false);

    }

    IEnumerator InitialSceneCorr()
    {
        // Blur is disabled in Awake, so the first run skips this. When the exit menu restarts the
        // intro, this clears the blur its opening left on.
        if (BlurredScreen.isActiveAndEnabled)
        {
            HidingBlurEfect();
        }
        print("Hola");
        BaseShadeObj.SetActive(true);

        // InitialSequence needs four entries, used as scaled-time gaps. With 0.5, 0.3, 0.2 and
        // 0.2, the marker appears at 0.5 s, the fast controls at 0.8 s, the title at 1.0 s and the
        // card button at 1.2 s.
        yield return new WaitForSeconds(InitialSequence.Tiempos[0]);

        StatusMkrScript.StatusMakerOnA();
        StatusMarkerObj.SetActive(true);



        yield return new WaitForSeconds(InitialSequence.Tiempos[1]);

        // State A is marked before activation so HidingFastControl later chooses RemoveA.
        FastControlScript.SetStateA = true;
        FastControlPanel.SetActive(true);

        yield return new WaitForSeconds(InitialSequence.Tiempos[2]);

        // If the fast-control panel was turned off during the wait, the title bar and card button
        // stay hidden.
        if (FastControlPanel.activeSelf)
        {
            TitleBarLevelObj.SetActive(true);
        }

        yield return new WaitForSeconds(InitialSequence.Tiempos[3]);
        if (FastControlPanel.activeSelf)
        {
            CardConfigBtn.gameObject.SetActive(true);
            CardConfigBtn.interactable = true;
        }

    }

    public void SetInitialStateUiManager()
    {
        StartCoroutine("InitialSceneCorr");
    }


    public void HidingFastControl()
    {
        // A takes precedence: when both flags are set only RemoveA runs, and when neither is set
        // nothing is hidden.
        if (FastControlScript.SetStateA)
        {
            FastControlScript.RemoveA();
        }else if (FastControlScript.SetStateB)
        {
            FastControlScript.RemoveB();
        }
    }

    IEnumerator HidingCardConfigBtn()
    {
        // Scaled time: the button locks after Tiempos[0] and its object deactivates Tiempos[1]
        // later.
        yield return new WaitForSeconds(CardCTimesBtn.Tiempos[0]);
        CardConfigBtn.interactable = false;
        yield return new WaitForSeconds(CardCTimesBtn.Tiempos[1]);
        CardConfigBtn.gameObject.SetActive(false);
    }

    #region Conifg Blur Efecto
    public void ActiveBlurEfect()
    {
        StartCoroutine("ActiveBlurEfectCorr");
    }

    IEnumerator ActiveBlurEfectCorr()
    {
        // Unscaled time, so the blur still toggles while Time.timeScale is zero. Both blur
        // routines share Tiempos[0].
        yield return new WaitForSecondsRealtime(ScreenBlurTimes.Tiempos[0]);
        BlurredScreen.enabled = true;
    }

    public void HidingBlurEfect()
    {
        StartCoroutine("HidingBlurEfectCorr");
    }

    IEnumerator HidingBlurEfectCorr()
    {
        yield return new WaitForSecondsRealtime(ScreenBlurTimes.Tiempos[0]);
        // If show and hide routines overlap, whichever finishes its wait last decides the final
        // blur state.
        BlurredScreen.enabled = false;
    }

    #endregion
    public void OpeningFloatingMenu()
    {
        HidingFastControl();
        StatusMkrScript.StatusMakerOnB();
        StartCoroutine("HidingCardConfigBtn");
        ActiveBlurEfect();
    }

    public void RemoveUiManage()
    {
        HidingFastControl();
        StatusMkrScript.StatusMakerQuit();

        // The card button is retired only from the initial state; otherwise it is left as it is.
        if (InitialState)
        {
            StartCoroutine("HidingCardConfigBtn");

        }
    }

    #region Logica param exitCurrentGame

    //Button.onclick()
    public void ExitCurrentGameCLICK()
    {
        OpeningFloatingMenu();
        // Runs alongside OpeningFloatingMenu. After ExitCurrentTimes.Tiempos[0] real seconds the
        // panel activates, and its OnEnable unlocks its buttons.
        StartCoroutine("OpenExitCurrentGame");
    }

    IEnumerator OpenExitCurrentGame()
    {
        yield return new WaitForSecondsRealtime(ExitCurrentTimes.Tiempos[0]);
        ExitCurrentLevelObj.SetActive(true);
    }

    #endregion
    public void CardConfiCLICK()
    {
        OpeningFloatingMenu();
    }


    public void StartGamePlay()
    {
        StartCoroutine("StartGamePlayCorr");
    }

    IEnumerator StartGamePlayCorr()
    {
        // Three scaled-time gaps: the menus leave after Tiempos[0], the player starts Tiempos[1]
        // later, and the in-game interface with its score loop appears Tiempos[2] after that.
        yield return new WaitForSeconds(InitialTimes.Tiempos[0]);
        RemoveUiManage();


        yield return new WaitForSeconds(InitialTimes.Tiempos[1]);
        PlayerD1.StartInGamePlay();

        yield return new WaitForSeconds(InitialTimes.Tiempos[2]);
        // Activating it runs UiIntegratedScript.OnEnable, which shows the status and level panels
        // before the score loop starts.
        UIIntegratedInGameplay.SetActive(true);
        UiIntegratedS.UpdateScore();
    }

    #region Conifg pantalla keepPlaying
    public void InGameOverTemp()
    {
        StartCoroutine("TimeToActiveGameOver");
    }

    IEnumerator TimeToActiveGameOver()
    {
        // After KeepPlayingTimes.Tiempos[0] scaled seconds the continue panel is activated, and
        // its OnEnable shows the card count.
        yield return new WaitForSeconds(KeepPlayingTimes.Tiempos[0]);
        KeepPlayingObj.SetActive(true);
    }

    #endregion

    #region Conifg Btn Play en Inicio
    //Button.onclick()
    public void PlayBtnCLICK()
    {
        // Clicks outside the initial state do nothing.
        if (InitialState)
        {
            StartGamePlay();
        }
    }

    #endregion

    public void LowLifeScreenIndicator()
    {
        LowLifeObj.SetActive(true);
    }
}
