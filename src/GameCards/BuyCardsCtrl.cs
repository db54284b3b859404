/*
 * Drives the card purchase panel. A Set_card_ method picks the card profile, records its kind in
 * TypeCardView and its unit price in completePrice. The buy and cost-display methods then branch
 * on that kind. Quantity cards (weapon, expansion, ticket) cost the unit price times the counter
 * value. Improvable cards (boost skill, booster) cost the unit price times a multiplier of 1, 2 or
 * 3, chosen from the card's current level. A purchase checks credits, debits PlayersEconomy,
 * updates and saves the card's data, refreshes the detail view and raises WhenMakingPurchase.
 */
using Flex;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using GameCards.Economy;

namespace GameCards
{
    public class ProducerPurchaseCtrl : MonoBehaviour
    {
        [Header("Producer Purchase Ctrl")]
        public ListCardTypes TypeCardView;
        public CardProfileObjects typeCards;
        public CardCounter cardCounter;
        public CardDetailsControl CardsDetail;
        /// <summary>
        /// Unit price of the selected card, copied from its profile by the Set_card_ methods and by
        /// UpdatePricesImprovements; every cost shown or charged is this value times a count or
        /// multiplier.
        /// </summary>
        int completePrice;

        [Header("UI")]
        public CardTypeData type;
        public BuyCards_UI buyCards;
        public BuyImprove_UI buyImprove;

        [Header("Data")]
        public PlayersEconomy economyCtrl;

        [Header("On Buy")]
        public UnityEvent WhenMakingPurchase;

        /// <summary>
        /// On hide, re-reads the improvable card's price and redraws the upgrade display, and in
        /// quantity mode also calls Reset_CardAmount on the counter.
        /// </summary>
        void OnDisable() {
            UpdatePricesImprovements();
            if(type == CardTypeData.CantCard)
                cardCounter.Reset_CardAmount();
        }

        /// <summary>
        /// Redraws the cost texts for the current mode; any other type value leaves them untouched.
        /// </summary>
        public void Reset_Cost_OnEnable() {
            switch (type) {
                case CardTypeData.CantCard:
                    Update_Cost();
                break;

                case CardTypeData.CardImprove:
                    Update_Cost_Improve();
                break;
            }
        }

        #region METODOS PARA CANTIDAD, STATUS Y EXPERIENCIA
        /// <summary>
        /// Buys the counter's amount of the selected quantity card. The amount is added to
        /// SavedData.Cant before the save, so the file and the detail counter both get the new
        /// total. Example: Cant 2, counter 3, price 50 and 200 credits gives a check of 150 &lt;
        /// 200, a debit of 150 and Cant 5.
        /// </summary>
        public void Buy_CantCards() {
            // Computed once and passed to MakePurchase, which debits only when it is true and the
            // cost is within the balance; each branch repeats the same check before touching card
            // data.
            bool ConfirmPurchase = CheckPrice(completePrice, cardCounter.GetCardCounter());

            // Only Weapon, Expansion and Ticket are handled here; an upgrade kind selected at this
            // point buys nothing.
            switch (TypeCardView) {
                case ListCardTypes.Weapon:
                    if(CheckPrice(completePrice, cardCounter.GetCardCounter())) {
                        typeCards.weapon.SavedData.Cant += cardCounter.GetCardCounter();
                        economyCtrl.MakePurchase(ConfirmPurchase, Cost_Buy(completePrice, cardCounter.GetCardCounter()));
                        typeCards.weapon.SaveData(typeCards.weapon.NameCard);
                        Check_Update_Data(typeCards.weapon.SavedData.Cant);
                        WhenMakingPurchase.Invoke();
                    }
                break;

                case ListCardTypes.Expansion:
                    if(CheckPrice(completePrice, cardCounter.GetCardCounter())) {
                        typeCards.expansion.SavedData.Cant += cardCounter.GetCardCounter();
                        economyCtrl.MakePurchase(ConfirmPurchase, Cost_Buy(completePrice, cardCounter.GetCardCounter()));
                        typeCards.expansion.SaveData(typeCards.expansion.NameCard);
                        Check_Update_Data(typeCards.expansion.SavedData.Cant);
                        WhenMakingPurchase.Invoke();
                    }
                break;

                case ListCardTypes.Ticket:
                    if(CheckPrice(completePrice, cardCounter.GetCardCounter())) {
                        typeCards.ticket.SavedData.Cant += cardCounter.GetCardCounter();
                        economyCtrl.MakePurchase(ConfirmPurchase, Cost_Buy(completePrice, cardCounter.GetCardCounter()));
                        typeCards.ticket.SaveData(typeCards.ticket.NameCard);
                        Check_Update_Data(typeCards.ticket.SavedData.Cant);
                        WhenMakingPurchase.Invoke();
                    }
                break;
            }
        }

