/*
 * Controls one card entry in the selection list shown while a slot is being edited. When presses
 * are allowed, pressing it asks CardholderControlGame to put this entry's card type in the slot
 * chosen on CardSelectionBar. It then fires OnPressButton and refreshes its own state.
 * UpdateContentData and UpdateButtonElements recompute the locked and occupied overlays, whether
 * presses are accepted, and whether the selected indicator or the hoop is shown. They read the
 * slot data from the control and the current selection from the bar.
 */
namespace GameCards.CardHolder
{
    using UnityEngine;
    using UnityEngine.UI;
    using UnityEngine.Events;

    public class SelectableSlotContent : MonoBehaviour
    {
        [Header("Holder Data")]
        public CardholderControlGame CardHolderCtrl;
        public CardSelectionBar CardSelectBar;

        [Header("Slot Config")]
        public TypeCardSelectedInSlot Card;

        [Header("UI Elements")]
        public Image CardImage;
        public GameObject HoopObj; 
               
        [Space]
        public CardIndicatorSelectedSlot CurrentSelectInd;

        [Space]
        public GameObject LockedCard;
        public GameObject CardOccupy;

        [Space]
        public UnityEvent OnPressButton;
        /// <summary>
        /// Gate checked by onPressButton and recomputed by both update methods.
        /// </summary>
        public bool PressActionsEnabled;
        
        public void onPressButton()
        {
            if (PressActionsEnabled)
            {
                // The slot change is made before the event fires and before the entry refreshes
                // from the slot data.
                SetMainCardOnSlot();
                OnPressButton.Invoke();
                UpdateContentData();
            }
        }

        public void SetMainCardOnSlot()
        {
            // Cards whose store data is not active are ignored. Empty always goes through, so a
            // slot can be cleared.
            if(Card != TypeCardSelectedInSlot.Empty)
            {
                if (CheckCardActive(Card))
                {
                    CardHolderCtrl.SetNewCardOnSlot(GetSlotExpandedPanel(), Card);
                }
            }
            else
            {
                CardHolderCtrl.SetNewCardOnSlot(GetSlotExpandedPanel(), Card);
            }
        }

        private SlotsPerScreen GetSlotExpandedPanel()
        {
            return CardSelectBar.currentSlot;
        }

        public void UpdateContentData()
        {
            if(Card != TypeCardSelectedInSlot.Empty)
            {
                // Both slots are checked, so a card already in the slot being edited also blocks
                // presses. Empty stays pressable.
                PressActionsEnabled = !CheckCardSelectedAnotherSlot(Card);
            }
            else
            {
                PressActionsEnabled = true;
            }           
                     
            // For the Empty entry, the occupied overlay shows whenever either slot is empty.
            CardOccupy.SetActive(CheckCardSelectedAnotherSlot(Card));
            LockedCard.SetActive(!CheckCardActive(Card));

            switch (GetSlotExpandedPanel())
            {
                case SlotsPerScreen._Slot_1:
                    // Only the entry matching the edited slot's card turns its indicator on and
                    // pushes its data to the bar. A matching but inactive card leaves the
                    // indicator as it was.
                    if (CardHolderCtrl.CardSlot1.Card == Card)
                    {
                        if (Card == TypeCardSelectedInSlot.Empty)
                        {
                            SetSelectedIndicator(true);
                            CardSelectBar.SetData(null, null, Card);
                        }
                        else
                        {
                            if (CheckCardActive(Card))
                            {
                                SetSelectedIndicator(true);
                                CardSelectBar.SetData(CardHolderCtrl.CardSlot1.TypeCardIcon, CardHolderCtrl.CardSlot1.CardName, Card);
                            }
                        }
                    }
                    else
                    {
                        SetSelectedIndicator(false);
                    }
                    break;
                case SlotsPerScreen._Slot_2:
                    if (CardHolderCtrl.CardSlot2.Card == Card)
                    {
                        if (Card == TypeCardSelectedInSlot.Empty)
                        {
                            SetSelectedIndicator(true);
                            CardSelectBar.SetData(null, null, Card);
                        }
                        else
                        {
                            if (CheckCardActive(Card))
                            {
                                SetSelectedIndicator(true);
                                CardSelectBar.SetData(CardHolderCtrl.CardSlot2.TypeCardIcon,
                                              CardHolderCtrl.CardSlot2.CardName, Card);
                            }
                        }
                    }
                    else
                    {
                        SetSelectedIndicator(false);
                    }
                    break;
            }
        }

        /// <summary>
        /// Applies the same overlay and press rules as UpdateContentData, but the indicator follows
        /// the bar's currentCard instead of the slot data, and the bar itself is not updated.
        /// </summary>
        public void UpdateButtonElements()
        {
            CardOccupy.SetActive(CheckCardSelectedAnotherSlot(Card));
            LockedCard.SetActive(!CheckCardActive(Card));

            if (CardSelectBar.currentCard == Card)
            {
                SetSelectedIndicator(true);
            }
            else
            {
                SetSelectedIndicator(false);
            }

            if(Card != TypeCardSelectedInSlot.Empty)
            {
                PressActionsEnabled = !CheckCardSelectedAnotherSlot(Card);
            }
            else
            {
                PressActionsEnabled = true;
            }            
        }

        /// <summary>
        /// Selecting hides the hoop and shows the indicator. Deselecting shows the hoop; if the
        /// indicator is visible, closing it is handed to the indicator's Remove method, otherwise
        /// it is kept hidden.
        /// </summary>
        private void SetSelectedIndicator(bool state)
        {
            if (state)
            {
                CurrentSelectInd.gameObject.SetActive(true);
                HoopObj.SetActive(false);
            }
            else
            {
                HoopObj.SetActive(true);
               
                if(CurrentSelectInd.gameObject.activeSelf == true)
                {
                    if (CurrentSelectInd.gameObject.activeSelf == true)
                    {
                        CurrentSelectInd.Remove();
                    }                    
                }
                else
                {
                    CurrentSelectInd.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Returns true when the card is in either slot, including the one being edited.
        /// </summary>
        bool CheckCardSelectedAnotherSlot(TypeCardSelectedInSlot card)
        {
            if(CardHolderCtrl.CardSlot1.Card == card)
            {
                return true;
            }

            if (CardHolderCtrl.CardSlot2.Card == card)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Empty always counts as active. Other types follow their store SavedData.Active flag, and
        /// a type not listed here returns false.
        /// </summary>
        bool CheckCardActive(TypeCardSelectedInSlot card)
        {
            if (card == TypeCardSelectedInSlot.Empty)
            {
                return true;
            }

            if(card == TypeCardSelectedInSlot.BlastAttack)
            {
                if (CardHolderCtrl.CardStoreData.BlastAttack.SavedData.Active)
                {
                    return true;
                }
            }

            if (card == TypeCardSelectedInSlot.Cheating)
            {
                if (CardHolderCtrl.CardStoreData.Cheating.SavedData.Active)
                {
                    return true;
                }
            }

            return false;
        }
    }

}
