/*
 * Holds the runtime state of the two card slots and keeps it in step with the stored card data.
 * LoadCardHolderData runs on Start and loads the store data, the holder counts and the local slot
 * choice. It then copies each chosen card's name, images, active flag and counts into CardSlot1
 * and CardSlot2. Spending cards goes through RemoveCardsByUse and SetNewCant, which update both
 * the slot and the holder container and then save it; RemoveReserveCards lowers the store's own
 * count. SetNewCardOnSlot records a new choice in LocalPlayerCardHolder only, and CardSlot1 and
 * CardSlot2 pick it up the next time LoadCardHolderData runs.
 */
namespace GameCards.CardHolder
{
    using UnityEngine;
    using UnityEngine.UI;

    public class CardholderControlGame : MonoBehaviour
    {
        [Header("Cards Data")]
        public CardStore.CardStoreDataContainer CardStoreData;
        /// <summary>
        /// Holds the per-card AvailableForUse counts shown in the slots.
        /// </summary>
        public CardHolderDataContainer CardHolderData;
        public LocalPlayerCardHolder CardHolderLocal;
        public GameSettings.GameSettingsCtrl gameSettings;

        [Space]
        public DataStructureCardSlot CardSlot1;
        public DataStructureCardSlot CardSlot2;

        private void Start()
        {           
            // Slot data is filled once at start. A later change of choice needs another call to
            // LoadCardHolderData to show up here.
            LoadCardHolderData();
        }

        public void LoadStoreData()
        {
            CardStoreData.LoadAllCardsData();
        }

        public void LoadCardHolderData()
        {
            // Store data and holder data are loaded before the local choice is read, because each
            // case below copies values from both.
            CardStoreData.LoadAllCardsData();
            CardHolderData.Load();
            CardHolderLocal.Load();

            // A card type not listed in these cases leaves CardSlot1 untouched.
            switch (CardHolderLocal.ScreenOne.SlotA)
            {
                case TypeCardSelectedInSlot.BlastAttack:
                    CardSlot1.Card = TypeCardSelectedInSlot.BlastAttack;
                    CardSlot1.CardName = CardStoreData.BlastAttack.NameCard;  
                    CardSlot1.Activated = CardStoreData.BlastAttack.SavedData.Active;

                    CardSlot1.ButtonImage = CardStoreData.BlastAttack.VisualElements.ButtonImage;
                    CardSlot1.MiniCard = CardStoreData.BlastAttack.VisualElements.CardImageSmall;
                    CardSlot1.TypeCardIcon = CardStoreData.BlastAttack.VisualElements.CardTypeIcon;

                    // ReserveCards is the store's owned count, while Cant is how many are
                    // available in the holder. The two come from different containers.
                    CardSlot1.ReserveCards = CardStoreData.BlastAttack.SavedData.Cant;
                    CardSlot1.Cant = CardHolderData.CardsHolderData.BlastAttack.AvailableForUse;
                    Debug.Log("SlotA : TypeCardSelectedInSlot.BlastAttack");
                    break;

                case TypeCardSelectedInSlot.Cheating:
                    CardSlot1.Card = TypeCardSelectedInSlot.Cheating;
                    CardSlot1.CardName = CardStoreData.Cheating.NameCard;
                    CardSlot1.Activated = CardStoreData.Cheating.SavedData.Active;

                    CardSlot1.ButtonImage = CardStoreData.Cheating.VisualElements.ButtonImage;
                    CardSlot1.MiniCard = CardStoreData.Cheating.VisualElements.CardImageSmall;
                    CardSlot1.TypeCardIcon = CardStoreData.Cheating.VisualElements.CardTypeIcon;

                    CardSlot1.ReserveCards = CardStoreData.Cheating.SavedData.Cant;
                    CardSlot1.Cant = CardHolderData.CardsHolderData.Cheating.AvailableForUse;
                    Debug.Log("SlotA : TypeCardSelectedInSlot.Cheating");
                    break;

                // Only the type is reset for an empty slot. Name, sprites, flag and counts keep
                // the previous card's values.
                case TypeCardSelectedInSlot.Empty:
                    CardSlot1.Card = TypeCardSelectedInSlot.Empty;
                    Debug.Log("SlotA : TypeCardSelectedInSlot.Empty");
                    break;
            }

            switch (CardHolderLocal.ScreenOne.SlotB)
            {
                case TypeCardSelectedInSlot.BlastAttack:
                    CardSlot2.Card = TypeCardSelectedInSlot.BlastAttack;
                    CardSlot2.CardName = CardStoreData.BlastAttack.NameCard;
                    CardSlot2.Activated = CardStoreData.BlastAttack.SavedData.Active;

                    CardSlot2.ButtonImage = CardStoreData.BlastAttack.VisualElements.ButtonImage;
                    CardSlot2.MiniCard = CardStoreData.BlastAttack.VisualElements.CardImageSmall;
                    CardSlot2.TypeCardIcon = CardStoreData.BlastAttack.VisualElements.CardTypeIcon;

                    CardSlot2.ReserveCards = CardStoreData.BlastAttack.SavedData.Cant;
                    CardSlot2.Cant = CardHolderData.CardsHolderData.BlastAttack.AvailableForUse;
                    Debug.Log("SlotB : TypeCardSelectedInSlot.BlastAttack");
                    break;

                case TypeCardSelectedInSlot.Cheating:
                    CardSlot2.Card = TypeCardSelectedInSlot.Cheating;
                    CardSlot2.CardName = CardStoreData.Cheating.NameCard;
                    CardSlot2.Activated = CardStoreData.Cheating.SavedData.Active;

                    CardSlot2.ButtonImage = CardStoreData.Cheating.VisualElements.ButtonImage;
                    CardSlot2.MiniCard = CardStoreData.Cheating.VisualElements.CardImageSmall;
                    CardSlot2.TypeCardIcon = CardStoreData.Cheating.VisualElements.CardTypeIcon;

                    CardSlot2.ReserveCards = CardStoreData.Cheating.SavedData.Cant;
                    CardSlot2.Cant = CardHolderData.CardsHolderData.Cheating.AvailableForUse;
                    Debug.Log("SlotB : TypeCardSelectedInSlot.Cheating");
                    break;

                case TypeCardSelectedInSlot.Empty:
                    CardSlot2.Card = TypeCardSelectedInSlot.Empty;
                    Debug.Log("SlotB : TypeCardSelectedInSlot.Empty");
                    break;
            }

            Debug.Log("LoadCardHolderData();");
        }

