/*
 * Reveals and hides the three game-mode buttons with staggered timing and poster sounds.
 * ActiveButtons enables Events, Survival and Missions one interval apart. RemoveButtons stops that
 * sequence, then disables Missions and Survival together and Events one interval later. OnDisable
 * leaves all three non-interactive so the next reveal starts from a locked state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameModesMenuControl : MonoBehaviour
{
    #region 1. Variables y Referencias.
    #region 1.A. Tabla #UI Elements.

    [Header("UI Elements")]

    // Botones creadores de eventos y ModeModules.
    public Button EventsBtn;
    public Button SurvivalBtn;
    public Button MissionsBtn;

    #endregion

    #region 1.B. Tabla #Audios.

    [Header("Audios")]

    //Sonidos del panel de los game mode.
    public AudioSource OpenSoundPoster;
    public AudioSource CloseSoundPoster;

    #endregion
    #region 1.C. Tabla #Times.

    [Header("Times")]

    public ListOfTimesUIGP Times;

    #endregion
    #endregion

    #region 2. Metodos Utiles.
    #region 2.A. Desabilitar.

    private void OnDisable()
    {
        // Covers the case where the panel is turned off during a reveal: the button stays disabled
        // even though its coroutine stopped part-way.
        if (EventsBtn.interactable == true)
        {
            EventsBtn.interactable = false;
        }

        if (SurvivalBtn.interactable == true)
        {
            SurvivalBtn.interactable = false;
        }

        if (MissionsBtn.interactable == true)
        {
            MissionsBtn.interactable = false;
        }
    }

    #endregion
    #region 2.B. Corrutina.

    public void ActiveButtons()
    {
        // Started by name so that RemoveButtons can stop it with StopCoroutine of the same name.
        StartCoroutine("ActiveButtons_Corr");
    }
    IEnumerator ActiveButtons_Corr()
    {
        EventsBtn.interactable = true;
        OpenSoundPoster.Play();
        // With Tiempos[0] at 0.2, Survival turns on at 0.2 s and Missions at 0.4 s, each with a
        // sound.
        yield return new WaitForSeconds(Times.Tiempos[0]);
        SurvivalBtn.interactable = true;
        OpenSoundPoster.Play();
        yield return new WaitForSeconds(Times.Tiempos[0]);
        MissionsBtn.interactable = true;
        OpenSoundPoster.Play();
        yield break;
    }

    #endregion
    #region 3. Invoke Methods.
    public void RemoveButtons()
    {
        // Stops a reveal still in progress so it cannot re-enable buttons after they are removed.
        StopCoroutine("ActiveButtons_Corr");
        StartCoroutine("RemoveButtons_Corr");
    }
    IEnumerator RemoveButtons_Corr()
    {
        // Missions and Survival close together with one sound, and Events closes one interval
        // later with a second sound.
        MissionsBtn.interactable = false;
        SurvivalBtn.interactable = false;
        CloseSoundPoster.Play();
        yield return new WaitForSeconds(Times.Tiempos[0]);
        EventsBtn.interactable = false;
        CloseSoundPoster.Play();
    }

    #endregion
    #endregion
}
