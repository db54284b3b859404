/*
 * Runs timed events for a UI panel. On enable it invokes Opening, after OpeningTime when
 * UseOpeningTime is set. ClosePanel plays an optional quit animation, invokes Closing after
 * TimeBeforeClosing and deactivates the object after a further ClosingTime. All waits use unscaled
 * real time, so they still run when Time.timeScale is 0.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

namespace TelneTec
{
    public class ControlPanelEvents : MonoBehaviour
    {
        [Header("Animation")]
        public bool UseAnimation;
        public AnimationProperties PanelAnim;

        [Header("Execution of Events in Opening")]
        public bool UseOpeningTime;
        [Range(0.0f, 1.0f), Tooltip("Tiempo de espera antes de invocar el evento contando desde el momento de activacion.")]
        public float OpeningTime;
        public UnityEvent Opening;

        [Header("Execution of Closing Events")]
        [Range(0.0f, 1.0f), Tooltip("Tiempo de espera antes de invocar los eventos de cierre del panel")]
        public float TimeBeforeClosing;
        [Tooltip("Usar la animacion entre 'TimeBeforeClosing' y 'ClosingTime'. \nDe lo contrario se ejecutara junto con 'TimeBeforeClosing'")]
        public bool UseAnimHere;
        [Range(0.0f, 1.0f), Tooltip("Tiempo de espera antes de inhabilitar el objeto del panel")]
        public float ClosingTime;
        public UnityEvent Closing;






        void OnEnable()
        {
            StartCoroutine("_OnOpening");
        }

        IEnumerator _OnOpening()
        {
            if (UseOpeningTime)
            {
                yield return new WaitForSecondsRealtime(OpeningTime);
            }
            Opening.Invoke();
        }








        public void ClosePanel()
        {
            // Without UseAnimHere the quit trigger fires at once, at the start of
            // TimeBeforeClosing; with it, _OnClosing sets the trigger after the Closing events.
            if (!UseAnimHere)
            {
                if (UseAnimation)
                {
                    PanelAnim.Anim.SetTrigger(PanelAnim.QuitAnim);
                }
            }

            StartCoroutine("_OnClosing");
        }

        IEnumerator _OnClosing()
        {
            yield return new WaitForSecondsRealtime(TimeBeforeClosing);
            Closing.Invoke();
            if (UseAnimHere)
            {
                if (UseAnimation)
                {
                    PanelAnim.Anim.SetTrigger(PanelAnim.QuitAnim);
                }
            }

            // Total close time is TimeBeforeClosing plus ClosingTime, e.g. 0.3 + 0.5 gives 0.8 s
            // before deactivation; deactivating also stops this object's coroutines.
            yield return new WaitForSecondsRealtime(ClosingTime);
            gameObject.SetActive(false);
 
        }
    }
}
