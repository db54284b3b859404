/*
 * Sets up the two slot panels from the card data held by CardholderControlGame. Each GetSlot
 * configuration copies the slot's card type into its SlotUI. A filled slot then shows its card
 * button, add-cards button, image and count; an empty slot shows only the new-card button. Active
 * and UpdateSlotsData both rerun that setup for the two slots. Remove turns off interaction on
 * whichever of the six buttons are currently shown, without hiding them.
 */
namespace GameCards.CardHolder
{
    using UnityEngine;
    using UnityEngine.UI;

    public class CardholderConfiguration : MonoBehaviour
    {
        [Header("Data")]
        public CardholderControlGame CardHolderControl;

        [Header("Slots UI")]
        public SlotUI Slot1;
        public SlotUI Slot2;

        [Space]
        public ThreeTimesFormat threeTimes;

        public void Active()
        {
            GetSlot_1_Configuration();
            GetSlot_2_Configuration();
        }                

        public void UpdateSlotsData() 
        {
            GetSlot_1_Configuration();
            GetSlot_2_Configuration();
        }

        public void Remove()
        {
            // Only buttons whose GameObject is active are touched. Hidden ones were already made
            // non-interactive by the slot setup.
            if (Slot1.CardButton.gameObject.activeSelf)
            {
                Slot1.CardButton.interactable = false;
            }            

            if (Slot1.NewCardButton.gameObject.activeSelf)
            {
                Slot1.NewCardButton.interactable = false;
            }              

            if (Slot1.AddCardsButton.gameObject.activeSelf)
            {
                Slot1.AddCardsButton.interactable = false;
            }

            if (Slot2.CardButton.gameObject.activeSelf)
            {
                Slot2.CardButton.interactable = false;
            }

            if (Slot2.NewCardButton.gameObject.activeSelf)
            {
                Slot2.NewCardButton.interactable = false;
            }

            if (Slot2.AddCardsButton.gameObject.activeSelf)
            {
                Slot2.AddCardsButton.interactable = false;
            }
        }

        public void GetSlot_1_Configuration() 
        {
            Slot1.TypeCard = CardHolderControl.CardSlot1.Card;
                       
            // A filled slot shows the card and add-cards buttons and hides the new-card button. An
            // empty slot shows the reverse.
            if (Slot1.TypeCard != TypeCardSelectedInSlot.Empty)
            {
                Slot1.CardButton.gameObject.SetActive(true);
                Slot1.CardButton.interactable = true;

                Slot1.AddCardsButton.gameObject.SetActive(true);
                Slot1.AddCardsButton.interactable = true;

                Slot1.NewCardButton.gameObject.SetActive(false);
                Slot1.NewCardButton.interactable = false;

                Slot1.CardImage.sprite = CardHolderControl.CardSlot1.ButtonImage;
                // Shows the in-holder count copied from AvailableForUse, not the reserve count
                // kept in the store data.
                Slot1.CantCards.text = CardHolderControl.CardSlot1.Cant.ToString();
            }
            else
            {
                Slot1.CardButton.gameObject.SetActive(false);
                Slot1.CardButton.interactable = false;

                Slot1.AddCardsButton.gameObject.SetActive(false);
                Slot1.AddCardsButton.interactable = false;

                // The card image and count text are left untouched for an empty slot, so they keep
                // whatever the last filled card set.
                Slot1.NewCardButton.gameObject.SetActive(true);
                Slot1.NewCardButton.interactable = true;
            }
        }

        public void GetSlot_2_Configuration()
        {
            // Same steps as slot 1, read from CardSlot2.
            Slot2.TypeCard = CardHolderControl.CardSlot2.Card;

            if (Slot2.TypeCard != TypeCardSelectedInSlot.Empty)
            {
                Slot2.CardButton.gameObject.SetActive(true);
                Slot2.CardButton.interactable = true;

                Slot2.AddCardsButton.gameObject.SetActive(true);
                Slot2.AddCardsButton.interactable = true;

                Slot2.NewCardButton.gameObject.SetActive(false);
                Slot2.NewCardButton.interactable = false;

                Slot2.CardImage.sprite = CardHolderControl.CardSlot2.ButtonImage;
                Slot2.CantCards.text = CardHolderControl.CardSlot2.Cant.ToString();
            }
            else
            {
                Slot2.CardButton.gameObject.SetActive(false);
                Slot2.CardButton.interactable = false;

                Slot2.AddCardsButton.gameObject.SetActive(false);
                Slot2.AddCardsButton.interactable = false;

                Slot2.NewCardButton.gameObject.SetActive(true);
                Slot2.NewCardButton.interactable = true;
            }
        }
    }

    /// <summary>
    /// Inspector-serialized group of the widgets for one slot panel.
    /// </summary>
    [System.Serializable]
    public class SlotUI
    {   
        [Header("Buttons")]
        public Button CardButton;
        public Button NewCardButton;
        public Button AddCardsButton;

        [Space]
        public Image CardImage;
        public Text CantCards;

        /// <summary>
        /// This is neither public nor marked for serialization, so Unity does not save it. It only
        /// mirrors the card type set by the configuration methods.
        /// </summary>
        TypeCardSelectedInSlot typeCard;
        public TypeCardSelectedInSlot TypeCard { get { return typeCard; } set { typeCard = value; } }
    }
}
