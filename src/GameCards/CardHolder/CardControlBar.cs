/*
 * Sets up the two on-screen card slot buttons from the card holder's current contents and controls
 * whether they can be pressed. On Start, SetCardSlotConfig reads each holder slot's card type and
 * count. It then passes the matching sprite, event and recovery time to that slot's button, so the
 * bar reflects whatever the holder contains at that moment.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace GameCards.CardHolder
{
    public class CardControlBar : MonoBehaviour
    {
        [Header("Slot Buttons")]
        public CardSlotActionButton Slot1;
        public Button Slot1Btn;
        
        [Space]
        public CardSlotActionButton Slot2;
        public Button Slot2Btn;

        [Header("Resources")]
        public CardholderControlGame CardHolderCtrl;

        /// <summary>
        /// The sprite, recovery seconds and event here are used for any slot holding a BlastAttack
        /// card; the CH fields below do the same for Cheating.
        /// </summary>
        [Space]
        public Sprite ImageBA;
        [Range(0,10)]
        public float recoveryTimeBA;
        
        [Space]
        public Sprite ImageCH;
        [Range(0,10)]
        public float recoveryTimeCH;    

        [Space]
        public UnityEvent eventBA;
        public UnityEvent eventCH;
        

        private void Start() {
            SetCardSlotConfig();
        }

        /// <summary>
        /// This only blocks pressing; slot contents and counters stay as they are.
        /// </summary>
        public void HideButtons(){
            Slot1Btn.interactable = false;
            Slot2Btn.interactable = false;
        }

        public void ShowButtons(){
            Slot1Btn.interactable = true;
            Slot2Btn.interactable = true;
        }

        public void SetCardSlotConfig(){
            // Example: CardSlot1 holds BlastAttack with Cant 3, so Slot1 is shown and set up with
            // ImageBA, eventBA and recoveryTimeBA, and its counter reads 3.
            if(CardHolderCtrl.CardSlot1.Card == TypeCardSelectedInSlot.BlastAttack)
            {
                // The object is activated here because SetSlot never turns a slot on; it only
                // turns one off for Empty.
                Slot1.gameObject.SetActive(true);
                Slot1.SetSlot(TypeCardSelectedInSlot.BlastAttack,ImageBA,eventBA,recoveryTimeBA,CardHolderCtrl.CardSlot1.Cant);
            }
            
            else if(CardHolderCtrl.CardSlot1.Card == TypeCardSelectedInSlot.Cheating){
                Slot1.gameObject.SetActive(true);
                Slot1.SetSlot(TypeCardSelectedInSlot.Cheating,ImageCH,eventCH,recoveryTimeCH,CardHolderCtrl.CardSlot1.Cant);
            }
            
            else if(CardHolderCtrl.CardSlot1.Card == TypeCardSelectedInSlot.Empty){
                Slot1.gameObject.SetActive(false);
                Slot1.SetSlot(TypeCardSelectedInSlot.Empty,null,null,0,0);
            }

            // This runs for every branch, and also for a card type none of the branches match, so
            // reconfiguring always undoes an earlier HideButtons.
            Slot1Btn.interactable = true;



            if(CardHolderCtrl.CardSlot2.Card == TypeCardSelectedInSlot.BlastAttack)
            {
                Slot2.gameObject.SetActive(true);
                Slot2.SetSlot(TypeCardSelectedInSlot.BlastAttack,ImageBA,eventBA,recoveryTimeBA,CardHolderCtrl.CardSlot2.Cant);
            }
            
            else if(CardHolderCtrl.CardSlot2.Card == TypeCardSelectedInSlot.Cheating){
                Slot2.gameObject.SetActive(true);
                Slot2.SetSlot(TypeCardSelectedInSlot.Cheating,ImageCH,eventCH,recoveryTimeCH,CardHolderCtrl.CardSlot2.Cant);
            }
            
            else if(CardHolderCtrl.CardSlot2.Card == TypeCardSelectedInSlot.Empty){
                Slot2.gameObject.SetActive(false);
                Slot2.SetSlot(TypeCardSelectedInSlot.Empty,null,null,0,0);
            }

            Slot2Btn.interactable = true;
        }
    }
}
