/*
 * Runs a timed booster card. While no run is active, it shows the booster element, starts its
 * countdown bar and raises BoosterCycle once. After the card's duration it hides the element,
 * which allows the next activation.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections;

namespace GameCards
{
	public class ControlBoosterActions : MonoBehaviour
	{
		[Header("Data")]
		public ControlElementBooster elementBooster;
		public GameObject elementBoosterObj;
		[Header("Activity Process")]
		public CardProfileBoosterType cardBase;
		public float DurationTime {
			get {
				return cardBase.ActiveCardDuration();
			}
		}

		[Header("Booster Cycle")]
		public UnityEvent BoosterCycle;

		bool cardActive;

		public void ActivityProcess() {
            Debug.Log("ActivityProcess() - cardActive = true");
			// StartCoroutine runs the coroutine up to its first yield, which sets cardActive, so a
			// second call in the same frame is already blocked.
			if(!cardActive) {
                Debug.Log("ActivityProcess()");
				StartCoroutine("_ActivityProcess");
			}
		}

        IEnumerator _ActivityProcess() {
            cardActive = true;
            elementBoosterObj.SetActive(true);
            elementBooster.ActivationEvent(DurationTime);
            BoosterCycle.Invoke();

            yield return new WaitForSeconds(DurationTime);
            elementBoosterObj.SetActive(false);
            cardActive = false;
        }
	}
}
