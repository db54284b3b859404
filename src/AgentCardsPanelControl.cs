/*
 * Agent cards panel: enabling invokes the open sound event. Removal works only while the main
 * object is active. It sets the quit flag on the coming-soon box's animator, plays the close
 * sound, and deactivates the main object after TimeToQuit scaled seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CharacterActivities.AgentSelectionUI;
public class AgentCardsPanelControl : MonoBehaviour
{
    [Header("Data")]
    public GameObject MainObject;

    [Header("Contained objects")]
    public ListTranslations TitlePanelCont;
    public TextBoxButton ComingSoon;

    public UnityEngine.Events.UnityEvent SoundPlayOpen;
    public UnityEngine.Events.UnityEvent SoundPlayClose;


    private void OnEnable()
    {
        SoundPlayOpen.Invoke();
    }


    public void RemovePanel()
    {
        // Skips the routine when the main object is already inactive, so the close sound is not
        // replayed then.
        if (MainObject.activeSelf)
        {
            StartCoroutine("_RemovePanel");
        }
    }

    IEnumerator _RemovePanel()
    {
        ComingSoon.ObjectAnim.Anim.SetBool(ComingSoon.ObjectAnim.QuitAnim,true);
        SoundPlayClose.Invoke();

        yield return new WaitForSeconds(ComingSoon.ObjectAnim.TimeToQuit);
        MainObject.SetActive(false);

    }

}
