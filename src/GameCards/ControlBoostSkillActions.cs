/*
 * Fires the speed-up boost skill during a run, once the score passes a randomly placed threshold
 * and a random number of moves has gone by. ActivationBasedOnMove counts qualifying moves and
 * hands off to scoringTrackingActivity. That method starts a timed coroutine which turns on the
 * booster element and speeds up the runner, then undoes both after the card's duration.
 */
using UnityEngine;
using GameplayBasics;
using System.Collections;

namespace GameCards
{
	public class ControlBoostSkillActions : MonoBehaviour
	{
		[Header("Data")]
		public GameStatisticsCtrl gameStatistics;
		public RunnerCharacterControl runnerCtrl;
		[Space]
		public ControlElementBooster elementBooster;
		public GameObject elementBoosterObj;
		[Space]
		public int minActivationScore;
		int CurrentActivationScore;
		private int ActivationScore {
			get {
				return CurrentActivationScore;
			}
		}

		[Header("Activity Process")]
		public CardProfileBoostSkillType cardBase;
		public float DurationTime {
			get {
				return cardBase.ActiveCardDuration();
			}
		}

		int moveCounter;
		bool cardActive;

		/// <summary>
		/// Picks the threshold on first use and counts a move only while the score exceeds it and
		/// no boost is running. The move limit is redrawn from 4 to 12 on every call, so a counter
		/// of 6 triggers on a draw of 4 or 5.
		/// </summary>
		public void ActivationBasedOnMove() {
			if(CurrentActivationScore == 0)
				SetMinActivationScore();
			
			if(gameStatistics.Score > CurrentActivationScore && !cardActive) {
				moveCounter++;
			}

			if(moveCounter > MoveCounterActivation()) {
				scoringTrackingActivity();
				moveCounter = 0;
			}
		}
		
		/// <summary>
		/// The int overload of Random.Range excludes Max, so the threshold lies between
		/// minActivationScore and minActivationScore + 399.
		/// </summary>
		void SetMinActivationScore() {
			int Max = minActivationScore + 400;
			CurrentActivationScore = Random.Range(minActivationScore, Max);
			Debug.Log("CurrentActivationScore: " + CurrentActivationScore);
		}

		int MoveCounterActivation() {
			return Random.Range(4,13);
		}

		public void ActivityProcess() {
			// cardActive stops a second coroutine from starting while one is running.
			if (!cardActive) {
				StartCoroutine("_ActivityProcess");
			}
		}

		IEnumerator _ActivityProcess() {
			cardActive = true;
			elementBoosterObj.SetActive(true);
			elementBooster.ActivationEvent(DurationTime);
			runnerCtrl.ActivateSpeedUp(true);

			yield return new WaitForSeconds(DurationTime);
			runnerCtrl.ActivateSpeedUp(false);
			elementBoosterObj.SetActive(false);
			cardActive = false;
		}

		public void scoringTrackingActivity() {
			if(cardBase.SavedData.Active && gameStatistics.Score > CurrentActivationScore) {
				ActivityProcess();
			}
		}
	}
}