        /// <summary>
        /// Subtracts the used amount from the slot's current count and hands the result to
        /// SetNewCant. For example, Cant 5 on slot 1 and a use of 2 stores 3. Slot values other
        /// than the two are ignored.
        /// </summary>
        public void RemoveCardsByUse(SlotsPerScreen Slot, int Cant)
        {
            int remaining = 0;

            if (Slot == SlotsPerScreen._Slot_1)
            {
                remaining = CardSlot1.Cant - Cant;

                SetNewCant(SlotsPerScreen._Slot_1, remaining);
            }
            else if(Slot == SlotsPerScreen._Slot_2)
            {
                remaining = CardSlot2.Cant - Cant;

                SetNewCant(SlotsPerScreen._Slot_2, remaining);
            }
        }

        /// <summary>
        /// Writes the new count both to the slot and to the AvailableForUse entry of the card type
        /// the slot holds. As a result, a card type keeps one stored count whichever slot it sits
        /// in.
        /// </summary>
        public void SetNewCant(SlotsPerScreen Slot, int Cant)
        {
            switch (Slot)
            {
                case SlotsPerScreen._Slot_1:
                    // An empty slot matches neither check, so only the save below runs.
                    if (CardSlot1.Card == TypeCardSelectedInSlot.BlastAttack)
                    {
                        CardSlot1.Cant = Cant;
                        CardHolderData.CardsHolderData.BlastAttack.AvailableForUse = Cant;
                    }

                    if (CardSlot1.Card == TypeCardSelectedInSlot.Cheating)
                    {
                        CardSlot1.Cant = Cant;
                        CardHolderData.CardsHolderData.Cheating.AvailableForUse = Cant;
                    }
                    break;

                case SlotsPerScreen._Slot_2:
                    if (CardSlot2.Card == TypeCardSelectedInSlot.BlastAttack)
                    {
                        CardSlot2.Cant = Cant;
                        CardHolderData.CardsHolderData.BlastAttack.AvailableForUse = Cant;
                    }

                    if (CardSlot2.Card == TypeCardSelectedInSlot.Cheating)
                    {
                        CardSlot2.Cant = Cant;
                        CardHolderData.CardsHolderData.Cheating.AvailableForUse = Cant;
                    }
                    break;
            }
            // Saves after every call, even when no value changed.
            CardHolderData.Save();
            Debug.Log("CardHolderData.Save(); - [" + Cant + "]");
        }

        /// <summary>
        /// Lowers the store's owned count for the card type in the given slot, then saves that
        /// card's store data, passing its CardActive flag. ReserveCards and Cant in CardSlot1 and
        /// CardSlot2 are not changed here.
        /// </summary>
        public void RemoveReserveCards(SlotsPerScreen slot, int cant)
        {
            switch (slot)
            {
                case SlotsPerScreen._Slot_1:
                    if (CardSlot1.Card == TypeCardSelectedInSlot.BlastAttack)
                    {
                        CardStoreData.BlastAttack.SavedData.Cant -= cant;
                        CardStoreData.BlastAttack.SaveData(CardStoreData.CardActive.BlastAttack);
                    }

                    if (CardSlot1.Card == TypeCardSelectedInSlot.Cheating)
                    {
                        CardStoreData.Cheating.SavedData.Cant -= cant;
                        CardStoreData.Cheating.SaveData(CardStoreData.CardActive.Cheating);
                    }
                    break;

                case SlotsPerScreen._Slot_2:
                    if (CardSlot2.Card == TypeCardSelectedInSlot.BlastAttack)
                    {
                        CardStoreData.BlastAttack.SavedData.Cant -= cant;
                        CardStoreData.BlastAttack.SaveData(CardStoreData.CardActive.BlastAttack);
                    }

                    if (CardSlot2.Card == TypeCardSelectedInSlot.Cheating)
                    {
                        CardStoreData.Cheating.SavedData.Cant -= cant;
                        CardStoreData.Cheating.SaveData(CardStoreData.CardActive.Cheating);
                    }
                    break;
            }
        }

