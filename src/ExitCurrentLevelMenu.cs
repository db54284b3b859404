/*
 * Drives the exit-level confirmation panel. When the panel is enabled, it shows the logo and
 * unlocks the Exit and Cancel buttons one after another. These delays use unscaled time, so they
 * are unaffected by Time.timeScale. Cancelling waits, raises the animator's quit flag and locks
 * both buttons. RemovePanelTimeLine then restarts the manager's intro sequence if the manager is
 * still in its initial state, and hides the panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ExitCurrentLevelMenu : MonoBehaviour
{
    [Header("Exit Current Level - Menu")]
    public UiManagerGameplay UiManager;   //Esto asignado en runtime 
    [Space(10)]
    public GameObject ExitCurrentLevelObj;
    public Animator ExitCurrentLevelAnim;

    public string QuitMenu;
    [Header("UI")]
    public Text TitleMenu;
    public ListTranslations TitleTranslation;

    public GameObject ButtonsPanel;
    public Button ExitBtn;
    public Button CancelBtn;
    public ListOfTimesUIGP Times;
    public ListOfTimesUIGP ExitTimes;

    public AmLogoGP AmLogo;


    [Header("Exit Process")]
    public string MainSceneName;
    public ModuleLevelsTypeA_Ctrl lvlctrl;
    // Start is called before the first frame update
    public void Start()
    {
    }

    public void OnEnable()
    {
        AmLogo.gameObject.SetActive(true);
        // Started by name, so each enable begins a fresh run that StopCoroutine("ActiveButtons")
        // could cancel.
        StartCoroutine("ActiveButtons");
    }

    IEnumerator ActiveButtons()
    {
        // Times.Tiempos needs at least two entries. With 0.5 and 0.3, Exit unlocks at 0.5 s and
        // Cancel at 0.8 s.
        yield return new WaitForSecondsRealtime(Times.Tiempos[0]);
        ExitBtn.interactable = true;    
        yield return new WaitForSecondsRealtime(Times.Tiempos[1]);
        CancelBtn.interactable = true;
    }

    //Conectar a OnClic()
    public void CancelExitCLICK()
    {
        StartCoroutine("HidingButtons");
    }

    IEnumerator HidingButtons()
    {
        yield return new WaitForSecondsRealtime(ExitTimes.Tiempos[0]);
        ExitCurrentLevelAnim.SetBool(QuitMenu, true);
        // The buttons stay clickable during the ExitTimes.Tiempos[0] wait and lock only after the
        // quit flag is set.
        ExitBtn.interactable = false;
        CancelBtn.interactable = false;
    }

    public void RemovePanelTimeLine()
    {
        SetUiManager();
        ExitCurrentLevelObj.SetActive(false);
    }

    public void SetUiManager()
    {
        // The intro is replayed only while the manager is in its initial state; otherwise the
        // panel just closes.
        if (UiManager.InitialState)
        {
            UiManager.SetInitialStateUiManager();

        }
    }
}
