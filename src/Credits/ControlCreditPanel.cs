/*
 * Runs a looping credits slideshow. A coroutine started on enable walks CreditFormats in order and
 * hands each entry's type, localized header, names and display time to creditBox, then waits long
 * enough for the box to show and close before moving on. After the last entry the index wraps to 0
 * and an extra blackTimeAtEnd pause runs. CycleCounter is the shared index that every helper
 * reads, so the helpers must run after it is set for the current entry.
 */
using GameSettings;
using System.Collections;
using UnityEngine;

namespace Credits
{
    public class ControlCreditPanel : MonoBehaviour
    {
        [Header("Objects")]
        public GameObject Panel;
        public UnityEngine.UI.Button ExitButton;
        public GameObject TextExitButton;


        [Header("Datos")]
        public GameSettingsCtrl gameSettings;


        [Header("Credits Box")]
        public CreditBox creditBox;
        [Range(0, 1)]
        public float CreditBoxClosingTime;
        /// <summary>
        /// At least one entry is needed, because every read indexes this array with CycleCounter.
        /// </summary>
        public CreditFormat[] CreditFormats = new CreditFormat[0];
        [Range(0, 4)]
        public float blackTimeAtEnd;
        int CycleCounter;
        float CTime;

        void OnEnable()
        {
            StartCoroutine("startCycle");
        }

        IEnumerator startCycle()
        {
            while (true)
            {
                // UseExit is false for logo entries, so the exit button is disabled and its label
                // hidden while a logo shows.
                ExitButton.interactable = UseExit();
                TextExitButton.SetActive(UseExit());
                CTime = CreditFormats[CycleCounter].CycleTime();

                TypeCreditBox Tipo = CreditFormats[CycleCounter].Type;
                // The wait covers the display time, the box's closing time and half a second of
                // margin; e.g. CTime 4 and CreditBoxClosingTime 0.3 give 4.8 s before the next
                // entry.
                float reset = CTime + CreditBoxClosingTime + 0.5f;

                if (CycleCounter == CreditFormats.Length)
                {
                    creditBox.SetTextFormat(Tipo, null, null, CTime);
                }
                else
                {
                    creditBox.SetTextFormat(Tipo, CreditHeader(), NamesInCredits(), CTime);
                }
                yield return new WaitForSeconds(reset);

                if (CycleCounter < CreditFormats.Length)
                {
                    // Reaching the last index wraps to the first and adds the black pause, so the
                    // list repeats for as long as the panel stays enabled.
                    if (CycleCounter == CreditFormats.Length - 1)
                    {
                        CycleCounter = 0;
                        yield return new WaitForSeconds(blackTimeAtEnd);
                    }
                    else
                    {
                        CycleCounter++;
                    }
                }
            }
        }

        void OnDisable()
        {
            // Resetting here means that re-enabling the panel always restarts from the first
            // entry.
            CycleCounter = 0;
            StopAllCoroutines();
        }


        bool UseExit()
        {
            bool Retorno = true;

            if (CreditFormats[CycleCounter].Type == TypeCreditBox.Logo)
            {
                Retorno = false;
            }

            return Retorno;
        }

        string[] NamesInCredits()
        {
            string[] Retorno = new string[0];

            if (CreditFormats[CycleCounter].Type == TypeCreditBox.Text)
            {
                Retorno = CreditFormats[CycleCounter].GetNames(gameSettings.languageObject.Current);
            }
            return Retorno;
        }

        string CreditHeader()
        {
            string Retorno = "";

            if (CreditFormats[CycleCounter].Type == TypeCreditBox.Text)
            {
                Retorno = CreditFormats[CycleCounter].GetCredit(gameSettings.languageObject.Current);
            }
            return Retorno;
        }

    }
}
