/*
 * Each time the object is enabled, it waits CountdownDuration real seconds, fires
 * WhenAccountFinished and then hides BaseObject.
 */
using UnityEngine;
using System.Collections;
using System;

namespace GameplayBasics
{
    public class CountdownControl : MonoBehaviour
    {
        [Header("Countdown")]
        public GameObject BaseObject;
        [Range(0, 5f)] public float CountdownDuration;

        public UnityEngine.Events.UnityEvent WhenAccountFinished;

        private void OnEnable()
        {
            CountSequence();
        }

        public void CountSequence()
        {
            StartCoroutine("_CountSequence");
        }

        private IEnumerator _CountSequence()
        {
            // Real time keeps the countdown running while the game is paused.
            yield return new WaitForSecondsRealtime(CountdownDuration);

            WhenAccountFinished.Invoke();

            BaseObject.SetActive(false);
        }
    }
}
