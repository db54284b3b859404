/*
 * Coordinates the side panel's expand and retract animation with BasicActionButtons and records
 * the last state so the lobby can check it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameplayBasics
{
    public class SideControlPanel : MonoBehaviour
    {
        [Header("Objects")]
        public BaseGameplayEvents BaseGameplay;
        [Space]
        public StatusMarkerPanel StatusMaker;
        public BasicActionButtons BasicActions;
        public UnityEngine.Events.UnityEvent OnActive;

        private StatusMarker currentState;
        public StatusMarker CurrentState { get { return currentState; } }


        private void OnEnable()
        {
            // Runs on every enable, so the action mode is set from the game state before OnActive
            // listeners run.
            SetBascActions();
            OnActive.Invoke();
        }

        public void HideButtons()
        {
            StatusMaker.Set(StatusMarker.Retract);
            BasicActions.Remove();
            // The state is stored after the animation and button calls are issued. Remove leaves
            // it unchanged.
            currentState = StatusMarker.Retract;
        }

        public void ShowButtons()
        {
            StatusMaker.Set(StatusMarker.Expand);
            BasicActions.Active();
            currentState = StatusMarker.Expand;
        }

        public void Remove()
        {
            StatusMaker.Remove();
            BasicActions.Remove();
        }

        private void SetBascActions()
        {
            if (BaseGameplay.CurrentState == StateGameplay.GameOver)
            {
                BasicActions.Mode = ButtonModality.Restart;
            }
            else
            {
                BasicActions.Mode = ButtonModality.Play;
            }
        }
    }
}
