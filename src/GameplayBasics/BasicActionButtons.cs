/*
 * Runs the timed show and hide sequences for the side menu's action buttons. It picks play or
 * restart as the main button from the current game state, and it controls when the music and exit
 * buttons become visible and clickable. Active and Remove start coroutines that wait in real time,
 * so both sequences still advance while Time.timeScale is 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

namespace GameplayBasics
{
    public class BasicActionButtons : MonoBehaviour
    {
        [Header("Data")]
        public BaseGameplayEvents BaseGameplay;

        [Header("Buttons")]
        public Button PlayBtn;
        public GameObject PlayObj;
        [Space]
        public Button RestartBtn;
        public GameObject RestartObj;
        [Space]
        public Button MusicBtn;
        public GameSettings.MusicManager MusicEvent;
        [Space]
        public Button ExitBtn;
        [Space]
        [SerializeField][Range(0, 1f)] private float StartTime;
        [SerializeField][Range(0, 1f)] private float LowInteTime;
        [SerializeField] private ButtonModality mode;


        public ButtonModality Mode
        {
            // Recomputed on every read: GameOver yields Restart and every other state yields Play,
            // replacing whatever is stored in mode.
            get
            {
                if (BaseGameplay.CurrentState == StateGameplay.GameOver)
                {
                    mode = ButtonModality.Restart;
                }
                else
                {
                    mode = ButtonModality.Play;
                }

                return mode;
            }

            set
            {
                mode = value;
            }
        }


        public void Active()
        {
            // Started by name, so renaming _OpeningSequence breaks this call without a compile
            // error.
            StartCoroutine("_OpeningSequence");
        }

        private IEnumerator _OpeningSequence()
        {
            MusicBtn.gameObject.SetActive(true);
            ExitBtn.gameObject.SetActive(true);

            yield return new WaitForSecondsRealtime(StartTime);

            SetMainButton().interactable = true;

            yield return new WaitForSecondsRealtime(LowInteTime);

            MusicBtn.interactable = true;
            ExitBtn.interactable = true;
        }

        public void Remove()
        {
            StartCoroutine("_Remove");
        }

        private IEnumerator _Remove()
        {
            MusicBtn.interactable = false;
            ExitBtn.interactable = false;

            yield return new WaitForSecondsRealtime(LowInteTime);

            SetMainButton().interactable = false;

            MusicBtn.gameObject.SetActive(false);
            ExitBtn.gameObject.SetActive(false);
        }

        public Button SetMainButton()
        {
            Button mainButton = null;

            switch (Mode)
            {
                case ButtonModality.Play:
                    PlayObj.SetActive(true);
                    mainButton = PlayBtn;

                    RestartObj.SetActive(false);
                    RestartBtn.interactable = false;
                    break;
                case ButtonModality.Restart:
                    RestartObj.SetActive(true);
                    mainButton = RestartBtn;

                    PlayObj.SetActive(false);
                    PlayBtn.interactable = false;
                    break;
            }

            return mainButton;
        }
    }
}
