/*
 * Fires onEnable a set real-time delay after the object is enabled or Active is called. Remove
 * fires onRemove at once and deactivates the object ToRemove seconds later. Realtime waits keep
 * both delays running while Time.timeScale is zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace GameplayBasics
{
    public class GameplayViewerEvents : MonoBehaviour
    {
        [Header("Opening")]
        [Range(0, 3)]
        public float ToOpening;
        public UnityEvent onEnable;

        [Space]
        [Range(0, 1)]
        public float ToRemove;
        public UnityEvent onRemove;

        private void OnEnable()
        {
            Active();
        }

        /// <summary>
        /// Calling this while the object is already enabled schedules a second onEnable on top of
        /// the one started by OnEnable.
        /// </summary>
        public void Active()
        {
            StartCoroutine("_Active");
        }

        IEnumerator _Active()
        {
            yield return new WaitForSecondsRealtime(ToOpening);
            onEnable.Invoke();
        }

        public void Remove()
        {
            StartCoroutine("_Remove");
        }

        IEnumerator _Remove()
        {
            onRemove.Invoke();

            yield return new WaitForSecondsRealtime(ToRemove);
            // Deactivation also stops any _Active still waiting, so its onEnable will not fire.
            gameObject.SetActive(false);
        }
    }
}
