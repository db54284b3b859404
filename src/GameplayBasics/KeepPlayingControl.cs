/*
 * Runs the countdown panel for the Keep Playing card. Active shows the saved card count and a full
 * bar, waits TimeBeforeCountdown, enables the card button and then runs a text countdown and a bar
 * drain in parallel. UseCard spends one saved card if any remain and closes the panel. When the
 * text countdown reaches zero, or when CancelKeepPlaying is called, the button is disabled,
 * WhenFinishingCountdown is raised and the panel closes.
 */
using System.Collections;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine;

namespace GameplayBasics
{
    /// <summary>
    /// Comportamiento de la carta Keep Playing.
    /// </summary>
    public class KeepPlayingControl : MonoBehaviour
    {
        [Header("Keep Playing Card Data")]
        public GameCards.CardStore.CardStoreDataContainer cardStore;

        [Header("Keep Playing Control")]
        public Text counter;
        public Image ProgresBar;

        public Button CardButton;

        public Text cardCounter;

        [Range(0f, 5f)]
        public float TimeBeforeCountdown;
        [Range(0, 5)]
        public int TimeSeconds;

        [Space]
        public Flex.SimpleFlexAnimation panelAnim;

        [Space]
        public UnityEvent AppliesOperationCard;
        public UnityEvent NotApplyingCard;

        [Space]
        public UnityEvent WhenFinishingCountdown;

        float countdownTime;
        bool CanUseCard;

        /// <summary>
        /// Hace referencia al uso de la carta.
        /// </summary>
        public void UseCard()
        {
            CanUseCard = CheckAvailability();
            var _cant = cardStore.KeepPlaying.SavedData.Cant;

            if (CanUseCard)
            {
                // Stopping the coroutines first keeps the countdown from reaching zero later and
                // raising WhenFinishingCountdown after the card has been used.
                StopAllCoroutines();

                // The count is decremented, written back and saved before the success event fires.
                _cant--;
                cardStore.KeepPlaying.SavedData.Cant = _cant;
                cardStore.KeepPlaying.SaveData(cardStore.CardActive.KeepPlaying);

                AppliesOperationCard.Invoke();
                CompletionEvent(1, true);
            }
            else
            {
                NotApplyingCard.Invoke();
            }
        }

        public void CancelKeepPlaying()
        {
            StopAllCoroutines();
            // A progress of 0 with usecard false takes the expiry branch, so cancelling also
            // raises WhenFinishingCountdown and closes the panel.
            CompletionEvent(0, false);
        }

        bool CheckAvailability()
        {
            if (cardStore.KeepPlaying.SavedData.Cant > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Activa o inicia el modo de cuenta regresiva del panel de la carta.
        /// </summary>
        public void Active()
        {
            StartCoroutine("_Active");
        }

        IEnumerator _Active()
        {
            cardCounter.text = cardStore.KeepPlaying.SavedData.Cant.ToString();
            ProgresBar.fillAmount = 1f;
            // The counter shows the full TimeSeconds value during the delay before the countdown
            // starts.
            counter.text = TimeSeconds.ToString();
            yield return new WaitForSeconds(TimeBeforeCountdown);
            // The card can only be pressed once the delay has passed.
            CardButton.interactable = true;
            StartCountdown();
        }

        void StartCountdown()
        {
            countdownTime = TimeSeconds;
            StartCoroutine("_CountdownText", countdownTime);
            StartCoroutine("_CountdownBar", countdownTime);
        }

        /// <summary>
        /// usecard takes precedence over progress. When usecard is false, a progress above zero
        /// does nothing, so ticks in the middle of the countdown leave the panel open.
        /// </summary>
        void CompletionEvent(float progress, bool usecard)
        {
            if (usecard)
            {
                CardButton.interactable = false;
                panelAnim.PlayClosingAnimation();
            }
            else if (progress <= 0)
            {
                CardButton.interactable = false;
                WhenFinishingCountdown.Invoke();
                panelAnim.PlayClosingAnimation();
            }
        }

        IEnumerator _CountdownText(float startTime)
        {
            while (startTime > 0)
            {
                // For example, with TimeSeconds 3 the counter shows 3, 2 and 1. The loop ends at
                // 0, so "1" stays displayed while the panel closes.
                int showTime = (int)startTime;
                counter.text = showTime.ToString();

                yield return new WaitForSeconds(1f);
                startTime -= 1f;
                // On the tick where startTime reaches 0, this call closes the panel.
                CompletionEvent(startTime, false);
            }
        }

        IEnumerator _CountdownBar(float startTime)
        {
            float baseT = 1f;
            while (baseT >= 0)
            {
                // The fill drains from 1 to below 0 over startTime seconds. With 3 s it loses
                // about a third each second.
                baseT -= Time.deltaTime / startTime;
                ProgresBar.fillAmount = baseT;
                yield return null;
            }
        }
    }
    
}
