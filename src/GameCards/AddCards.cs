/*
 * Runs a panel that moves cards from a slot's reserve into its cardholder. AddCardsSlot1 or
 * AddCardsSlot2 caches the slot's current count, reserve and sprite from CardHolderCtrl.
 * UpdateAmountAdd then reads the counter, rebuilds the translated text and calls
 * CheckValidityQuantity to recolor it and switch the button. SetNewAmount writes the result back
 * for the cached slot, so a slot must be selected before it runs. Enabling the panel resets the
 * counter, and disabling it fires OnRemoveObject.
 */
using GameCards.CardHolder;
using GameSettings;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Flex;

namespace GameCards
{
    /// <summary>
    /// Establece los datos de la herramienta de añadir Cartas
    /// </summary>
    public class AddCards : MonoBehaviour
    {
        [Header("Add Cards")]
        public CardCounter cardCounter;

        public CardholderControlGame CardHolderCtrl;

        [Header("Data")]
        public GameSettingsCtrl gameSettings;

        [Header("Descriptive Text")]
        public Text DescriptiveText;

        public Color AdmittedAmount;
        public Color AmountNotSupported;

        public Image CardImage;

        public DisabledBarButton ButtonBar;

        [Space]
        public ListTranslations DescriptiveText1;

        public ListTranslations DescriptiveText2;

        public ListTranslations DescriptiveText3;

        [Space]
        public int MaxNumCards;

        public int AmountCardsReserve;
        public int CurrentlyCardholder;

        /// <summary>
        /// Only UpdateAmountAdd writes this value, so it keeps the last counter reading until that
        /// method runs again.
        /// </summary>
        private int AmountAdd;

        [Space]
        public UnityEvent OnAdd;

        public UnityEvent OnRemoveObject;

        /// <summary>
        /// Only ReadAssignedSlot sets this value, and SetNewAmount relies on it to know which slot
        /// to update.
        /// </summary>
        private SlotsPerScreen SlotSelected;

        #region Start And Close

        private void OnEnable()
        {
            cardCounter.Reset_CardAmount();
        }

        private void OnDisable()
        {
            OnRemoveObject.Invoke();
        }

        #endregion

        public void CheckValidityQuantity()
        {
            if (AmountAdd > AmountCardsReserve)
            {
                cardCounter.NumberCards.textComponent.color = cardCounter.exceededColor;
                DescriptiveText.color = AmountNotSupported;
            }
            else
            {
                cardCounter.NumberCards.textComponent.color = cardCounter.regularColor;
                DescriptiveText.color = AdmittedAmount;
            }

            //Si la Cantidad a Añadir Corresponde a la Disponible activa el 
            //Boton.
            if(AmountAdd > 0 && AmountAdd < AmountCardsReserve + 1)
            {
                ButtonBar.ChangeStatus(true);
            }
            else
            {
                //De lo contrario preguntara si el boton esta desactivado o
                //activado para proceder al bloquear el boton.
                if(ButtonBar.gameObject.activeSelf == true)
                {
                    ButtonBar.ChangeStatus(false);
                }
            }
        }

        /// <summary>
        /// Añade Cartas Participativas en el juego
        /// </summary>
        public void OnPressAdd()
        {
            OnAdd.Invoke();
        }

        #region Set And Active Cards

        /// <summary>
        /// Añade y agrega la nueva cantidad a la tarjeta correspondiente.
        /// </summary>
        public void SetNewAmount()
        {
            int NewCardValue = 0;

            // Uses the counts cached when the slot was selected, not fresh ones. For example, 2
            // cards in the cardholder plus 3 added stores 5, and 3 is then taken from the reserve.
            NewCardValue = CurrentlyCardholder + AmountAdd;
            CardHolderCtrl.SetNewCant(SlotSelected, NewCardValue);
            CardHolderCtrl.RemoveReserveCards(SlotSelected, AmountAdd);
        }

        public void UpdateAmountAdd()
        {
            AmountAdd = cardCounter.GetCardCounter();

            // This can go negative. A reserve of 5 with 7 to add gives -2, and that number appears
            // in the text.
            MaxNumCards = AmountCardsReserve - AmountAdd;

            DescriptiveText.text = GetDescriptiveText(MaxNumCards, AmountCardsReserve);

            CheckValidityQuantity();
        }

        #endregion

        #region Selected the Slot
        public void AddCardsSlot1()
        {
            ReadAssignedSlot(SlotsPerScreen._Slot_1);
        }

        public void AddCardsSlot2()
        {
            ReadAssignedSlot(SlotsPerScreen._Slot_2);
        }

        /// <summary>
        /// A slot outside these two cases leaves every cached value and the sprite unchanged.
        /// </summary>
        private void ReadAssignedSlot(SlotsPerScreen slot)
        {
            switch (slot)
            {
                case SlotsPerScreen._Slot_1:
                    SlotSelected = SlotsPerScreen._Slot_1;
                    CurrentlyCardholder = CardHolderCtrl.CardSlot1.Cant;
                    AmountCardsReserve = CardHolderCtrl.CardSlot1.ReserveCards;
                    CardImage.sprite = CardHolderCtrl.CardSlot1.MiniCard;
                    break;

                case SlotsPerScreen._Slot_2:
                    SlotSelected = SlotsPerScreen._Slot_2;
                    CurrentlyCardholder = CardHolderCtrl.CardSlot2.Cant;
                    AmountCardsReserve = CardHolderCtrl.CardSlot2.ReserveCards;
                    CardImage.sprite = CardHolderCtrl.CardSlot2.MiniCard;
                    break;
            }
        }
        #endregion

        private string GetDescriptiveText(int Max, int Reserve)
        {
            // Builds "text1 Max text2 Reserve", a line break, then text3, with each piece in the
            // current language.
            return DescriptiveText1.GetText(gameSettings.languageSettings.Current)+" "+
                   Max.ToString() +" "+ DescriptiveText2.GetText(gameSettings.languageSettings.Current)+" "+
                   Reserve.ToString()+"\n"+
                   DescriptiveText3.GetText(gameSettings.languageSettings.Current);
        }
    }
}
