/*
 * Steps through a fixed array of pages one at a time. Awake hides every page and the end button,
 * and Start shows the first page and raises OnActiveScene. Each Next or Previous press moves
 * pageCounter, disables navigation, closes the current page, waits for its closing time, shows the
 * new page, and waits its DurationPage before enabling the buttons for the new position. On the
 * last page Next is disabled and the end-of-volume button appears.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace BookLevels.Pages
{
    public class PagesEventController : MonoBehaviour
    {
        [Header("Objects")]
        public ControlPageObject[] pages = new ControlPageObject[0];
        /// <summary>
        /// Set here and also by each page's OnEnable; Activate_NewPage closes whichever page it
        /// refers to.
        /// </summary>
        [HideInInspector] public ControlPageObject currentPage;

        [Header("UI")]
        public Button NextBtn;
        public Button LastBtn;
        public Button EndVolumeBtn;

        [Space(10)]
        public UnityEvent OnActiveScene;

        /// <summary>
        /// Index into pages; it starts at 0, the page shown by Start.
        /// </summary>
        int pageCounter;

        public enum setnav { Next, Last };

        private void Awake()
        {
            Start_Settings();
            EndVolume_Btn(false);
        }

        private void Start()
        {
            // pages must hold at least one entry.
            StartCoroutine("Set_DefaultPage", pages[0]);
            OnActiveScene.Invoke();
        }

        IEnumerator Set_DefaultPage(ControlPageObject page)
        {
            page.gameObject.SetActive(true);
            currentPage = page;
            yield return new WaitForSeconds(currentPage.DurationPage);
            Set_Buttons(true);
        }

        void Start_Settings()
        {
            for (int i = 0; i < pages.Length; i++)
            {
                pages[i].gameObject.SetActive(false);
            }
        }

        public void Set_NextPage()
        {
            // This guard keeps pageCounter at or below the last index.
            if (pageCounter < pages.Length - 1)
            {
                PageNavigationCounter(setnav.Next);
                StartCoroutine("Activate_NewPage", pages[pageCounter]);
                // The buttons stay disabled until the new page's DurationPage has passed, so
                // another press cannot start an overlapping transition.
                Set_Buttons(false);
            }
        }

        public void Set_PreviousPage()
        {
            if (pageCounter > 0)
            {
                PageNavigationCounter(setnav.Last);
                StartCoroutine("Activate_NewPage", pages[pageCounter]);
                Set_Buttons(false);
            }
        }

        void Set_Buttons(bool Show)
        {
            if (Show)
            {
                // For example, with four pages at index 3, Last is enabled, Next is disabled and
                // the end button is shown.
                if (pageCounter == 0)
                {
                    LastBtn.interactable = false;
                }
                else
                {
                    LastBtn.interactable = true;
                }

                if (pageCounter == pages.Length - 1)
                {
                    NextBtn.interactable = false;
                    EndVolume_Btn(true);
                }
                else
                {
                    NextBtn.interactable = true;
                    EndVolume_Btn(false);
                }
            }
            else
            {
                NextBtn.interactable = false;
                LastBtn.interactable = false;
                EndVolume_Btn(false);
            }
        }

        /// <summary>
        /// Contador de navegacion de paginas.
        /// </summary>
        int PageNavigationCounter(setnav set)
        {
            switch (set)
            {
                case setnav.Next:
                    // This guard alone would allow pageCounter to reach pages.Length; Set_NextPage
                    // only calls it below the last index.
                    if (pageCounter < pages.Length)
                    {
                        pageCounter++;
                    }
                    break;

                case setnav.Last:
                    if (pageCounter > 0)
                    {
                        pageCounter--;
                    }
                    break;
            }

            return pageCounter;
        }

        /// <summary>
        /// Activar la nueva pagina.
        /// </summary>
        IEnumerator Activate_NewPage(ControlPageObject page)
        {
            // The old page closes first, and the new page is shown only after the old page's
            // ClosingTime.
            currentPage.Remove_Page();
            yield return new WaitForSeconds(currentPage.ClosingTime());
            page.gameObject.SetActive(true);
            currentPage = page;
            yield return new WaitForSeconds(currentPage.DurationPage);
            Set_Buttons(true);
        }

        /// <summary>
        /// Showing the button happens at once; hiding first disables interaction, then deactivates
        /// the button 0.14 s later.
        /// </summary>
        void EndVolume_Btn(bool State)
        {
            if (State)
            {
                EndVolumeBtn.gameObject.SetActive(true);
                EndVolumeBtn.interactable = true;
            }
            else
            {
                StartCoroutine("_EndVolume_Btn");
            }
        }

        IEnumerator _EndVolume_Btn()
        {
            EndVolumeBtn.interactable = false;
            yield return new WaitForSeconds(0.14f);
            if (EndVolumeBtn.gameObject.activeSelf)
            {
                EndVolumeBtn.gameObject.SetActive(false);
            }
        }
    }
}
