/*
 * Refreshes the card buttons of one group panel each time it is enabled. For each entry, the card
 * type selects one profile from typeCards. Active cards show their own image and, where enabled,
 * their saved count. Inactive cards show the shared InactiveCard sprite and hide the counter.
 */
using UnityEngine;

namespace GameCards{
    public class CardGroupPanel : MonoBehaviour
    {
        [Header("Card Button Settings")]
        public CardObjectFormat[] Cards = new CardObjectFormat[0];
        public typeMenuInCardView OpenTypeMenu;

        public GameCards.CardStore.CardStoreDataContainer cardStore;

        [Space]
        public Sprite InactiveCard;

        


        /// <summary>
        /// Runs on every activation, not only the first, so images and counts are rebuilt each time
        /// the panel is shown.
        /// </summary>
        void OnEnable() {
            for (int i = 0; i < Cards.Length; i++)
            {
                GetCardData(Cards[i]);
            }
        }

        public void GetCardData(CardObjectFormat CardObj){

            // Reloads all card data for every entry, so a panel of n cards loads the store n times
            // on enable.
            cardStore.LoadAllCardsData();

            // Only the profile field matching TypeCardUused is read, so the other slots in
            // typeCards may stay empty.
            switch (CardObj.TypeCardUused)
            {
                case ListCardTypes.Weapon:{
                    
                    if(CardObj.typeCards.weapon.SavedData.Active){
                        CardObj.cardImage.sprite = CardObj.typeCards.weapon.VisualElements.CardImage;
                        CardObj.SetCardCounter(CardObj.typeCards.weapon.SavedData.Cant);
                    }else{
                        // Inactive cards hide the counter directly, regardless of useCardCounter.
                        CardObj.cardImage.sprite = InactiveCard;

                        CardObj.cardCounter.SetActive(false);
                    }

                    break;
                }
                case ListCardTypes.Ticket:{
                    
                    if(CardObj.typeCards.ticket.SavedData.Active){
                        CardObj.cardImage.sprite = CardObj.typeCards.ticket.VisualElements.CardImage;
                        CardObj.SetCardCounter(CardObj.typeCards.ticket.SavedData.Cant);
                    }else{
                        CardObj.cardImage.sprite = InactiveCard;

                        CardObj.cardCounter.SetActive(false);
                    }
                    
                    break;
                }
                case ListCardTypes.Expansion:{
                    
                    if(CardObj.typeCards.expansion.SavedData.Active){
                        CardObj.cardImage.sprite = CardObj.typeCards.expansion.VisualElements.CardImage;
                        CardObj.SetCardCounter(CardObj.typeCards.expansion.SavedData.Cant);
                    }else{
                        CardObj.cardImage.sprite = InactiveCard;

                        CardObj.cardCounter.SetActive(false);
                    }

                    break;
                }
                case ListCardTypes.BoostSkill:{
                    
                    if(CardObj.typeCards.boostSkill.SavedData.Active){
                        CardObj.cardImage.sprite = CardObj.typeCards.boostSkill.VisualElements.CardImage;
                        // Boost-skill cards have no quantity here, so an active one shows 0 when
                        // its counter is enabled.
                        CardObj.SetCardCounter(0);
                    }else{
                        CardObj.cardImage.sprite = InactiveCard;

                        CardObj.cardCounter.SetActive(false);
                    }

                    break;
                }
                case ListCardTypes.Booster:{
                    
                    // Boosters have no Active check: they always show their own image and never a
                    // counter.
                    CardObj.cardImage.sprite = CardObj.typeCards.booster.VisualElements.CardImage;
                    CardObj.cardCounter.SetActive(false);
                    break;
                }
            }
        }
    }

    [System.Serializable]
    public class CardObjectFormat{

        [Header("Card Format")]
        public ListCardTypes TypeCardUused;
        public CardProfileObjects typeCards;

        [Space]
        public UnityEngine.UI.Image cardImage;
        public bool useCardCounter;
        public GameObject cardCounter;
        public UnityEngine.UI.Text cardCounterNum;

        
        /// <summary>
        /// The useCardCounter flag overrides the count: when it is false, the counter stays hidden
        /// whatever number is passed.
        /// </summary>
        public void SetCardCounter(int cant){
            if(useCardCounter){
                cardCounter.SetActive(true);
                cardCounterNum.text = cant.ToString();
            }else{
                cardCounter.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Holds one slot per card kind; CardObjectFormat reads only the slot for its type.
    /// </summary>
    [System.Serializable]
    public class CardProfileObjects{

        [Header("Source Card Profile")]
        public CardProfileWeaponType weapon;
        public CardProfileTicketType ticket;
        public CardProfileDetonatorType expansion;
        public CardProfileBoostSkillType boostSkill;
        public CardProfileBoosterType booster;
    }
}