        /// <summary>
        /// Records a card choice for a slot in the local holder, which writes it to disk at once. A
        /// non-empty card already held by the other slot is refused with an error log, while Empty
        /// is always accepted. So both slots may be empty, but they never hold the same card. The
        /// check reads CardSlot1 and CardSlot2 as of the last load.
        /// </summary>
        public void SetNewCardOnSlot(SlotsPerScreen Slot, TypeCardSelectedInSlot Card)
        {            
            switch (Slot)
            {
                case SlotsPerScreen._Slot_1:
                    if (Card != TypeCardSelectedInSlot.Empty)
                    {
                        if (Card != CardSlot2.Card)
                        {
                            CardHolderLocal.SetSlotsScreenOne(Slot, Card);
                           
                            Debug.Log(Slot + " : " + Card);
                        }
                        else
                        {
                            Debug.LogError("Esta tarjeta ya esta seleccionada en otro slot" + Card);
                        }
                    }
                    else
                    {
                        CardHolderLocal.SetSlotsScreenOne(Slot, Card);
                       
                        Debug.Log(Slot + " : " + Card);
                    }
                    break;

                case SlotsPerScreen._Slot_2:
                    if (Card != TypeCardSelectedInSlot.Empty)
                    {
                        if (Card != CardSlot1.Card)
                        {
                            CardHolderLocal.SetSlotsScreenOne(Slot, Card);
                            
                            Debug.Log(Slot + " : " + Card);
                        }
                        else
                        {
                            Debug.LogError("Esta tarjeta ya esta seleccionada en otro slot" + Card);
                        }
                    }
                    else
                    {
                        CardHolderLocal.SetSlotsScreenOne(Slot, Card);
                        
                        Debug.Log(Slot + " : " + Card);
                    }

                    break;
            }

            // Builds a readable log line. For example, slot 2 with Cheating gives "Slot 2 :
            // Cheating".
            string m_Info = "";

            if (Slot == SlotsPerScreen._Slot_1)
            {
                m_Info += "Slot 1";
            }

            if (Slot == SlotsPerScreen._Slot_2)
            {
                m_Info += "Slot 2";
            }

            if (Card == TypeCardSelectedInSlot.BlastAttack)
            {
                m_Info += " : BlastAttack";
            }

            if (Card == TypeCardSelectedInSlot.Cheating)
            {
                m_Info += " : Cheating";
            }

            if (Card == TypeCardSelectedInSlot.Empty)
            {
                m_Info += " : Empty";
            }

            Debug.Log(m_Info);
        }

        /// <summary>
        /// Returns true when either slot holds the given type. When passed Empty, it returns true
        /// whenever a slot is empty.
        /// </summary>
        public bool CheckStatusSlots(TypeCardSelectedInSlot InSlot)
        {
            if(CardSlot1.Card == InSlot || CardSlot2.Card == InSlot)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the slot's label text for the current language, or an empty string for any other
        /// slot value.
        /// </summary>
        public string GetSlotName(SlotsPerScreen slot)
        {
            string m_ReturnName = "";
            switch (slot)
            {
                case SlotsPerScreen._Slot_1:
                    m_ReturnName = CardSlot1.SlotText.GetText(gameSettings.languageSettings.Current);
                    break;

                case SlotsPerScreen._Slot_2:
                    m_ReturnName = CardSlot2.SlotText.GetText(gameSettings.languageSettings.Current);
                    break;
            }
            return m_ReturnName;
        }
    }

    /// <summary>
    /// Serializable per-slot snapshot, filled by LoadCardHolderData and read by the slot and
    /// selection UI.
    /// </summary>
    [System.Serializable]
    public class DataStructureCardSlot
    {
        [Header("Slot")]
        public TypeCardSelectedInSlot Card;
        public bool Activated;
        public string CardName;
        /// <summary>
        /// Count available in the holder for this card, lowered through SetNewCant.
        /// </summary>
        public int Cant;
        /// <summary>
        /// Count owned in the store at the time the slot was loaded.
        /// </summary>
        public int ReserveCards;
        public int InitialAmount;

        public Sprite ButtonImage;
        public Sprite MiniCard;
        public Sprite TypeCardIcon;

        [Space]
        public ListTranslations SlotText;
    }
}
