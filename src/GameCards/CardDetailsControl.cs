/*
 * Fills and shows the detail menu for a selected card. Each GetCardData method takes one profile
 * type. If the card is active (the booster method checks nothing), it closes the card groups,
 * copies title, localized description, image and either count or upgrade state into a format
 * object, writes that into the UI, opens the menu and passes the profile to a purchase controller.
 * Count-type cards use the counter sub-menu and producerPurchase_Cant; boost-skill and booster
 * cards use the improve sub-menu and producerPurchase_Improve. Inactive cards only fire
 * OnCardBlocked. The three sub-menu objects are mutually exclusive, and the one last shown is
 * remembered so it can be closed later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameSettings;


namespace GameCards{
    
    public class CardDetailsControl : MonoBehaviour
    {
        [Header("Data & Objects")]
        public GameSettingsCtrl gameSettings;
        public CardGroupManager CardGrpup;
        public ProducerPurchaseCtrl producerPurchase_Cant;
        public ProducerPurchaseCtrl producerPurchase_Improve;
        /// <summary>
        /// Holds the sub-menu last chosen by setMenuObject; it stays null until a menu has been
        /// set, which Remove_CurrentCardMenu checks for.
        /// </summary>
        GameObject CurrentMenu_CardView;

        public GameObject Menu;

        [Space]
        public GameObject CardCounter_Btn;
        public GameObject ImproveBooster_Btn;

        [Header("Card Counter")]
        public GameObject CantCards_Obj;
        public TelneTec.ControlPanelEvents youHave_Anim;
        public MenuFormatCardCounter_UI CardCounterUI;
        /// <summary>
        /// Looks the component up on every call, so the current sub-menu object must carry a
        /// ControlPanelEvents component.
        /// </summary>
        TelneTec.ControlPanelEvents anim_CurrentCardMenu() {
            return CurrentMenu_CardView.GetComponent<TelneTec.ControlPanelEvents>();
        }
        MenuFormatCardCounter CurrentFormtat;

        [Header("Improve Booster")]
        public GameObject ImproveBooster_Obj;
        public TelneTec.ControlPanelEvents ImproveBooster_Anim;
        public MenuFormatImproveCards_UI ImproveCardsUI;
        

        [Header("Card Info")]
        public GameObject cardInfo_Obj;
        public TelneTec.ControlPanelEvents CardInfo_Anim;


        [Header("Card Info")]
        public UnityEngine.Events.UnityEvent OnCardBlocked;



        // FUNCTION------------------
        public void SetMenu_CardView_CantCards(){
            SetMenu_CardView(typeMenuInCardView.CantCards);
        }

        public void SetMenu_CardView_CardsInfo(){
            SetMenu_CardView(typeMenuInCardView.CardInfo);
        }

        public void SetMenu_CardView_ImproveCards(){
            SetMenu_CardView(typeMenuInCardView.ImproveCards);
        }

        /// <summary>
        /// Closes the current sub-menu through its panel events only when it is active; before any
        /// menu has been set, the call does nothing.
        /// </summary>
        public void Remove_CurrentCardMenu(){

            if(CurrentMenu_CardView != null){

                if(CurrentMenu_CardView.activeSelf){
                    anim_CurrentCardMenu().ClosePanel();
                }
            }
        }



        
        /// <summary>
        /// Count menus pass 0/0 as upgrade state. It is never used, because the disable bar is
        /// updated only when the improve sub-menu is the one shown.
        /// </summary>
        public void Show_Menu_Count(typeMenuInCardView type){

            StartCoroutine(_Show_Menu(type, 0 ,0));
        }

        public void Show_Menu_Improve(typeMenuInCardView type, int current, int max){
            StartCoroutine(_Show_Menu(type, current, max));
        }

        IEnumerator _Show_Menu(typeMenuInCardView type, int current, int max){
            Menu.SetActive(true);

            // Menu is activated first, and the sub-menu is chosen 0.3 seconds later, scaled by
            // Time.timeScale.
            yield return new WaitForSeconds(0.3f);

            // For CardInfo neither branch runs, so both buttons keep whatever state the previous
            // call left.
            if(type == typeMenuInCardView.CantCards){
                CardCounter_Btn.SetActive(true);
                ImproveBooster_Btn.SetActive(false);
            }
            else if (type == typeMenuInCardView.ImproveCards){
                CardCounter_Btn.SetActive(false);
                ImproveBooster_Btn.SetActive(true);
            }
            
            SetMenu_CardView(type);
            // Checked after SetMenu_CardView, so it is true only when the improve sub-menu was
            // just selected.
            if(ImproveBooster_Obj.activeSelf){
                ImproveCardsUI.disableBar.ChangeStatus(Get_disableBar(current,max));
            }
        }

        public void SetMenu_CardView(typeMenuInCardView type)
        {
            switch (type)
            {
                // Unlisted values return without changing any sub-menu or CurrentMenu_CardView.
                default: return;
                case typeMenuInCardView.CantCards:
                {
                    setMenuObject(CantCards_Obj);
                    break;
                }
                case typeMenuInCardView.CardInfo:
                {
                    setMenuObject(cardInfo_Obj);
                    break;
                }
                case typeMenuInCardView.ImproveCards:
                {
                    setMenuObject(ImproveBooster_Obj);
                    break;
                }
            }
        }

        /// <summary>
        /// Activates the given object and deactivates the other two, so at most one sub-menu is
        /// visible at a time.
        /// </summary>
        GameObject setMenuObject(GameObject menu){
            
            if(menu == cardInfo_Obj){
                cardInfo_Obj.SetActive(true);
            }
            if(menu != cardInfo_Obj){
                cardInfo_Obj.SetActive(false);
            }

            if(menu == CantCards_Obj){
                CantCards_Obj.SetActive(true);
            }
            if(menu != CantCards_Obj){
                CantCards_Obj.SetActive(false);
            }

            if(menu == ImproveBooster_Obj){
                ImproveBooster_Obj.SetActive(true);
            }
            if(menu != ImproveBooster_Obj){
                ImproveBooster_Obj.SetActive(false);
            }
            
            CurrentMenu_CardView = menu;
            return menu;
        }


        void CardBlocked(){
            OnCardBlocked.Invoke();
        }



        /// <summary>
        /// Weapon, expansion and ticket cards follow the same steps and differ only in the purchase
        /// setter they call.
        /// </summary>
        public void GetCardData_Weapon(CardProfileWeaponType card){

            // Only active cards open details; the title, text and count come from the profile's
            // saved data at this moment.
            if(card.SavedData.Active){

                CardGrpup.RemoveGroups();

                MenuFormatCardCounter format = new MenuFormatCardCounter();
                format.CardTitle = card.NameCard;
                format.CardDescription = card.CardDescription1.GetText(gameSettings.languageObject.Current);
                format.CardImage = card.VisualElements.CardImage;
                format.CardCant = card.SavedData.Cant;
                UnityEngine.Debug.Log(card.NameCard);

                // UI is filled before the menu coroutine starts, so the values are in place when
                // the sub-menu appears 0.3 seconds later.
                SetCardData_CardCounter(format);

                Show_Menu_Count(typeMenuInCardView.CantCards);
            
                producerPurchase_Cant.Set_card_Weapon(card);
            }
            else{
                CardBlocked();
            }
        }
        public void GetCardData_expansion(CardProfileDetonatorType card){
            
            if(card.SavedData.Active){

                CardGrpup.RemoveGroups();

                MenuFormatCardCounter format = new MenuFormatCardCounter();
                format.CardTitle = card.NameCard;
                format.CardDescription = card.CardDescription1.GetText(gameSettings.languageObject.Current);
                format.CardImage = card.VisualElements.CardImage;
                format.CardCant = card.SavedData.Cant;
                UnityEngine.Debug.Log(card.NameCard);

                SetCardData_CardCounter(format);

                Show_Menu_Count(typeMenuInCardView.CantCards);

                producerPurchase_Cant.Set_card_Expansion(card);
            }
            else{
                CardBlocked();
            }
        }
        public void GetCardData_ticket(CardProfileTicketType card){

            if(card.SavedData.Active){

                CardGrpup.RemoveGroups();

                MenuFormatCardCounter format = new MenuFormatCardCounter();
                format.CardTitle = card.NameCard;
                format.CardDescription = card.CardDescription1.GetText(gameSettings.languageObject.Current);
                format.CardImage = card.VisualElements.CardImage;
                format.CardCant = card.SavedData.Cant;
                UnityEngine.Debug.Log(card.NameCard);

                SetCardData_CardCounter(format);

                Show_Menu_Count(typeMenuInCardView.CantCards);

                producerPurchase_Cant.Set_card_Ticket(card);
            }
            else{
                CardBlocked();
            }
        }
        public void GetCardData_boostSkill(CardProfileBoostSkillType card){
            
            if(card.SavedData.Active){

                CardGrpup.RemoveGroups();

                MenuFormatImproveCards format = new MenuFormatImproveCards();
                format.CardTitle = card.NameCard;
                format.CardDescription = card.CardDescription1.GetText(gameSettings.languageObject.Current);
                format.CardImage = card.VisualElements.CardImage;
                // Upgrade level comes from saved ActualState, and the ceiling from the profile's
                // Levels count; for example, 2 and 5 show as 2/5, and Get_disableBar returns true.
                format.MaxState = card.BoostSkillState.Levels;
                format.CurrentState = card.SavedData.ActualState;
                UnityEngine.Debug.Log(card.NameCard);

                SetCardData_ImproveCard(format);

                Show_Menu_Improve(typeMenuInCardView.ImproveCards, format.CurrentState, format.MaxState);

                producerPurchase_Improve.Set_card_BoostSkill(card);
            }
            else{
                CardBlocked();
            }
        }
        /// <summary>
        /// Unlike the other four methods, this one has no Active check, so boosters always open the
        /// improve menu.
        /// </summary>
        public void GetCardData_booster(CardProfileBoosterType card){

            CardGrpup.RemoveGroups();

            MenuFormatImproveCards format = new MenuFormatImproveCards();
            format.CardTitle = card.NameCard;
            format.CardDescription = card.CardDescription1.GetText(gameSettings.languageObject.Current);
            format.CardImage = card.VisualElements.CardImage;
            format.MaxState = card.BoosterState.Levels;
            format.CurrentState = card.SavedData.ActualState;
            UnityEngine.Debug.Log(card.NameCard);

            SetCardData_ImproveCard(format);

            Show_Menu_Improve(typeMenuInCardView.ImproveCards, format.CurrentState, format.MaxState);

            producerPurchase_Improve.Set_card_Booster(card);
        }


        
        void SetCardData_CardCounter(MenuFormatCardCounter format){
            CardCounterUI.cardTitle.text = format.CardTitle;
            CardCounterUI.cardImage.sprite = format.CardImage;
            Get_CardCounter(format.CardCant);

            // Info text goes into CardCounterUI's info fields for both counter and improve cards.
            SetCardData_InfoCard ( format.CardTitle, format.CardDescription);
        }

        void Get_CardCounter(int cant){
            CardCounterUI.cardCount.text = cant.ToString();
        }

        /// <summary>
        /// Lets other code refresh only the shown count without rebuilding the menu.
        /// </summary>
        public void Update_CardCounter(int Cant){
            Get_CardCounter(Cant);
        }

        void SetCardData_ImproveCard(MenuFormatImproveCards format){
            ImproveCardsUI.cardTitle.text = format.CardTitle;
            ImproveCardsUI.cardImage.sprite = format.CardImage;
            Get_ImproveCard(format.CurrentState, format.MaxState);

            SetCardData_InfoCard ( format.CardTitle, format.CardDescription);
        }

        void Get_ImproveCard(int Current, int Max){
            ImproveCardsUI.CurrentState.text = Current.ToString() + "/" + Max.ToString();
            // Max is set before value because Slider clamps value to its current range. With an
            // old max of 3, setting 4/5 in the other order would leave the value at 3.
            ImproveCardsUI.cardProgress.maxValue = Max;
            ImproveCardsUI.cardProgress.value = Current;
        }

        /// <summary>
        /// Returns true whenever current differs from max, and false only when they are equal, for
        /// example 5 of 5.
        /// </summary>
        bool Get_disableBar(int current, int max){
            bool active = false;

            if(current == max){
                active = false;
            }else{
                active = true;
            }
            return active;
        }

        public void Update_ImproveCard(int Current, int Max){
            Get_ImproveCard(Current, Max);
        }

        public void Update_ImproveCard_DAta(){
        }

        void SetCardData_InfoCard(string Title, string Description){
            CardCounterUI.cardTitleInfo.text = Title;
            CardCounterUI.cardDescription.text = Description;
        }
    }

    /// <summary>
    /// Plain data carried from a count-type card profile to the counter sub-menu.
    /// </summary>
    [System.Serializable]
    public class MenuFormatCardCounter{
        public string CardTitle;
        public Sprite CardImage;

        public string CardDescription;

        public int CardCant;
    }

    /// <summary>
    /// UI references for the counter sub-menu; the last two fields also receive the info text for
    /// improve cards.
    /// </summary>
    [System.Serializable]
    public class MenuFormatCardCounter_UI{
        // Title Card
        public UnityEngine.UI.Text cardTitle;
        public UnityEngine.UI.Image cardImage;
        public UnityEngine.UI.Text cardCount;

        // Card Content
        public UnityEngine.UI.Text cardTitleInfo;
        public UnityEngine.UI.Text cardDescription;

    }

    /// <summary>
    /// Plain data for the improve sub-menu: the current upgrade state out of MaxState.
    /// </summary>
    [System.Serializable]
    public class MenuFormatImproveCards{
        public string CardTitle;
        public Sprite CardImage;

        public string CardDescription;

        public int CurrentState;
        public int MaxState;
    }

    [System.Serializable]
    public class MenuFormatImproveCards_UI{
        // Title Card
        public UnityEngine.UI.Text cardTitle;
        public UnityEngine.UI.Image cardImage;
        public UnityEngine.UI.Slider cardProgress;
        public UnityEngine.UI.Text CurrentState;

        public Flex.DisabledBarButton disableBar;

        // Card Content
        public UnityEngine.UI.Text cardTitleInfo;
        public UnityEngine.UI.Text cardDescription;

    }
}