        /// <summary>
        /// Pushes the new owned amount to the detail view after a quantity purchase.
        /// </summary>
        public void Check_Update_Data(int Cant) {
            CardsDetail.Update_CardCounter(Cant);
        }

        /// <summary>
        /// Pushes the new level and the top level to the detail view after an upgrade.
        /// </summary>
        public void Check_Update_CardImprove(int current, int max) {
            CardsDetail.Update_ImproveCard(current, max);
        }

        /// <summary>
        /// Buys one level of the selected improvable card. The cost is completePrice times the
        /// multiplier for the current level, checked against credits and then debited with a true
        /// confirmation; the level is raised, saved and shown. Example: price 100 with ActualState
        /// equal to Multiply2 costs 300, which needs more than 300 credits.
        /// </summary>
        public void Buy_ImproveCard() {
            switch (TypeCardView) {
                case ListCardTypes.BoostSkill:
                    if(CheckPrice(completePrice, MultiplyPriceImprov(
                            typeCards.boostSkill.SavedData.ActualState,
                            typeCards.boostSkill.BoostSkillState.Multiply1,
                            typeCards.boostSkill.BoostSkillState.Multiply2
                    ))) {
                        economyCtrl.MakePurchase(true, Cost_Buy(completePrice, MultiplyPriceImprov(
                            typeCards.boostSkill.SavedData.ActualState,
                            typeCards.boostSkill.BoostSkillState.Multiply1,
                            typeCards.boostSkill.BoostSkillState.Multiply2
                        )));
                        // newIncreaseImprov clamps the level, so ActualState never rises above
                        // Levels.
                        typeCards.boostSkill.SavedData.ActualState = newIncreaseImprov(
                            typeCards.boostSkill.SavedData.ActualState,
                            typeCards.boostSkill.BoostSkillState.Levels
                        );
                        typeCards.boostSkill.SaveData(typeCards.boostSkill.NameCard);
                        Check_Update_CardImprove(typeCards.boostSkill.SavedData.ActualState, typeCards.boostSkill.BoostSkillState.Levels);
                        WhenMakingPurchase.Invoke();
                    }
                break;

                // Same steps as the BoostSkill branch, reading the booster's BoosterState instead.
                case ListCardTypes.Booster:
                    if(CheckPrice(completePrice, MultiplyPriceImprov(
                            typeCards.booster.SavedData.ActualState,
                            typeCards.booster.BoosterState.Multiply1,
                            typeCards.booster.BoosterState.Multiply2
                    ))) {
                        economyCtrl.MakePurchase(true, Cost_Buy(completePrice, MultiplyPriceImprov(
                            typeCards.booster.SavedData.ActualState,
                            typeCards.booster.BoosterState.Multiply1,
                            typeCards.booster.BoosterState.Multiply2
                        )));
                        typeCards.booster.SavedData.ActualState = newIncreaseImprov(
                            typeCards.booster.SavedData.ActualState,
                            typeCards.booster.BoosterState.Levels
                        );
                        typeCards.booster.SaveData(typeCards.booster.NameCard);
                        Check_Update_CardImprove(typeCards.booster.SavedData.ActualState, typeCards.booster.BoosterState.Levels);
                        WhenMakingPurchase.Invoke();   
                    }
                break;
            }
        }

