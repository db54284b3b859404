/*
 * Drives a five-card level selection menu whose data comes from a ModuleLevelsTypeA asset. On
 * enable it refreshes the module's current level ID. ActivateButtonsLevels enables horizontal
 * scrolling and turns the cards on one at a time with a sound. SetPositionByLevel slides the
 * scroll content toward the current level's panel and fires that card's highlight animation.
 * RemoveButtonsLevels disables the cards with closing sounds. OnDisable forces every card and the
 * scroll back to non-interactive, so each opening starts from the same state, and every delay
 * comes from the shared Times asset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ModuleLevelsTypeA_Ctrl : MonoBehaviour
{
    #region 1. References and settings.
    #region 1.A. Table #Data (Scriptble Object).

    [Header("Data")]
    public GameModes.Levels.ModuleLevelsTypeA ModuleData;
    public GameSettings.GameSettingsCtrl GameSettings;

    #endregion

    #region 1.B. Table #UI Elements and Objects.

    [Header("UI Elements And Objects")]

    // References.
    public Button LevelBtn_1;
    public Button LevelBtn_2;
    public Button LevelBtn_3;
    public Button LevelBtn_4;
    public Button LevelBtn_5;

    /// <summary>
    /// Cached in Awake so the highlight triggers can be fired on the card animators without
    /// repeated lookups.
    /// </summary>
    private Animator LevelBtn_1_Anim;
    private Animator LevelBtn_2_Anim;
    private Animator LevelBtn_3_Anim;
    private Animator LevelBtn_4_Anim;
    private Animator LevelBtn_5_Anim;

    [Space(10)]
    public ScrollRect ContView;

    #endregion

    #region 1.C. Table #Audios.

    [Header("Audios")]

    public AudioSource AudioOpenMenu;
    public AudioSource AudioCloseMenu;

    public AudioSource OpenCardSound;
    public AudioSource CloseCardSound;

    #endregion

    #region 1.C. Table #Times.

    [Header("Times")]

    public ListOfTimesUIGP Times;

    #endregion

    #region 1. References and settings (Metodos Publicos).

    #region 1. Audios Events

    /// <summary>
    /// Public so that UI or animation events can trigger the menu sounds.
    /// </summary>
    public void PlayAudioOpenMenu_1()
    {
        AudioOpenMenu.Play();
    }

    public void PlayAudioCloseMenu_1()
    {
        AudioCloseMenu.Play();
    }

    #endregion

    #endregion

    #endregion

    #region 2. My Methods.

    #region 2. Animation Methods.

    #region 2. Animation Methods (Awake - Enable - Disable).

    private void Awake()
    {
        // Each level button is assumed to carry an Animator on the same object, since
        // SetPositionByLevel calls SetTrigger on these references.
        LevelBtn_1_Anim = LevelBtn_1.GetComponent<Animator>();
        LevelBtn_2_Anim = LevelBtn_2.GetComponent<Animator>();
        LevelBtn_3_Anim = LevelBtn_3.GetComponent<Animator>();
        LevelBtn_4_Anim = LevelBtn_4.GetComponent<Animator>();
        LevelBtn_5_Anim = LevelBtn_5.GetComponent<Animator>();
    }

    private void OnEnable()
    {
        // Refreshed on every enable, so positioning and highlighting use the progress state
        // current at the moment the menu opens.
        ModuleData.CurrentLevelProgressID = ModuleData.Get_CurrentLevelProgressID();
    }

    private void OnDisable()
    {
        // Resetting here means a menu closed in the middle of ActivateButtonsLevels does not keep
        // some cards interactive for the next opening.
        if (LevelBtn_1.interactable == true)
        {
            LevelBtn_1.interactable = false;
        }

        if (LevelBtn_2.interactable == true)
        {
            LevelBtn_2.interactable = false;
        }

        if (LevelBtn_3.interactable == true)
        {
            LevelBtn_3.interactable = false;
        }

        if (LevelBtn_4.interactable == true)
        {
            LevelBtn_4.interactable = false;
        }

        if (LevelBtn_5.interactable == true)
        {
            LevelBtn_5.interactable = false;
        }

        // Scrolling stays locked until ActivateButtonsLevels turns it on again.
        if (ContView.horizontal == true)
        {
            ContView.horizontal = false;
        }
    }

    #endregion

    #region 2. Animation Methods (Corrutinas).

    public void RemoveButtonsLevels()
    {
        StartCoroutine("RemoveButtonsLevels_Corr");
    }
    /// <summary>
    /// Waits one interval, plays a close sound, disables all five cards at once, waits two more
    /// intervals and plays the close sound again. With Tiempos[0] at 0.1, the cards close at 0.1 s
    /// and the second sound plays at 0.3 s.
    /// </summary>
    IEnumerator RemoveButtonsLevels_Corr()
    {
        yield return new WaitForSeconds(Times.Tiempos[0]);
        CloseCardSound.Play();
        LevelBtn_1.interactable = false;
        LevelBtn_2.interactable = false;
        LevelBtn_3.interactable = false;
        LevelBtn_4.interactable = false;
        LevelBtn_5.interactable = false;
        yield return new WaitForSeconds(Times.Tiempos[0]);
        yield return new WaitForSeconds(Times.Tiempos[0]);
        CloseCardSound.Play();
    }

    IEnumerator RemoveButtonsLevels_Corr_Comp()
    {
        yield return new WaitForSeconds(Times.Tiempos[0]);
        LevelBtn_1.interactable = false;
        LevelBtn_2.interactable = false;
        LevelBtn_3.interactable = false;
        LevelBtn_4.interactable = false;
        LevelBtn_5.interactable = false;
    }

    public void ActivateButtonsLevels()
    {
        StartCoroutine("ActivateButtonsLevels_Corr");
    }
    IEnumerator ActivateButtonsLevels_Corr()
    {
        // Scrolling is enabled immediately, before any card becomes interactive.
        ContView.horizontal = true;
        yield return new WaitForSeconds(Times.Tiempos[0]);
        // Each card turns on one interval after the previous one. With Tiempos[0] at 0.1, card 1
        // is ready at 0.1 s, card 5 at 0.5 s, and the coroutine ends at 0.6 s.
        LevelBtn_1.interactable = true;
        OpenCardSound.Play();
        yield return new WaitForSeconds(Times.Tiempos[0]);
        LevelBtn_2.interactable = true;
        OpenCardSound.Play();
        yield return new WaitForSeconds(Times.Tiempos[0]);
        LevelBtn_3.interactable = true;
        OpenCardSound.Play();
        yield return new WaitForSeconds(Times.Tiempos[0]);
        LevelBtn_4.interactable = true;
        OpenCardSound.Play();
        yield return new WaitForSeconds(Times.Tiempos[0]);
        LevelBtn_5.interactable = true;
        OpenCardSound.Play();
        yield return new WaitForSeconds(Times.Tiempos[0]);
    }

    #endregion

    #endregion

    #region 3. MoveBoxMenuLevels Corutines.

    #region 3. Movement Direction Methods (Corrutinas).

    public void SetPositionByLevel()
    {
        StartCoroutine("SetPositionByLevel_Corr");
    }
    IEnumerator SetPositionByLevel_Corr()
    {
        bool PosIn = false;
        // The content returns to the origin first, so the slide always animates from the start of
        // the list rather than from wherever the user left it.
        ContView.content.anchoredPosition3D = new Vector3(0, 0, 0);
        // Each pass moves the content one step and then waits Tiempos[2]. The loop ends once the
        // content's x equals the target panel's x, or straight away when the module is finished or
        // the ID is 0.
        while (PosIn == false)
        {
            if (ModuleData.ModuleFinished == false)
            {
                // Level ID n maps to panelPositions[n - 1] and to button n. For example, ID 5
                // targets panelPositions[4] and highlights LevelBtn_5.
                if (ModuleData.CurrentLevelProgressID == 5)
                {
                    // MoveTowards moves at most Tiempos[1] units per call and lands exactly on the
                    // target when it is within that distance, which is why the exact x comparison
                    // below can succeed. For example, going from 0 to x = -600 in steps of 50
                    // takes 12 moves.
                    ContView.content.anchoredPosition3D = Vector3.MoveTowards(ContView.content.anchoredPosition3D, ModuleData.DataUI.panelPositions[4], Times.Tiempos[1]);
                    if (ContView.content.anchoredPosition3D.x == ModuleData.DataUI.panelPositions[4].x)
                    {
                        PosIn = true;
                        // Fires the trigger name configured on the button's own transitions, so
                        // the card plays its highlighted animation once the scroll arrives.
                        LevelBtn_5_Anim.SetTrigger(LevelBtn_5.animationTriggers.highlightedTrigger);
                    }
                    yield return new WaitForSeconds(Times.Tiempos[2]);
                }
                if (ModuleData.CurrentLevelProgressID == 4)
                {
                    ContView.content.anchoredPosition3D = Vector3.MoveTowards(ContView.content.anchoredPosition3D, ModuleData.DataUI.panelPositions[3], Times.Tiempos[1]);
                    if (ContView.content.anchoredPosition3D.x == ModuleData.DataUI.panelPositions[3].x)
                    {
                        PosIn = true;
                        LevelBtn_4_Anim.SetTrigger(LevelBtn_4.animationTriggers.highlightedTrigger);
                    }
                    yield return new WaitForSeconds(Times.Tiempos[2]);
                }
                else if (ModuleData.CurrentLevelProgressID == 3)
                {
                    ContView.content.anchoredPosition3D = Vector3.MoveTowards(ContView.content.anchoredPosition3D, ModuleData.DataUI.panelPositions[2], Times.Tiempos[1]);
                    if (ContView.content.anchoredPosition3D.x == ModuleData.DataUI.panelPositions[2].x)
                    {
                        PosIn = true;
                        LevelBtn_3_Anim.SetTrigger(LevelBtn_3.animationTriggers.highlightedTrigger);
                    }
                    yield return new WaitForSeconds(Times.Tiempos[2]);
                }
                else if (ModuleData.CurrentLevelProgressID == 2)
                {
                    ContView.content.anchoredPosition3D = Vector3.MoveTowards(ContView.content.anchoredPosition3D, ModuleData.DataUI.panelPositions[1], Times.Tiempos[1]);
                    if (ContView.content.anchoredPosition3D.x == ModuleData.DataUI.panelPositions[1].x)
                    {
                        PosIn = true;
                        LevelBtn_2_Anim.SetTrigger(LevelBtn_2.animationTriggers.highlightedTrigger);
                    }
                    yield return new WaitForSeconds(Times.Tiempos[2]);
                }
                else if (ModuleData.CurrentLevelProgressID == 1)
                {
                    ContView.content.anchoredPosition3D = Vector3.MoveTowards(ContView.content.anchoredPosition3D, ModuleData.DataUI.panelPositions[0], Times.Tiempos[1]);
                    if (ContView.content.anchoredPosition3D.x == ModuleData.DataUI.panelPositions[0].x)
                    {
                        PosIn = true;
                        LevelBtn_1_Anim.SetTrigger(LevelBtn_1.animationTriggers.highlightedTrigger);
                    }
                    yield return new WaitForSeconds(Times.Tiempos[2]);
                }
                else if (ModuleData.CurrentLevelProgressID == 0)
                {
                    PosIn = true;
                }
            }
            else
            {
                // When the module is finished the content stays at the origin and no card is
                // highlighted.
                PosIn = true;
            }
        }
    }

    #endregion

    #endregion

    #endregion
}
