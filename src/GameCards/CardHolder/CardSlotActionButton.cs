/*
 * Drives one card slot button: a press plays a sound, spends one card from the holder, fires the
 * slot's event and then locks the slot while a fill image recovers. Card counts are read live from
 * CardHolderCtrl for the slot this button is bound to. SetSlot supplies the event, recovery time
 * and counter text used by later presses. ApplySlotActions is the shared lock: recovery clears it
 * and sets it again, and SetStatusSlot sets it from the remaining count.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections;

namespace GameCards.CardHolder
{
    public class CardSlotActionButton : MonoBehaviour
    {
        [Header("Objects")]
        public GameObject enabledBtn;
        public GameObject disabledBtn;
        public Image [] slotCardImage = new Image[0];
        public AudioSource NotCards;
        public AudioSource ApplyCards;
        public AudioSource LoadCard;

        [Space]
        public CardholderControlGame CardHolderCtrl;
        /// <summary>
        /// True only when the bound holder slot has at least one card; any other slot value yields
        /// false.
        /// </summary>
        public bool AvailableCards {
            get{
                if(slot == SlotsPerScreen._Slot_1)
                {
                    if(CardHolderCtrl.CardSlot1.Cant > 0)
                        return true;
                    else
                        return false;
                }
                else if(slot == SlotsPerScreen._Slot_2)
                {
                    if(CardHolderCtrl.CardSlot2.Cant > 0)
                        return true;
                    else
                        return false;
                }else{
                    return false;
                }
            }
        }
        private int CantSlot {
            get {
                if(slot == SlotsPerScreen._Slot_1)
                return CardHolderCtrl.CardSlot1.Cant;
                
                else if(slot == SlotsPerScreen._Slot_2)
                return CardHolderCtrl.CardSlot2.Cant;

                else
                return 0;
            }
        }

        [Space]
        public SlotsPerScreen slot;
        public TypeCardSelectedInSlot current;
        public Image loadProgress;
        
        [Space]
        public int InitialAmountCards;
        public Text CountCards;    
        [Space]
        public UnityEvent eventCurrent;

        [Header("Recovery Options")]    
        [Range(0,10)]
        public float recoveryTime;
        public bool ApplySlotActions;


        // Events
        public void OnPress(){
            // The sound is chosen before any card is spent, so it reflects the state at the moment
            // of the press.
            SoundFeedBack();
            // Both checks matter: ApplySlotActions is false during recovery, and AvailableCards is
            // false once the slot is empty.
            if(ApplySlotActions && AvailableCards){
                CardSubtraction();
                eventCurrent.Invoke();
                StartCoroutine("_RecoveryAction");
            }
        }

        private void SoundFeedBack(){
            if(ApplySlotActions){
                if(AvailableCards)
                    ApplyCards.Play();
                else
                    NotCards.Play();
            }else{
                // While the slot is recovering, a press with cards left plays LoadCard instead of
                // ApplyCards and does nothing else.
                if(CantSlot > 0)
                    LoadCard.Play();
                else
                    NotCards.Play();
            }
        }

        IEnumerator _RecoveryAction(){
            loadProgress.fillAmount = 0;
            ApplySlotActions = false;
            while(loadProgress.fillAmount < 1f){
                // The fill grows by deltaTime / recoveryTime each frame. With recoveryTime 2 at 60
                // frames per second that is about 0.0083 per frame, so the bar is full after
                // roughly 120 frames.
                loadProgress.fillAmount += (Time.deltaTime / recoveryTime);
                yield return null;
            }
            // This is set back to true even when the last card was spent; further presses are then
            // still blocked by AvailableCards.
            ApplySlotActions = true;
        }


        public void CardSubtraction(){
            if(slot == SlotsPerScreen._Slot_1)
            {
                if(CardHolderCtrl.CardSlot1.Cant>0){
                    CardHolderCtrl.RemoveCardsByUse(SlotsPerScreen._Slot_1 , 1);
                    CountCards.text = CardHolderCtrl.CardSlot1.Cant.ToString();
                }

                SetStatusSlot(CardHolderCtrl.CardSlot1.Cant);
            }
            
            if(slot == SlotsPerScreen._Slot_2)
            {
                if(CardHolderCtrl.CardSlot2.Cant>0){
                    CardHolderCtrl.RemoveCardsByUse(SlotsPerScreen._Slot_2 , 1);
                    CountCards.text = CardHolderCtrl.CardSlot2.Cant.ToString();
                }

                SetStatusSlot(CardHolderCtrl.CardSlot2.Cant);
            }
        }



        /// <summary>
        /// Swaps between the enabled and disabled art and returns whether the count is positive; a
        /// count of zero or below locks the slot.
        /// </summary>
        public bool SetStatusSlot(int valor){
            
            if(valor>0){
                disabledBtn.SetActive(false);
                enabledBtn.SetActive(true);
                ApplySlotActions = true;
                return true;
            }
            else{
                disabledBtn.SetActive(true);
                enabledBtn.SetActive(false);
                ApplySlotActions = false;
                return false;
            }
        }

        /// <summary>
        /// The slot position is never changed here.
        /// </summary>
        public void SetSlot(TypeCardSelectedInSlot card, Sprite cardImg, UnityEvent eventCard,float recoverTime, int InitialCards){

            // The slot is unlocked even when InitialCards is 0; presses still do nothing because
            // AvailableCards reads the holder count.
            ApplySlotActions = true;

            if(InitialCards == 0){
                disabledBtn.SetActive(true);
                enabledBtn.SetActive(false);
            }else{
                disabledBtn.SetActive(false);
                enabledBtn.SetActive(true);
            }

            loadProgress.fillAmount = 1;
            current = card;
            InitialAmountCards = InitialCards;
            CountCards.text = InitialCards.ToString();
            
            // slotCardImage must hold at least two images; both get the same sprite, and an empty
            // slot gets null.
            slotCardImage[0].sprite = cardImg; slotCardImage[1].sprite = cardImg;

            eventCurrent = eventCard;
            recoveryTime = recoverTime;

            if(card == TypeCardSelectedInSlot.Empty)
            {
                gameObject.SetActive(false);
            }
        }
    }
}
