/*
 * Covers credits, the wallet and the card store. Small factories make economy, wallet, price,
 * store and card assets with their save paths, and UI helpers build hidden menus, purchase bars
 * and card slots that tests activate or click. The tests follow a purchase along its path: the
 * credit stores charge or refuse, the store creates and updates card files, the store screen lays
 * out groups and opens a card's details, and the purchase controllers read the shown card from the
 * details screen to charge the economy and update that card's file. A second Store() over the same
 * folder stands for the next start, and LoadAllCardsData must run before any saved data is read.
 */
using System;
using System.IO;
using GameCards;
using GameCards.CardStore;
using GameCards.Economy;
using GameEconomy;
using GameSettings;
using TelneTec;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>Credits, wallet and the card store (jobs C1–C5).</summary>
    public class StoreTests : TestWorld
    {
        // A component wired on an inactive object and then shown, as a scene holds it before its first OnEnable.
        static T Wired<T>(Action<T> wire, GameObject parent = null) where T : Component
        {
            // The object stays inactive while wire runs and is activated last, so the component's
            // first OnEnable already sees its fields.
            var go = new GameObject(typeof(T).Name);
            go.SetActive(false);
            if (parent != null) go.transform.SetParent(parent.transform, false);
            var c = go.AddComponent<T>();
            wire(c);
            go.SetActive(true);
            return c;
        }

        static PlayersEconomy Economy(int initial)
        {
            // The initial credit amount and save path are set on the asset before any call that
            // reads or writes the file.
            var e = Asset<PlayersEconomy>();
            Set(e, "initialGlobalCreditsPlayer", initial);
            Set(e, "DataPath", "/Economy");
            Set(e, "DataFile", "/Credits.AM");
            return e;
        }

        static T Price<T>(string field, int price) where T : ScriptableObject
        {
            // Makes a price asset with one named price field set, for whichever price type a
            // caller needs.
            var p = Asset<T>();
            Set(p, field, price);
            return p;
        }

        [Fact]
        public void C1_CreditsAreEarnedSpentSavedLoadedAndShown()
        {
            var economy = Economy(500);
            // SetInitialPlayerCredits writes the starting 500 to the credits file.
            economy.SetInitialPlayerCredits();
            Assert.Equal("{\"Credtis\":500}", ReadFile("/Economy/Credits.AM"));

            // Trace: 500 + 150 = 650; the 20 charge gives 630; the call with false leaves the
            // balance as it is; 1000 is refused; the 100 price gives 530 and the 900 price is
            // refused, giving the saved 530.
            economy.AddNewCredits(150);
            economy.MakePurchase(true, 20);
            economy.MakePurchase(false, 10);
            economy.MakePurchase(true, 1000);
            economy.MakePurchaseActionWithCredits(true, Price<PriceStructure>("mainPrice", 100));
            economy.MakePurchaseActionWithCredits(true, Price<PriceStructure>("mainPrice", 900));
            Assert.Equal("{\"Credtis\":530}", ReadFile("/Economy/Credits.AM"));

            var next = Economy(500);
            next.LoadPlayersCredits();
            Assert.Equal(530, next.PlayerGlobalCredits);

            // The box is bound to the reloaded asset and shows 530 as soon as it is enabled.
            var box = Wired<CoinBoxCtrl>(b => { b.economyData = next; b.CoinsCantText = b.gameObject.AddComponent<Text>(); });
            Assert.Equal("530", box.CoinsCantText.text);
            economy.AddNewCredits(70);
            // After the other asset saves 530 + 70 = 600, the refreshed box shows 600 although its
            // own asset was loaded earlier, so the refresh must read the saved total.
            box._GetCurrentAmountCoins();
            Assert.Equal("600", box.CoinsCantText.text);
        }

        static Wallet NewWallet(int initial)
        {
            // The wallet is a binary store; only InitialCredits and the file location are set
            // before it is opened.
            var w = Asset<Wallet>();
            w.InitialCredits = initial;
            Set(w, "DataFile.path", "/Wallet");
            Set(w, "DataFile.fileName", "/Coins");
            return w;
        }

        static CreditCounter Counter()
        {
            var c = Make<CreditCounter>();
            c.text = c.gameObject.AddComponent<Text>();
            return c;
        }

        [Fact]
        public void C2_WalletOpensItsBinaryFileAndChargesPurchases()
        {
            CreditCounter shown = Counter(), hidden = Counter();
            // The hidden counter stands for a counter not on screen; the manager must leave its
            // text empty.
            hidden.gameObject.SetActive(false);
            var manager = Wired<WalletManager>(m => { m.wallet = NewWallet(300); m.creditCounters = new[] { shown, hidden }; });
            Host.Step(0.02f);
            Assert.Equal("300", shown.text.text);
            Assert.Equal("", hidden.text.text);

            int paid = 0;
            var accepted = new UnityEvent();
            accepted.AddListener(() => paid++);
            var price = Price<PriceFormat>("basePrice", 100);
            Set(price, "priceIncrease", 25);
            // Trace: 300 + 50 = 350; the indexed price fits 100 + 25 × 2 = 150 (200 left), the
            // plain price 100 (100 left), the fixed 40 (60 left); then 100 and 61 both exceed 60
            // and are refused.
            manager.AddCredits(50);
            Assert.True(manager.MakePurchase(price, 2, accepted));
            Assert.True(manager.MakePurchase(price, accepted));
            Assert.True(manager.MakePurchase(40, accepted));
            Assert.False(manager.MakePurchase(price, accepted));
            Assert.False(manager.MakePurchase(61, accepted));
            // The accepted event fires once per successful purchase only, so three of the five
            // calls count.
            Assert.Equal(3, paid);
            Assert.Equal("60", shown.text.text);
            // The wallet saves the balance in the same byte form BitConverter gives for 60.
            Assert.Equal(BitConverter.GetBytes(60), File.ReadAllBytes(DataPath + "/Wallet/Coins.AM"));

            var again = NewWallet(300);
            // A new wallet over the same file reads 60 back instead of its 300 default.
            again.OpenFile();
            Assert.Equal(60, again.Credits);
        }

        // The store asset with its six card profiles, as the project's assets hold them.
        static CardStoreDataContainer Store()
        {
            // Card files are created under /Cards, one JSON file per card name.
            var s = Asset<CardStoreDataContainer>();
            Set(s, "dataPathCards", "/Cards");
            s.CardActive = new ActiveCardsInStore { BlastAttack = "BlastAttack", Cheating = "Cheating", KeepPlaying = "KeepPlaying", SpeedUp = "SpeedUp", ScoreBoost = "ScoreBoost", x2Coins = "x2Coins" };
            s.BlastAttack = Card<CardProfileWeaponType>(s, "BlastAttack", 100, ("initialAmount", 2), ("enabledByDefault", true));
            s.Cheating = Card<CardProfileDetonatorType>(s, "Cheating", 150, ("initialAmount", 1));
            s.KeepPlaying = Card<CardProfileTicketType>(s, "KeepPlaying", 80, ("initialAmount", 3), ("enabledByDefault", true));
            s.SpeedUp = Card<CardProfileBoostSkillType>(s, "SpeedUp", 200, ("baseIncrease", 50));
            // SpeedUp starts at level 1 of 4, and each active level lasts 5 seconds times a
            // multiplier.
            s.SpeedUp.BoostSkillState = new ProgressCardBoostSkill { Levels = 4, InitialStatusLevel = 1, DurationActivityTimeByState = 5, Multiply1 = 2, Multiply2 = 3 };
            s.ScoreBoost = Card<CardProfileBoosterType>(s, "ScoreBoost", 120, ("baseIncrease", 30));
            // ScoreBoost has three levels, with 4 seconds of activity per level times its
            // multiplier.
            s.ScoreBoost.BoosterState = new ProgressCardBooster { Levels = 3, DurationActivityTimeByState = 4, Multiply1 = 2, Multiply2 = 3 };
            s.x2Coins = Card<CardProfileBoosterType>(s, "x2Coins", 90);
            return s;
        }

        /// <summary>
        /// Each card gets its name, file name, store, base price and description, plus optional
        /// named fields; the description is the card name with a language-specific word added.
        /// </summary>
        static T Card<T>(CardStoreDataContainer store, string name, int price, params (string, object)[] fields) where T : ScriptableObject
        {
            var c = Asset<T>();
            Set(c, "nameCard", name);
            Set(c, "dataFile", "/" + name + ".json");
            Set(c, "CardStore", store);
            Set(c, "BasePrice", Price<PriceStructure>("mainPrice", price));
            var text = Asset<ListTranslations>();
            text.EnglishText = name + " card";
            text.SpanishText = "Tarjeta " + name;
            Set(c, "CardDescription1", text);
            foreach (var (f, v) in fields) Set(c, f, v);
            return c;
        }

        [Fact]
        public void C3_CardFilesAreCreatedUnlockedSavedAndLoaded()
        {
            var store = Store();
            // Loading with no files present creates each card file from its defaults: amounts and
            // enabled flags for counted cards, a level for boost cards.
            store.LoadAllCardsData();
            Assert.Equal("{\"CardData\":{\"Cant\":2,\"Active\":true}}", ReadFile("/Cards/BlastAttack.json"));
            Assert.Equal("{\"CardData\":{\"Cant\":1,\"Active\":false}}", ReadFile("/Cards/Cheating.json"));
            Assert.Equal("{\"CardData\":{\"Cant\":3,\"Active\":true}}", ReadFile("/Cards/KeepPlaying.json"));
            Assert.Equal("{\"CardData\":{\"ActualState\":1,\"Active\":false}}", ReadFile("/Cards/SpeedUp.json"));
            Assert.Equal("{\"CardData\":{\"ActualState\":0}}", ReadFile("/Cards/ScoreBoost.json"));
            Assert.True(File.Exists(DataPath + "/Cards/x2Coins.json"));

            // Unlocking by name sets the card active and saves its file.
            store.UnlockCard("Cheating");
            store.UnlockCard("SpeedUp");
            store.KeepPlaying.SavedData.Cant = 7;
            store.SaveCardData("KeepPlaying");
            store.ScoreBoost.SavedData.ActualState = 2;
            store.SaveCardData("ScoreBoost");
            // An unknown card name saves nothing and logs a message instead of throwing.
            store.SaveCardData("Nothing");
            Assert.Contains(Debug.Messages, m => m.message.Contains("no coincide"));

            var next = Store();
            next.LoadAllCardsData();
            // A reloaded unlocked card is active and no longer reported as blocked.
            Assert.True(next.Cheating.SavedData.Active && !next.Cheating.IsCardBlocked());
            Assert.True(next.SpeedUp.SavedData.Active);
            Assert.Equal(7, next.KeepPlaying.SavedData.Cant);
            Assert.Equal(2, next.BlastAttack.SavedData.Cant);
            // ScoreBoost at level 2 costs 120 + 30 × 2 = 180 and lasts 4 × 3 = 12 seconds, using
            // the second multiplier.
            Assert.Equal(120 + 30 * 2, next.ScoreBoost.Price);
            Assert.Equal(12f, next.ScoreBoost.ActiveCardDuration());
            // SpeedUp at its starting level 1 costs 200 + 50 = 250 and lasts 5 × 2 = 10 seconds.
            Assert.Equal(200 + 50, next.SpeedUp.Price);
            Assert.Equal(10f, next.SpeedUp.ActiveCardDuration());
            // The ticket card has no increase, so its price stays at the base 80.
            Assert.Equal(80, next.KeepPlaying.Price);
        }

        static GameObject Hidden(string name, GameObject parent = null)
        {
            var go = new GameObject(name);
            go.SetActive(false);
            if (parent != null) go.transform.SetParent(parent.transform, false);
            return go;
        }

        /// <summary>
        /// A purchase bar whose disabled overlay starts hidden and has an animator for its show and
        /// hide animation.
        /// </summary>
        static Flex.DisabledBarButton Bar()
        {
            var bar = Make<Flex.DisabledBarButton>();
            bar.disabledBarObj = Hidden("Disabled");
            bar.disabledBarAnim = bar.disabledBarObj.AddComponent<Flex.SimpleFlexAnimation>();
            bar.disabledBarAnim.Anim = bar.disabledBarObj.AddComponent<Animator>();
            bar.baseButton = Make<Button>("Buy");
            bar.baseButtonObj = bar.baseButton.gameObject;
            return bar;
        }

        static GameObject Menu(string name)
        {
            var go = Hidden(name);
            // Every card menu gets a panel-events component with a 0.1 s closing time, so closing
            // waits that long before the menu goes inactive.
            go.AddComponent<ControlPanelEvents>().ClosingTime = 0.1f;
            return go;
        }

        // The card view screen: its menus, their Texts and the two purchase controllers.
        static CardDetailsControl Details(CardGroupManager groups)
        {
            // The details screen gets its own settings and language assets so that descriptions
            // resolve to the English text.
            var d = Make<CardDetailsControl>();
            d.gameSettings = Asset<GameSettingsCtrl>();
            d.gameSettings.languageObject = Asset<Language.LanguageObject>();
            d.CardGrpup = groups;
            d.producerPurchase_Cant = Make<ProducerPurchaseCtrl>();
            d.producerPurchase_Improve = Make<ProducerPurchaseCtrl>();
            d.Menu = Hidden("Menu");
            d.CardCounter_Btn = Hidden("CounterBtn");
            d.ImproveBooster_Btn = Hidden("ImproveBtn");
            d.CantCards_Obj = Menu("CantCards");
            d.ImproveBooster_Obj = Menu("Improve");
            d.cardInfo_Obj = Menu("Info");
            var ui = d.CardCounterUI;
            ui.cardTitle = Make<Text>(); ui.cardImage = Make<Image>(); ui.cardCount = Make<Text>();
            ui.cardTitleInfo = Make<Text>(); ui.cardDescription = Make<Text>();
            var improve = d.ImproveCardsUI;
            improve.cardTitle = Make<Text>(); improve.cardImage = Make<Image>(); improve.CurrentState = Make<Text>();
            improve.cardProgress = Make<Slider>(); improve.disableBar = Bar();
            return d;
        }

        /// <summary>
        /// Each group object is parented under the content and given a 200 × 300 rect, so the
        /// content width follows the group count.
        /// </summary>
        static CardGroupManager Groups(params GameObject[] groups)
        {
            var m = Make<CardGroupManager>();
            m.Content = Hidden("Content");
            m.ContentRect = m.Content.AddComponent<RectTransform>();
            m.ContentLayout = m.Content.AddComponent<HorizontalLayoutGroup>();
            m.ContentLayout.spacing = 10;
            m.WaitTime = 0.2f;
            m.cardsGroups = Array.ConvertAll(groups, g =>
            {
                g.transform.SetParent(m.Content.transform, false);
                g.AddComponent<RectTransform>().sizeDelta = new Vector2(200, 300);
                var e = g.AddComponent<ControlPanelEvents>();
                e.ClosingTime = 0.1f;
                return new CardsGroups { GroupObject = g, GroupPanelEvent = e };
            });
            return m;
        }

        static CardObjectFormat Slot(ListCardTypes type, CardProfileObjects card)
        {
            var counter = Make<Text>("Count");
            // A store slot with an image and a visible counter text for the card shown in it.
            return new CardObjectFormat { TypeCardUused = type, typeCards = card, cardImage = Make<Image>(), useCardCounter = true, cardCounter = counter.gameObject, cardCounterNum = counter };
        }

        [Fact]
        public void C4_StoreGroupsOpenShowTheCardsAndACardTapOpensItsDetails()
        {
            var store = Store();
            store.BlastAttack.VisualElements.CardImage = new Sprite();
            store.ScoreBoost.VisualElements.CardImage = new Sprite();
            var group = Hidden("Weapons");
            var panel = group.AddComponent<CardGroupPanel>();
            panel.cardStore = store;
            panel.InactiveCard = new Sprite();
            panel.Cards = new[] {
                Slot(ListCardTypes.Weapon, new CardProfileObjects { weapon = store.BlastAttack }),
                Slot(ListCardTypes.Expansion, new CardProfileObjects { expansion = store.Cheating }),
                Slot(ListCardTypes.Booster, new CardProfileObjects { booster = store.ScoreBoost }) };
            var groups = Groups(group, Hidden("Boosters"));
            // Opening the groups sizes the content and shows the groups after WaitTime.
            groups.OpenGroups();
            Host.Run(0.3f);
            // Two groups of 200 with 10 spacing between them give 200 + 10 + 200 = 410.
            Assert.Equal(410f, groups.ContentRect.sizeDelta.x);
            Assert.Same(store.BlastAttack.VisualElements.CardImage, panel.Cards[0].cardImage.sprite);
            Assert.Equal("2", panel.Cards[0].cardCounterNum.text);
            // The locked Cheating card shows the inactive sprite, and neither Cheating nor the
            // booster shows a count.
            Assert.Same(panel.InactiveCard, panel.Cards[1].cardImage.sprite);
            Assert.False(panel.Cards[1].cardCounter.activeSelf || panel.Cards[2].cardCounter.activeSelf);
            Assert.Same(store.ScoreBoost.VisualElements.CardImage, panel.Cards[2].cardImage.sprite);

            var details = Details(groups);
            int blocked = 0;
            details.OnCardBlocked.AddListener(() => blocked++);
            var tap = Make<Button>();
            // A tap on a weapon card passes that card to the details screen, which hides the open
            // group and shows the counted-card menu.
            tap.onClick.AddListener(() => details.GetCardData_Weapon(store.BlastAttack));
            tap.Click();
            Host.Run(0.5f);
            Assert.False(group.activeInHierarchy);
            Assert.True(details.Menu.activeSelf && details.CantCards_Obj.activeSelf && details.CardCounter_Btn.activeSelf);
            Assert.False(details.ImproveBooster_Btn.activeSelf || details.cardInfo_Obj.activeSelf);
            Assert.Equal("BlastAttack", details.CardCounterUI.cardTitle.text);
            Assert.Equal("2", details.CardCounterUI.cardCount.text);
            Assert.Equal("BlastAttack card", details.CardCounterUI.cardDescription.text);
            Assert.Equal(ListCardTypes.Weapon, details.producerPurchase_Cant.TypeCardView);

            // Cheating is still locked, so opening it fires OnCardBlocked instead of a menu.
            details.GetCardData_expansion(store.Cheating);
            Assert.Equal(1, blocked);

            // A booster opens the upgrade menu: level 0 of 3 on the slider, with the buy button
            // enabled.
            details.GetCardData_booster(store.ScoreBoost);
            Host.Run(0.5f);
            Assert.True(details.ImproveBooster_Obj.activeSelf && details.ImproveBooster_Btn.activeSelf);
            Assert.False(details.CantCards_Obj.activeSelf);
            Assert.Equal("0/3", details.ImproveCardsUI.CurrentState.text);
            Assert.Equal(3f, details.ImproveCardsUI.cardProgress.maxValue);
            Assert.True(details.ImproveCardsUI.disableBar.baseButton.interactable);
            Assert.Equal(ListCardTypes.Booster, details.producerPurchase_Improve.TypeCardView);

            details.SetMenu_CardView_CardsInfo();
            Assert.True(details.cardInfo_Obj.activeSelf && !details.ImproveBooster_Obj.activeSelf);
            // Removing the current menu waits for its 0.1 s close before turning it off.
            details.Remove_CurrentCardMenu();
            Host.Run(0.2f);
            Assert.False(details.cardInfo_Obj.activeSelf);
        }

        static void Buying(ProducerPurchaseCtrl p, string ui, CardTypeData type, PlayersEconomy economy, CardDetailsControl details)
        {
            // Configures one purchase controller; ui names its UI block, whose texts, colours and
            // buy bar are set by field path.
            p.type = type;
            p.economyCtrl = economy;
            p.CardsDetail = details;
            Set(p, ui + ".PlayerCredits_Text", Make<Text>());
            Set(p, ui + ".CostBuy_Text", Make<Text>());
            Set(p, ui + ".AcceptableColor", Color.green);
            Set(p, ui + ".OverflowedColor", Color.red);
            Set(p, ui + ".buttonBar", Bar());
        }

        [Fact]
        public void C5_BuyingCardsAndUpgradesChargesCreditsOrIsRefused()
        {
            var store = Store();
            store.LoadAllCardsData();
            var economy = Economy(1000);
            // The economy starts at 1000 credits for the purchases below.
            economy.SetInitialPlayerCredits();
            var details = Details(Groups());
            var buy = details.producerPurchase_Cant;
            Buying(buy, "buyCards", CardTypeData.CantCard, economy, details);
            var counter = buy.cardCounter = Make<CardCounter>();
            counter.NumberCards = Make<InputField>();
            counter.SoftNavR = Make<Button>("Plus");
            counter.SoftNavR.onClick.AddListener(counter.AddCards);
            // Each plus press adds a card and then recomputes the cost, in that order, so the
            // price always matches the new count.
            counter.SoftNavR.onClick.AddListener(buy.Update_Cost);
            buy.buyCards.buttonBar.baseButton.onClick.AddListener(buy.Buy_CantCards);
            int bought = 0;
            buy.WhenMakingPurchase.AddListener(() => bought++);

            details.GetCardData_Weapon(store.BlastAttack);
            // With 0 cards chosen the cost is zero and the buy button stays hidden.
            buy.Reset_Cost_OnEnable();
            Host.Run(0.5f);
            Assert.False(buy.buyCards.buttonBar.baseButton.gameObject.activeSelf);
            counter.SoftNavR.Click();
            // Two presses choose 2 cards at 100 each, for 200, which 1000 covers, so the credits
            // text turns green.
            counter.SoftNavR.Click();
            Host.Run(0.1f);
            Assert.Equal("2", counter.NumberCards.text);
            Assert.Equal("200", buy.buyCards.CostBuy_Text.text);
            Assert.Equal(Color.green, buy.buyCards.PlayerCredits_Text.color);
            // Buying adds the 2 cards to the saved 2, making 4, and takes the economy from 1000 to
            // 800.
            buy.buyCards.buttonBar.baseButton.Click();
            Assert.Equal(1, bought);
            Assert.Equal("{\"CardData\":{\"Cant\":4,\"Active\":true}}", ReadFile("/Cards/BlastAttack.json"));
            Assert.Equal("{\"Credtis\":800}", ReadFile("/Economy/Credits.AM"));
            Assert.Equal("4", details.CardCounterUI.cardCount.text);

            counter.NumberCards.text = "20";
            counter.UpdateAmountWithText();
            buy.Update_Cost();
            Host.Run(0.1f);
            // 20 cards cost 2000, more than 800, so the cost text turns red and the buy button
            // hides.
            Assert.Equal(Color.red, buy.buyCards.CostBuy_Text.color);
            Assert.False(buy.buyCards.buttonBar.baseButton.gameObject.activeSelf);
            // A direct call with too few credits changes neither the cards nor the credits.
            buy.Buy_CantCards();
            Assert.Equal(4, store.BlastAttack.SavedData.Cant);
            Assert.Equal(800, economy.GetPlayersCredits());
            counter.NumberCards.text = "";                 // a cleared field counts none, and typing is held to 0-99 like the buttons
            counter.UpdateAmountWithText();
            Assert.Equal(0, counter.GetCardCounter());
            counter.NumberCards.text = "150";
            counter.UpdateAmountWithText();
            Assert.Equal(99, counter.GetCardCounter());

            var improve = details.producerPurchase_Improve;
            Buying(improve, "buyImprove", CardTypeData.CardImprove, economy, details);
            details.GetCardData_booster(store.ScoreBoost);
            improve.Reset_Cost_OnEnable();
            // ScoreBoost at level 0 costs its base 120.
            Assert.Equal("120", improve.buyImprove.CostBuy_Text.text);
            improve.Buy_ImproveCard();
            Assert.Equal("{\"CardData\":{\"ActualState\":1}}", ReadFile("/Cards/ScoreBoost.json"));
            // The upgrade raises the level to 1 and takes the credits from 800 to 680.
            Assert.Equal(680, economy.GetPlayersCredits());
            Assert.Equal("1/3", details.ImproveCardsUI.CurrentState.text);
            improve.UpdatePricesImprovements();
            // The next level costs 120 + 30 × 1 = 150.
            Assert.Equal("150", improve.buyImprove.CostBuy_Text.text);
            Assert.Equal("680", improve.buyImprove.PlayerCredits_Text.text);
            // Spending 460 leaves 220, still enough for the 150 upgrade, which leaves 70 and level
            // 2.
            economy.MakePurchase(true, 460);
            improve.Buy_ImproveCard();
            Assert.Equal("{\"CardData\":{\"ActualState\":2}}", ReadFile("/Cards/ScoreBoost.json"));
            Assert.Equal(70, economy.GetPlayersCredits());

            // Disabling the counter and the controller resets the typed amount to 0.
            counter.gameObject.SetActive(false);
            buy.gameObject.SetActive(false);
            Assert.Equal("0", counter.NumberCards.text);
        }
    }
}
