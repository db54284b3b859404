/*
 * Runs the gameplay state flow and announces each step through UnityEvents. SetState stores one of
 * four states and raises its event, while StartGame and the pause and game-over methods run timed
 * coroutines that call into the StartGameplayData, InPausedState and InGameOver groups. Pausing
 * sets Time.timeScale to 0, so the pause coroutines wait in real time, while the start and
 * game-over sequences use scaled time. GameOverTentative links the two flows: while it is set,
 * leaving the pause shows the game-over sequence instead of resuming.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

namespace GameplayBasics
{
    public class BaseGameplayEvents : MonoBehaviour
    {
        [Header("Base Gameplay Events")]
        [SerializeField]
        StateGameplay currentState;

        #region States Events

        [Space]
        public EventsStatesGameplay EventsStates;

        #endregion

        [Space]
        public StartGameplayData startGameplayData;
        public InPausedState inPausedState;
        public InGameOver inGameOver;

        public StateGameplay CurrentState { get { return currentState; } }


        #region Misc
        public void SetState(StateGameplay State)
        {
            // Any value not listed leaves currentState unchanged and raises no event.
            switch (State)
            {
                case StateGameplay.Lobby:
                    currentState = StateGameplay.Lobby;
                    EventsStates.OnLobby.Invoke();
                    break;
                case StateGameplay.RunningGame:
                    currentState = StateGameplay.RunningGame;
                    EventsStates.OnRunningGame.Invoke();
                    break;
                case StateGameplay.GameOver:
                    currentState = StateGameplay.GameOver;
                    EventsStates.OnGameOver.Invoke();
                    break;
                case StateGameplay.Finished:
                    currentState = StateGameplay.Finished;
                    EventsStates.OnFinished.Invoke();
                    break;
            }
        }

        #endregion


        #region Modo Estar Jugando
        public void StartGame()
        {
            StartCoroutine("_StartGame");
        }

        IEnumerator _StartGame()
        {
            // The state and OnRunningGame come before any wait; with InitialWaiting 1 and HalfTime
            // 0.5, the 3D controllers are called at 1 s and the UI and starting events at 1.5 s.
            SetState(StateGameplay.RunningGame);
            yield return new WaitForSeconds(startGameplayData.InitialWaiting);
            startGameplayData.Call3DControllers.Invoke();

            yield return new WaitForSeconds(startGameplayData.threeTimes.HalfTime);
            startGameplayData.CallUI.Invoke();
            startGameplayData.CallStartingEvents.Invoke();
        }
        #endregion
        #region Modo Pausa
        public void SetPause()
        {
            StartCoroutine("_SetPause");
        }
        IEnumerator _SetPause()
        {
            // Time is frozen before the wait, so the wait has to be in real time or it would never
            // end.
            inPausedState.SetPause();
            yield return new WaitForSecondsRealtime(inPausedState.threeTimes.HalfTime);
            inPausedState.CallUI.Invoke();
        }

        /// <summary>
        /// Este metodo debe ser llamado por el boton del menu pausa "resume game"
        /// </summary>
        public void ToRemovePause()
        {
            StartCoroutine("_ToRemovePause");
        }
        IEnumerator _ToRemovePause()
        {
            // Waits HighTime plus LowTime of real time, for example 0.3 + 0.2 = 0.5 seconds,
            // before the UI is told to close.
            yield return new WaitForSecondsRealtime(inPausedState.threeTimes.HighTime + inPausedState.threeTimes.LowTime);
            inPausedState.toRemoveCallUI.Invoke();
        }

        /// <summary>
        /// Este metodo debe ser llamado por los eventos del controlador que quita la pausa, despues del controlador de la UI
        /// </summary>
        public void RemovePause()
        {
            // With a tentative game over the pause is not lifted here, and the game-over sequence
            // runs instead.
            if (!inGameOver.GameOverTentative)
                inPausedState.RemovePause();
            else
                WaitingGameOver();
        }
        #endregion
        #region Modo Game Over
        /// <summary>
        /// Llamar este metodo 
        /// </summary>
        public void SetTotalGameOver()
        {
            SetState(StateGameplay.GameOver);
            // Clearing the flag makes a later RemovePause resume normally.
            inGameOver.GameOverTentative = false;
            inGameOver.ToEndGame.Invoke();
        }
        public void SetGameOverTentative(bool state)
        {
            inGameOver.GameOverTentative = state;
        }
        public void WaitingGameOver()
        {
            StartCoroutine("_WaitingGameOver");
        }
        IEnumerator _WaitingGameOver()
        {
            inGameOver.Waiting.Invoke();
            // With LowTime 0.5 and a sequence HalfTime of 1, the sign and shadow appear at 0.5 s,
            // start closing at 1.7 s, and the keep-playing object follows TimeBeforeCountdown
            // seconds later.
            yield return new WaitForSeconds(inGameOver.threeTimes.LowTime);

            inGameOver.Sequence.gameOverSign.gameObject.SetActive(true);
            inGameOver.Sequence.EdgeShadow.SetActive(true);
            yield return new WaitForSeconds(inGameOver.Sequence.threeTimes.HalfTime + 0.2f);
            inGameOver.Sequence.gameOverSign.PlayClosingAnimation();
            yield return new WaitForSeconds(inGameOver.Sequence.TimeBeforeCountdown);
            inGameOver.Sequence.keepPlayingObj.SetActive(true);
            // Waiting one frame after activation lets components on keepPlayingObj run Start
            // before Active is called.
            yield return null;
            inGameOver.Sequence.keepPlayingCtrl.Active();
        }
        #endregion
        #region Modo Jugando terminado
        /// <summary>
        /// Set Niveles terminados
        /// </summary>
        public void SetFinished()
        {
            SetState(StateGameplay.Finished);
        }
        #endregion
    }

    [System.Serializable]
    public class StartGameplayData
    {
        [Header("Start Gameplay Data")]
        [Range(0, 2)]
        public float InitialWaiting;

        public ThreeTimesFormat threeTimes;
        public UnityEvent Call3DControllers;
        public UnityEvent CallUI;
        public UnityEvent CallStartingEvents;
    }

    [System.Serializable]
    public class InPausedState
    {
        [Header("In Paused State")]
        public ThreeTimesFormat threeTimes;
        public UnityEvent setPause;
        public UnityEvent CallUI;

        [Header("Removing State Pause")]
        public UnityEvent toRemoveCallUI;
        public UnityEvent removePause;

        //voids
        public void SetPause()
        {
            // Freezes scaled time, physics steps and WaitForSeconds; realtime waits still advance.
            Time.timeScale = 0;
            setPause.Invoke();
        }

        public void RemovePause()
        {
            Time.timeScale = 1;
            removePause.Invoke();
        }
    }

    [System.Serializable]
    public class InGameOver
    {
        [Header("In Game Over")]
        public bool GameOverTentative;
        public ThreeTimesFormat threeTimes;
        public GameOverSequence Sequence;

        [Space]
        public UnityEvent Waiting;
        public UnityEvent ToEndGame;

        
        //Funciones de estado
        public StateGameplay SetTotalGameOver()
        {
            return StateGameplay.GameOver;
        }
        public StateGameplay ExitStateGameOver()
        {
            return StateGameplay.RunningGame;
        }
    }

    [System.Serializable]
    public class CompletedLevel
    {
        [Header("Completed Level")]
        public ThreeTimesFormat threeTimes;
        public UnityEvent OnFinish;
    }
}
