/*
 * Drives a title bar with a back button, a translated title and a coin counter. RemoveTitleBar
 * disables the back button, sets the quit bools on the title and coin animators for the parts that
 * are active, waits ExitTime scaled seconds, then hides the whole bar. OnEnable makes the back
 * button active and clickable again. The title text comes from a ListTranslations passed to
 * SetTitleBarText and is refreshed by UpdateLanguage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameSettings;

public class TitleBarControl : MonoBehaviour {

    [Header("Title Bar Obj")]
    public GameObject TitleBar;
    [Range(0,1)]
    public float ExitTime;

    [Header("Data")]
    public GameSettings.GameSettingsCtrl GameSettings;

    [Header("Boton de Retroceso")]
    public GameObject BackButtonObj;
    public Button BackButton;
    public Text BackButtonText;
    [Range (0,1)]
    public float QuitBackButton;

    [Header ("Text On Title")]
    public GameObject TextTitleObj;
    public Text TextTitleText;
    public Animator TextTitleAnim;
    public string QuitTextTitleAnim;
    [Range(0, 1)]
    public float QuitTextTitle;

    [Header("Coins Counter")]
    public GameObject CoinCountObj;
    public Animator CoinCountAnim;
    public string QuitCoinCountAnim;
    [Range(0, 1)]
    public float QuitCoinCount;


    ListTranslations CurrentList;

    void OnEnable() {

        // Undoes the disabling done in RemoveTitleBar_Corr: activates the button, or, if it is
        // already active, makes it interactable again.
        if (!this.BackButtonObj.activeSelf)
            this.BackButtonObj.SetActive(true);
        else if (this.BackButtonObj.activeSelf && !this.BackButton.interactable)
            this.BackButton.interactable = true;

        if (this.TextTitleObj.activeSelf)
            this.TextTitleObj.SetActive(true);

        if (this.CoinCountObj.activeSelf)
            this.CoinCountObj.SetActive(true);
    }

    public void RemoveTitleBar() {

        StartCoroutine("RemoveTitleBar_Corr");
    }

    IEnumerator RemoveTitleBar_Corr() {

        if (this.BackButtonObj.activeSelf)
            this.BackButton.interactable = false;

        if (this.TextTitleObj.activeSelf)
            this.TextTitleAnim.SetBool(this.QuitTextTitleAnim, true);

        if (this.CoinCountObj.activeSelf)
            this.CoinCountAnim.SetBool(this.QuitCoinCountAnim, true);

        // Scaled time, so while Time.timeScale is 0 the bar stays visible until time resumes.
        yield return new WaitForSeconds(this.ExitTime);

        TitleBar.SetActive(false);
    }

    public void SetTitleBarText(ListTranslations List) {

        // Kept so UpdateLanguage can later switch the same text to a new language.
        CurrentList = List;

        if (GameSettings.languageObject.Current == Language.Codes.EN) {

            TextTitleText.text = List.EnglishText;

        } else if (GameSettings.languageObject.Current == Language.Codes.ES) {

            TextTitleText.text = List.SpanishText;

        }
    }

    /// <summary>
    /// SetTitleBarText must have run first, because CurrentList starts unset. Language codes other
    /// than EN and ES leave the title unchanged.
    /// </summary>
    public void UpdateLanguage() {

        if (GameSettings.languageObject.Current == Language.Codes.EN) {

            TextTitleText.text = CurrentList.EnglishText;

        } else if (GameSettings.languageObject.Current == Language.Codes.ES) {

            TextTitleText.text = CurrentList.SpanishText;

        }
    }
}
