/*
 * Drives a menu panel of start, restart, music and exit buttons in two layouts. The SetStateA and
 * SetStateB flags, set before the object is enabled, choose which layout OnEnable shows. Layout A
 * uses StartGame and layout B uses ReStartGame, and both use the music and exit buttons. Opening
 * makes the main button interactable at once and the other two after Tiempos[0] seconds. RemoveA
 * and RemoveB undo this in steps and then deactivate the whole object, whose OnDisable hides every
 * button and clears both flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BasicButtonsFastControl : MonoBehaviour
{
    [Header("Estado")]
    public bool SetStateA;
    public bool SetStateB;

    [Header("UI - Fast Control")]
    public GameObject FastControlPanel;
    public Button StartGame;
    public Button ReStartGame;
    public Button MusicControl;
    public Button ExitGame;
    /// <summary>
    /// Tiempos needs at least two entries and RemoveTimes at least one, because the coroutines
    /// index them directly.
    /// </summary>
    [Space(10)]public ListOfTimesUIGP Tiempos;
    public ListOfTimesUIGP RemoveTimes;

    public void StateA()
    {
        StartGame.gameObject.SetActive(true);
        MusicControl.gameObject.SetActive(true);
        ExitGame.gameObject.SetActive(true);
        StartCoroutine("OpenStateA");
    }
    public void StateB()
    {
        ReStartGame.gameObject.SetActive(true);
        MusicControl.gameObject.SetActive(true);
        ExitGame.gameObject.SetActive(true);       
        StartCoroutine("OpenStateB");
    }

    IEnumerator OpenStateA()
    {
        StartGame.interactable = true;
        yield return new WaitForSeconds(Tiempos.Tiempos[0]);
        MusicControl.interactable = true;
        ExitGame.interactable = true;
    }

    IEnumerator OpenStateB()
    {
        ReStartGame.interactable = true;
        yield return new WaitForSeconds(Tiempos.Tiempos[0]);
        MusicControl.interactable = true;
        ExitGame.interactable = true;
    }

    public void ButtonsOff()
    {
        StartGame.gameObject.SetActive(false);
        ReStartGame.gameObject.SetActive(false);
        MusicControl.gameObject.SetActive(false);
        ExitGame.gameObject.SetActive(false);
        
    }

    public void RemoveA()
    {
        StartCoroutine("RemoveStateA");
    }
    public void RemoveB()
    {
        StartCoroutine("RemoveStateB");
    }

    IEnumerator RemoveStateA()
    {
        yield return new WaitForSeconds(Tiempos.Tiempos[0]);
        StartGame.interactable = false;
        yield return new WaitForSeconds(Tiempos.Tiempos[1]);
        MusicControl.interactable = false;
        ExitGame.interactable = false;
        // This wait comes after the buttons go non-interactable; for example, Tiempos {0.2, 0.3}
        // and RemoveTimes {0.5} deactivate the object 1.0 s after RemoveA.
        yield return new WaitForSeconds(RemoveTimes.Tiempos[0]);
        gameObject.SetActive(false);
    }

    IEnumerator RemoveStateB()
    {
        yield return new WaitForSeconds(Tiempos.Tiempos[0]);
        ReStartGame.interactable = false;
        yield return new WaitForSeconds(Tiempos.Tiempos[1]);
        MusicControl.interactable = false;
        ExitGame.interactable = false;
        yield return new WaitForSeconds(RemoveTimes.Tiempos[0]);
        gameObject.SetActive(false);
    }

    private void OnEnable()
    {
        // If both flags are true, both layouts' buttons are shown and both opening coroutines run.
        if (SetStateA) { StateA(); }
        if (SetStateB) { StateB(); }
    }

    private void OnDisable()
    {
        ButtonsOff();
        // With the flags cleared, the next enable shows no buttons unless a caller sets a flag
        // first.
        SetStateA = false;
        SetStateB = false;

    }

}//end class
