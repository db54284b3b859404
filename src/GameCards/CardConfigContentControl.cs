/*
 * Opens and closes a configuration content panel that has a Done button. Active and
 * ShowContentPanel differ only in their delay (WaitOpen versus threeTimes.HighTime); both show the
 * panel, enable Done and fire ToActivateUI. HideContentPanel and Remove share the same exit
 * sequence. Remove also turns off blur and, after a short pause, fires WhenDisablingContentPanel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.ImageEffects;

namespace GameCards{

    public class CardConfigContentControl : MonoBehaviour
    {

    [Header("Elements")]
    public UnityEngine.UI.Button DoneBtn;

    [Header("Content Panel")]
    public GameObject ContentPanel;
    public TelneTec.AnimationProperties ContentPanelAnim;
    public ThreeTimesFormat threeTimes;

    [Range(0, 1)] public float WaitOpen;

    public BlurOptimized blur;

    [Space]
    public UnityEngine.Events.UnityEvent WhenDisablingContentPanel;
    public UnityEngine.Events.UnityEvent ToActivateUI;
    public UnityEngine.Events.UnityEvent ToRemoveUI;



    public void Active(){
        StartCoroutine("_Active");
    }
    IEnumerator _Active(){
        yield return new WaitForSeconds(WaitOpen);
        ContentPanel.SetActive(true);
        DoneBtn.interactable = true;
        ToActivateUI.Invoke();
    }



    public void ShowContentPanel(){
        StartCoroutine("_ShowContentPanel");
    }
    IEnumerator _ShowContentPanel()
    {
        yield return new WaitForSeconds(threeTimes.HighTime);

        ContentPanel.SetActive(true);

        DoneBtn.interactable = true;
        ToActivateUI.Invoke();
    }



    public void HideContentPanel(){
        StartCoroutine("_HideContentPanel");
    }
    IEnumerator _HideContentPanel()
    {
        yield return new WaitForSeconds(threeTimes.HalfTime);
        // Done is disabled before the exit animation so it cannot be pressed again while the panel
        // is closing.
        DoneBtn.interactable = false;

        ToRemoveUI.Invoke();

        yield return new WaitForSeconds(0.1f);
        // The panel is deactivated only after TimeToQuit, so the quit animation can play to its
        // end.
        ContentPanelAnim.Anim.SetTrigger(ContentPanelAnim.QuitAnim);

        yield return new WaitForSeconds(ContentPanelAnim.TimeToQuit);
        ContentPanel.SetActive(false);
    }



        public void Remove(){
            StartCoroutine("_Remove");
        }
        IEnumerator _Remove()
        {
            yield return new WaitForSeconds(threeTimes.HalfTime);
            DoneBtn.interactable = false;

            ToRemoveUI.Invoke();

            yield return new WaitForSeconds(0.1f);
            ContentPanelAnim.Anim.SetTrigger(ContentPanelAnim.QuitAnim);

            yield return new WaitForSeconds(ContentPanelAnim.TimeToQuit);

            ContentPanel.SetActive(false);
            // Only this path switches blur off; HideContentPanel leaves it as it is.
            blur.enabled = false;
            yield return new WaitForSeconds(0.1f);
            WhenDisablingContentPanel.Invoke();
        }
    }
}