        /// <summary>
        /// Reloads completePrice from the selected improvable card's profile and redraws the
        /// upgrade cost. When the saved level has reached Levels, it calls ChangeStatus(false) on
        /// the detail panel's disable bar. Quantity kinds fall through with no change.
        /// </summary>
        public void UpdatePricesImprovements() {
            switch (TypeCardView) {
                case ListCardTypes.BoostSkill:
                    completePrice = typeCards.boostSkill.Price;
                    Update_Cost_Improve();
                    if(typeCards.boostSkill.SavedData.ActualState == 
                        typeCards.boostSkill.BoostSkillState.Levels
                    ) {
                        CardsDetail.ImproveCardsUI.disableBar.ChangeStatus(false);
                    }
                break;

                case ListCardTypes.Booster:
                    completePrice = typeCards.booster.Price;
                    Update_Cost_Improve();
                    if(typeCards.booster.SavedData.ActualState ==
                        typeCards.booster.BoosterState.Levels
                    ) {
                        CardsDetail.ImproveCardsUI.disableBar.ChangeStatus(false);
                    }
                break;
            }
        }
        #endregion METODOS PARA CANTIDAD, STATUS Y EXPERIENCIA


        #region METODOS PARA LISTAR EL INCREMENTO DE MEJORAS Y SUS RESPECTIVOS PRECIOS
        /// <summary>
        /// Adds one level while below Max; at or above Max the value comes back unchanged, e.g. (4,
        /// 5) gives 5 and (5, 5) also gives 5.
        /// </summary>
        private int newIncreaseImprov(int current, int Max) {
            if(current < Max) current++;
            return current;
        }

        /// <summary>
        /// Cost multiplier for a level: 2 at Multiply1, 3 at Multiply2, otherwise 1. Multiply1 is
        /// tested first, so if both thresholds are equal the result is 2.
        /// </summary>
        private int MultiplyPriceImprov(int current, int Multiply1, int Multiply2) {
            if(current == Multiply1)
                return 2;
            if(current == Multiply2)
                return 3;

            return 1;
        }
        #endregion METODOS PARA LISTAR EL INCREMENTO DE MEJORAS Y SUS RESPECTIVOS PRECIOS


        #region METODOS PARA COMPRAR Y EL PRECIO DE LAS TARJETAS POR LA CANTIDAD
        /// <summary>
        /// True only when BasePrice times CardsCounter is strictly below the credits and the count
        /// is not zero. Example: price 50, count 3 and credits 150 gives false, because 150 is not
        /// below 150; credits 151 gives true. The credits come from GetPlayersCredits, which reads
        /// the save file on each call.
        /// </summary>
        private bool CheckPrice(int BasePrice, int CardsCounter) {
            bool ConfirmPurchase = false;

            if((BasePrice * CardsCounter) < economyCtrl.GetPlayersCredits()) {
                if(CardsCounter != 0) ConfirmPurchase = true;
                else ConfirmPurchase = false;
            }
            else 
                ConfirmPurchase = false;

            return ConfirmPurchase;
        }

        /// <summary>
        /// Total charge as a plain int product, with no overflow check.
        /// </summary>
        private int Cost_Buy(int BasePrice, int CardsCounter) {
            return (BasePrice * CardsCounter);
        }

        /// <summary>
        /// Redraws the quantity panel. When the total is affordable, both texts use AcceptableColor
        /// and the buy button is enabled. Otherwise the texts turn OverflowedColor only for a
        /// non-zero count, so a zero count keeps whatever colour they had, and the button is
        /// disabled. The button is touched only while its GameObject is active.
        /// </summary>
        public void Update_Cost() {
            if(CheckPrice(completePrice, cardCounter.GetCardCounter())) {
                buyCards.PlayerCredits_Text.color = buyCards.AcceptableColor;
                buyCards.PlayerCredits_Text.text = economyCtrl.GetPlayersCredits().ToString();

                buyCards.CostBuy_Text.color = buyCards.AcceptableColor;
                buyCards.CostBuy_Text.text = Cost_Buy(completePrice, cardCounter.GetCardCounter()).ToString();

                if(buyCards.buttonBar.gameObject.activeSelf == true)
                    buyCards.buttonBar.ChangeStatus(true);
            }
            else {
                if(cardCounter.GetCardCounter() != 0)
                    buyCards.PlayerCredits_Text.color = buyCards.OverflowedColor;
                buyCards.PlayerCredits_Text.text = economyCtrl.GetPlayersCredits().ToString();

                if(cardCounter.GetCardCounter() != 0)
                    buyCards.CostBuy_Text.color = buyCards.OverflowedColor;
                buyCards.CostBuy_Text.text = Cost_Buy(completePrice, cardCounter.GetCardCounter()).ToString();
                
                if(buyCards.buttonBar.gameObject.activeSelf == true)
                    buyCards.buttonBar.ChangeStatus(false);
            }
        }

