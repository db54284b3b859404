/*
 * Shows a banner on start when levelEnvironment.CurrentModule.LevelIsComplete(1) returns true.
 * EventAfterCounting invokes FinishingCount after HalfTime1 scaled seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

namespace TelneTec
{
    public class EventActuatorWithTimer : MonoBehaviour
    {
        [Header("Obj")]
        public LevelEnvironmentSettings levelEnvironment;
        public GameObject Banner;

        [Header("Event Actuator With Timer")]
        [Range(0.0f, 10.0f)]
        public float HalfTime1;
        public UnityEvent FinishingCount;


        private void Start()
        {
            if (levelEnvironment.CurrentModule.LevelIsComplete(1))
            {
                if (!Banner.activeSelf)
                {
                    Banner.SetActive(true);
                }
            }
        }


        public void EventAfterCounting()
        {
            // Each call starts its own coroutine, so two calls within HalfTime1 invoke
            // FinishingCount twice.
            StartCoroutine("_EventAfterCounting");
        }
        IEnumerator _EventAfterCounting()
        {
            yield return new WaitForSeconds(HalfTime1);
            FinishingCount.Invoke();
        }
    }
}
