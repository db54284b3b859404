/*
 * Sequences the lobby overlay: background shade, side panel, title bar and config card. Their
 * timed appearance and removal uses HalfTime, HighTime and LowTime, counted in real time so they
 * work while paused. Only a full Remove deactivates this object; showLobby and HideLobby just
 * expand or retract the panel. The config card is enabled only when the side panel is expanded and
 * CheckLevel passes. MainButtonPlay either starts the game or leaves the pause, depending on
 * BaseGameplay's state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace GameplayBasics
{
    public class GameplayLobbyControl : MonoBehaviour
    {
        [Header("Control")]
        public BaseGameplayEvents BaseGameplay;

        [Header("Objects")]
        public LevelEnvironmentSettings LevelSettings;
        [Space]
        public SideControlPanel SidePanel;
        public TitleBarLevelInfoCtrl TitleBar;
        public BaseShadeOfTheUI BackgroundShadow;
        public Button CardConfig;

        [Header("Times")]
        [Range(0, 1f)] public float LowTime;
        [Range(0, 1f)] public float HalfTime;
        [Range(0, 1f)] public float HighTime;
        [Space]
        public UnityEngine.Events.UnityEvent OnRemove;
        public UnityEngine.Events.UnityEvent WhenRemovingInPause;
        public UnityEngine.Events.UnityEvent ShowInPause;

        public void Active()
        {
            StartCoroutine("_Active");
        }

        private IEnumerator _Active()
        {
            BackgroundShadow.gameObject.SetActive(true);
            SidePanel.gameObject.SetActive(true);

            yield return new WaitForSecondsRealtime(HalfTime);

            TitleBar.gameObject.SetActive(true);

            yield return new WaitForSecondsRealtime(HighTime);

            CardConfig.gameObject.SetActive(true);

            // CurrentState is what ShowButtons or HideButtons last set, and the card stays
            // non-interactive when the panel is retracted.
            if (SidePanel.CurrentState == StatusMarker.Expand)
            {
                CardConfig.interactable = CheckLevel();
            }
        }

        public void Remove()
        {
            StartCoroutine("_Remove");
        }

        private IEnumerator _Remove()
        {
            // OnRemove fires before any waiting, so listeners react as soon as removal begins.
            OnRemove.Invoke();

            SidePanel.Remove();

            if (CardConfig.interactable)
            {
                CardConfig.interactable = false;
            }

            // A timeScale of exactly 0 is treated as paused here, and in the other sequences that
            // check it.
            if(Time.timeScale == 0)
            {
                WhenRemovingInPause.Invoke();
            }

            yield return new WaitForSecondsRealtime(HalfTime);

            if (TitleBar.gameObject.activeSelf)
            {
                TitleBar.Remove();
            }

            CardConfig.gameObject.SetActive(false);

            // The shade is removed only when not paused, so it stays behind a paused game.
            ActionsBackgroundShadow();

            yield return new WaitForSecondsRealtime(.1f);

            // Deactivating this object also stops any coroutine it is still running.
            this.gameObject.SetActive(false);
        }

        public void showLobby()
        {
            StartCoroutine("_showLobby");
        }

        private IEnumerator _showLobby()
        {
            SidePanel.ShowButtons();

            if (Time.timeScale == 0)
            {
                ShowInPause.Invoke();
            }

            yield return new WaitForSecondsRealtime(HalfTime);

            TitleBar.gameObject.SetActive(true);

            yield return new WaitForSecondsRealtime(HighTime);

            CardConfig.gameObject.SetActive(true);

            if (SidePanel.CurrentState == StatusMarker.Expand)
            {
                CardConfig.interactable = CheckLevel();
            }

            // Ensures the bar ends up active even if something hid it during the waits.
            if (!TitleBar.gameObject.activeSelf)
            {
                TitleBar.gameObject.SetActive(true);
            }
        }

        public void HideLobby()
        {
            StartCoroutine("_HideLobby");
        }

        private IEnumerator _HideLobby()
        {
            SidePanel.HideButtons();

            if (CardConfig.interactable)
            {
                CardConfig.interactable = false;
            }

            if (Time.timeScale == 0)
            {
                WhenRemovingInPause.Invoke();
            }

            yield return new WaitForSecondsRealtime(LowTime);

            if (TitleBar.gameObject.activeSelf)
            {
                TitleBar.Remove();
            }
        }

        /// <summary>
        /// True only in the Lobby state and when the current module reports LevelIsComplete(1).
        /// </summary>
        public bool CheckLevel()
        {
            if(BaseGameplay.CurrentState == StateGameplay.Lobby)
            {
                if (LevelSettings.CurrentModule.LevelIsComplete(1))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// In any state other than Lobby or RunningGame, this does nothing.
        /// </summary>
        public void MainButtonPlay()
        {
            if(BaseGameplay.CurrentState == StateGameplay.Lobby)
            {
                Remove();
                BaseGameplay.StartGame();
                Debug.Log("BaseGameplay.CurrentState == StateGameplay.Lobby");
            }
            else if (BaseGameplay.CurrentState == StateGameplay.RunningGame)
            {
                Remove();
                BaseGameplay.ToRemovePause();
                Debug.Log("BaseGameplay.CurrentState == StateGameplay.RunningGame");
            }
        }

        public void ActionsBackgroundShadow()
        {
            if (Time.timeScale != 0)
            {
                BackgroundShadow.Remove();
            }
        }
    }
}
