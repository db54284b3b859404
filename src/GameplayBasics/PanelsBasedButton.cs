/*
 * Animates a UI panel button from pointer events. Press and exit set animator triggers, and a
 * click fires OnPress, then plays the quit trigger and deactivates the object after TimeQuit real
 * seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

namespace GameplayBasics
{
    public class PanelsBasedButton : MonoBehaviour, IPointerDownHandler, IPointerExitHandler, IPointerClickHandler
    {
        [Header("Button Panel")]
        public Button button;
        public Animator buttonAnim;
        /// <summary>
        /// Animator trigger names for the normal, pressed and quit states.
        /// </summary>
        [Space] public string Normal;
        public string Press;
        public string Quit;
        [Space][Range(0, 1f)] public float TimeQuit;
        [Space]
        public UnityEngine.Events.UnityEvent OnPress;

        public void Remove()
        {
            StartCoroutine("_Remove");
        }

        private IEnumerator _Remove()
        {
            buttonAnim.SetTrigger(Quit);

            yield return new WaitForSecondsRealtime(TimeQuit);

            this.gameObject.SetActive(false);
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            // Listeners run before the quit animation starts.
            OnPress.Invoke();
            StartCoroutine("_Remove");
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            buttonAnim.SetTrigger(Press);
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            buttonAnim.SetTrigger(Normal);
        }
    }
}