        /// <summary>
        /// Redraws the upgrade panel for a count of 1, so the price shown is completePrice itself.
        /// Unlike Update_Cost, it applies the unaffordable colours unconditionally.
        /// </summary>
        public void Update_Cost_Improve() {
            if(CheckPrice(completePrice, 1)) {
                buyImprove.PlayerCredits_Text.color = buyImprove.AcceptableColor;
                buyImprove.PlayerCredits_Text.text = economyCtrl.GetPlayersCredits().ToString();

                buyImprove.CostBuy_Text.color = buyImprove.AcceptableColor;
                buyImprove.CostBuy_Text.text = Cost_Buy(completePrice, 1).ToString();

                if(buyImprove.buttonBar.gameObject.activeSelf == true)
                    buyImprove.buttonBar.ChangeStatus(true);
            }
            else {
                buyImprove.PlayerCredits_Text.color = buyImprove.OverflowedColor;
                buyImprove.PlayerCredits_Text.text = economyCtrl.GetPlayersCredits().ToString();

                buyImprove.CostBuy_Text.color = buyImprove.OverflowedColor;
                buyImprove.CostBuy_Text.text = Cost_Buy(completePrice, 1).ToString();
                
                if(buyImprove.buttonBar.gameObject.activeSelf == true)
                    buyImprove.buttonBar.ChangeStatus(false);
            }
        }
        #endregion METODOS PARA COMPRAR Y EL PRECIO DE LAS TARJETAS POR LA CANTIDAD

        #region METODOS PARA SABER QUE ES LO QUE SE COMPRARA
        /// <summary>
        /// Selects a weapon card: stores its profile in typeCards, sets the kind and takes its unit
        /// price. One of these setters must run before any buy or cost method, or those methods
        /// work with the earlier selection.
        /// </summary>
        public void Set_card_Weapon(CardProfileWeaponType card) {
            typeCards.weapon = card;
            TypeCardView = ListCardTypes.Weapon;
            completePrice = card.Price;
        }

        /// <summary>
        /// Same selection step for an expansion card.
        /// </summary>
        public void Set_card_Expansion(CardProfileDetonatorType card) {
            typeCards.expansion = card;
            TypeCardView = ListCardTypes.Expansion;
            completePrice = card.Price;
        }

        /// <summary>
        /// Same selection step for a ticket card.
        /// </summary>
        public void Set_card_Ticket(CardProfileTicketType card) {
            typeCards.ticket = card;
            TypeCardView = ListCardTypes.Ticket;
            completePrice = card.Price;
        }

        /// <summary>
        /// Same selection step for a boost-skill card, used by Buy_ImproveCard and
        /// UpdatePricesImprovements.
        /// </summary>
        public void Set_card_BoostSkill(CardProfileBoostSkillType card) {
            typeCards.boostSkill = card;
            TypeCardView = ListCardTypes.BoostSkill;
            completePrice = card.Price;
        }

        /// <summary>
        /// Same selection step for a booster card.
        /// </summary>
        public void Set_card_Booster(CardProfileBoosterType card) {
            typeCards.booster = card;
            TypeCardView = ListCardTypes.Booster;
            completePrice = card.Price;
        }
        #endregion METODOS PARA SABER QUE ES LO QUE SE COMPRARA
    }

    #region ESTRUCTURAS
    /// <summary>
    /// Inspector bundle for the quantity panel: the two texts Update_Cost writes, the colours for
    /// affordable and unaffordable totals, and the buy button it toggles.
    /// </summary>
    [System.Serializable]
    public class BuyCards_UI {
        [Header("UI")]
        public Text PlayerCredits_Text;
        public Text CostBuy_Text;
        public Color AcceptableColor;
        public Color OverflowedColor;
        public DisabledBarButton buttonBar;
    }

    /// <summary>
    /// Same layout for the upgrade panel, written by Update_Cost_Improve.
    /// </summary>
    [System.Serializable]
    public class BuyImprove_UI {
        [Header("UI")]
        public Text PlayerCredits_Text;
        public Text CostBuy_Text;
        public Color AcceptableColor;
        public Color OverflowedColor;
        public DisabledBarButton buttonBar;
    }
    #endregion ESTRUCTURAS
}
