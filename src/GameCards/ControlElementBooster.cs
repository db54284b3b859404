/*
 * Drives a countdown bar for an active booster and raises OnActive and OnRemove when this object
 * is enabled or disabled.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections;

namespace GameCards
{
    public class ControlElementBooster : MonoBehaviour
    {
        [Header("Control Elemento Booster")]
        public Image BarProgress;
        [Range(0, 10)]public float ActiveTime;

		[Space]
		public UnityEvent OnActive;
		public UnityEvent OnRemove;

        void OnEnable() {
            OnActive.Invoke();
        }

		void OnDisable() {
			OnRemove.Invoke();
		}

        public void ActivationEvent(float Duration) {
            BarProgress.fillAmount = 1;
			StartCoroutine("_ActivationEvent", Duration);
		}

		/// <summary>
		/// Drains the fill by deltaTime / Duration each frame, so it empties in about Duration
		/// seconds; with Duration 4, a 0.02 s frame removes 0.005.
		/// </summary>
		IEnumerator _ActivationEvent(float Duration) {
			while(BarProgress.fillAmount > 0f) {
                BarProgress.fillAmount -= (Time.deltaTime / Duration);
				yield return null;
			}
        }
    }
}
