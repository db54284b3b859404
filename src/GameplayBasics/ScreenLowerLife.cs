/*
 * Each time the object is enabled it waits Duration seconds of scaled time and then deactivates
 * itself, so enabling it again restarts the timer.
 */
using System.Collections;
using UnityEngine;

namespace GameplayBasics
{
    public class ScreenLowerLife : MonoBehaviour
    {
        [Header("Screen Lower Life")]
        [Range(0, 1)]
        public float Duration;

        private void OnEnable()
        {
            StartCoroutine("_Remove");
        }

        IEnumerator _Remove()
        {
            yield return new WaitForSeconds(Duration);
            gameObject.SetActive(false);
        }
    }
}
