/*
 * Drives the bar that shows which card sits in the slot being edited, and fades its controls in
 * and out. A caller first picks the slot with SetSlot1 or SetSlot2. Active then reads that slot's
 * card from CardHolderCtrl through InitialRevisionSlotStatus, fills the name, icon and slot label
 * with SetData, and starts a coroutine. The coroutine shows the bar, then enables the card buttons
 * and afterwards the Done button after timed waits. Remove runs the same steps in reverse.
 * SelectableSlotContent entries read currentSlot and currentCard, and they also call SetData when
 * a card is picked.
 */
namespace GameCards.CardHolder
{
    using System.Collections;
    using UnityEngine;
    using UnityEngine.UI;
    using UnityEngine.Events;

    public class CardSelectionBar : MonoBehaviour
    {
        [Header("Buttons")]
        public CardholderControlGame CardHolderCtrl;
        public GameSettings.GameSettingsCtrl gameSettings;
        public GameObject CardSelectionBarObj;

        [Space]
        public Button DoneBtn;

        public ThreeTimesFormat threeTimes;

        [Header("UI Elements")]
        public Text SlotName;
        public Text NameCard;
        public Image CardTypeIcon;

        [Space]
        public ListTranslations Slot1;
        public ListTranslations Slot2;

        [Space]
        public ListTranslations EmptyNameCard;
        public Sprite EmptyCardTypeIcon; 

        /// <summary>
        /// Set only by SetSlot1 or SetSlot2. SetData writes SlotName only when this holds _Slot_1
        /// or _Slot_2.
        /// </summary>
        [HideInInspector] public SlotsPerScreen currentSlot;
        /// <summary>
        /// Holds the last card passed to SetData. SelectableSlotContent.UpdateButtonElements
        /// compares against it to decide which entry shows the selected indicator.
        /// </summary>
        [HideInInspector] public TypeCardSelectedInSlot currentCard;

        /// <summary>
        /// These buttons are enabled after the bar opens and disabled first when it closes. An
        /// empty array just skips those loops.
        /// </summary>
        public Button[] CardsAvailableSlots = new Button[0];

        public UnityEvent OnActive;
        public UnityEvent OnRemove;        

        public void InitialRevisionSlotStatus()
        {
            // Any slot value other than the two cases leaves the bar text and currentCard as they
            // were.
            switch (currentSlot)
            {
                case SlotsPerScreen._Slot_1:
                    if (CardHolderCtrl.CardSlot1.Card != TypeCardSelectedInSlot.Empty)
                    {
                        SetData(CardHolderCtrl.CardSlot1.TypeCardIcon,
                                CardHolderCtrl.CardSlot1.CardName,
                                CardHolderCtrl.CardSlot1.Card);
                    }
                    else
                    {
                        // A null name and icon make SetData fall back to the empty-card text and
                        // sprite.
                        SetData(null, null, TypeCardSelectedInSlot.Empty);
                    }
                    break;
                case SlotsPerScreen._Slot_2:
                    if (CardHolderCtrl.CardSlot2.Card != TypeCardSelectedInSlot.Empty)
                    {
                        SetData(CardHolderCtrl.CardSlot2.TypeCardIcon,
                                CardHolderCtrl.CardSlot2.CardName,
                                CardHolderCtrl.CardSlot2.Card);
                    }
                    else
                    {
                        SetData(null, null, TypeCardSelectedInSlot.Empty);
                    }
                    break;
            }

        }

        public void SetData(Sprite Icon, string cardName, TypeCardSelectedInSlot card)
        {
            // A null name means no card, so the EmptyNameCard text for the current language is
            // shown instead.
            if(cardName != null)
            {
                NameCard.text = cardName;
            }
            else
            {
                NameCard.text = EmptyNameCard.GetText(gameSettings.languageSettings.Current);
            }

            if(Icon != null)
            {
                CardTypeIcon.sprite = Icon;
            }
            else
            {
                CardTypeIcon.sprite = EmptyCardTypeIcon;
            }

            if(currentSlot == SlotsPerScreen._Slot_1)
            {
                SlotName.text = Slot1.GetText(gameSettings.languageSettings.Current);
            }

            if(currentSlot == SlotsPerScreen._Slot_2)
            {
                SlotName.text = Slot2.GetText(gameSettings.languageSettings.Current);
            }

            // Stored even for Empty, so Empty is a valid selection value for the list entries to
            // compare against.
            currentCard = card;
        }

        public void SetSlot1()
        {           
            currentSlot = SlotsPerScreen._Slot_1;
            Debug.Log("CardSelectionBar : SlotsPerScreen._Slot_1");
        }

        public void SetSlot2()
        {           
            currentSlot = SlotsPerScreen._Slot_2;
            Debug.Log("CardSelectionBar : SlotsPerScreen._Slot_2");
        }

        public void Active()
        {
            // Reads the slot data before the bar becomes visible, so the bar opens already showing
            // the current card. currentSlot must be set before this call.
            InitialRevisionSlotStatus();
            // The coroutine is started by name, so this string must match the coroutine method's
            // name exactly.
            StartCoroutine("_Active");
        }

        IEnumerator _Active()
        {         
            CardSelectionBarObj.SetActive(true);

            // The card buttons keep their previous state until the HighTime wait ends. The Done
            // button waits a further HalfTime.
            yield return new WaitForSeconds(threeTimes.HighTime);
            for (int i = 0; i < CardsAvailableSlots.Length; i++)
            {
                CardsAvailableSlots[i].interactable = true;
            }
            OnActive.Invoke();

            yield return new WaitForSeconds(threeTimes.HalfTime);
            DoneBtn.interactable = true;
        }

        public void Remove()
        {
            StartCoroutine("_Remove");
        }

        IEnumerator _Remove()
        {
            // Buttons are disabled at once so no card can be picked while the bar closes. Done
            // follows after LowTime, and the object is hidden after a further HighTime.
            for (int i = 0; i < CardsAvailableSlots.Length; i++)
            {
                CardsAvailableSlots[i].interactable = false;
            }
            OnRemove.Invoke();

            yield return new WaitForSeconds(threeTimes.LowTime);
            DoneBtn.interactable = false;

            yield return new WaitForSeconds(threeTimes.HighTime);
            CardSelectionBarObj.SetActive(false);
        }
    }

}
