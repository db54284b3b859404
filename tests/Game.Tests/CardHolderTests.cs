/*
 * Drives the card holder flow as the screens use it. Assets rebuilds the card profiles, the holder
 * and the settings, and CheckSavedFile writes their files under /Holder and /Cards. The helper
 * methods build screen components wired with the same listeners as in the scene. Each test presses
 * buttons, advances time through Host, then asserts on UI text, active states and the JSON the
 * files hold. HolderCtrl, Bar, Choice, Profile and AddPanel read the shared store, holder, local
 * and settings fields, so Assets must run before them. The last two tests cover the keep-playing
 * panels and pooled bullets with explosions.
 */
using GameCards;
using GameCards.CardHolder;
using GameCards.CardStore;
using GameSettings;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class CardHolderTests : TestWorld
    {
        /// <summary>
        /// These shared assets are set by Assets. Every wiring helper reads them, so a second call
        /// to Assets replaces them all with fresh instances reading the same files.
        /// </summary>
        CardStoreDataContainer store;
        CardHolderDataContainer holder;
        LocalPlayerCardHolder local;
        GameSettingsCtrl settings;

        // The card assets as the first screen holds them: six card profiles, the holder and its slots.
        void Assets()
        {
            store = Asset<CardStoreDataContainer>();
            store.CardActive = new ActiveCardsInStore { BlastAttack = "BlastAttack", Cheating = "Cheating", KeepPlaying = "KeepPlaying", SpeedUp = "SpeedUp", ScoreBoost = "ScoreBoost", x2Coins = "x2Coins" };
            Set(store, "dataPathCards", "/Cards");
            // Only these three profiles get an initial amount: BlastAttack 2 and KeepPlaying 1
            // enabled, Cheating 4 but not enabled. That is why the first holder file lists 2 and
            // 4, and why the tests must unlock Cheating before choosing it.
            store.BlastAttack = Profile<CardProfileWeaponType>("BlastAttack", 2, true);
            store.Cheating = Profile<CardProfileDetonatorType>("Cheating", 4, false);
            store.KeepPlaying = Profile<CardProfileTicketType>("KeepPlaying", 1, true);
            store.SpeedUp = Profile<CardProfileBoostSkillType>("SpeedUp");
            store.ScoreBoost = Profile<CardProfileBoosterType>("ScoreBoost");
            store.x2Coins = Profile<CardProfileBoosterType>("x2Coins");
            holder = Asset<CardHolderDataContainer>();
            local = Asset<LocalPlayerCardHolder>();
            // The holder and the local slot holder share one store and point at each other, so
            // card counts and slot choices read through either stay consistent.
            holder.CardStoreData = local.CardStoreData = store;
            holder.CardHolderLocal = local; local.CardHolderData = holder;
            // Card counts go to /Holder/Cards.AM and slot choices to /Holder/Slots.AM, the two
            // files the tests read back as JSON.
            Set(holder, "DataPath.path", "/Holder"); Set(holder, "DataPath.fileName", "/Cards");
            Set(local, "DataPath.path", "/Holder"); Set(local, "DataPath.fileName", "/Slots");
            settings = Asset<GameSettingsCtrl>();
            // The language object is a fresh asset, and the tests expect the English text of each
            // ListTranslations made by Tr.
            settings.languageSettings.languageObject = Asset<Language.LanguageObject>();
        }

        /// <summary>
        /// Makes a card profile tied to the shared store, so store must already be set. Its data
        /// file is /name.AM, which the tests read under /Cards, for example /Cards/Cheating.AM. The
        /// amount and enabled flag are set only when initial is positive, so SpeedUp, ScoreBoost
        /// and x2Coins keep their asset defaults.
        /// </summary>
        T Profile<T>(string name, int initial = 0, bool enabled = false) where T : ScriptableObject
        {
            var p = Asset<T>();
            Set(p, "nameCard", name); Set(p, "dataFile", "/" + name + ".AM"); Set(p, "CardStore", store);
            if (initial > 0) { Set(p, "initialAmount", initial); Set(p, "enabledByDefault", enabled); }
            return p;
        }

        /// <summary>
        /// The object starts inactive, so a test can fill in its fields before any lifecycle
        /// message runs. The component starts only when SetActive(true) is called on it.
        /// </summary>
        static GameObject Hidden(string name)
        {
            var go = new GameObject(name);
            go.SetActive(false);
            return go;
        }

        /// <summary>
        /// Adds T to a hidden object named after the type unless a name is given. For example,
        /// Off&lt;AddCards&gt;() gives an inactive object named AddCards.
        /// </summary>
        static T Off<T>(string name = null) where T : Component => Hidden(name ?? typeof(T).Name).AddComponent<T>();

        /// <summary>
        /// A translation asset holding only English text. The bar and the panel assert on these
        /// strings, such as "Slot 2", "Empty" and "Up to".
        /// </summary>
        static ListTranslations Tr(string en)
        {
            var t = Asset<ListTranslations>();
            t.EnglishText = en;
            return t;
        }

        /// <summary>
        /// One slot's UI. CantCards shows the reserve count the tests assert. In the first test
        /// NewCardButton opens the selection bar and AddCardsButton opens the add-cards panel.
        /// </summary>
        static SlotUI SlotUi() => new SlotUI { CardButton = Make<Button>(), NewCardButton = Make<Button>(), AddCardsButton = Make<Button>(), CardImage = Make<Image>(), CantCards = Make<Text>() };

        /// <summary>
        /// The controller that every screen piece calls into. It carries the store, holder, local
        /// holder and settings made by Assets, so Assets must run first.
        /// </summary>
        CardholderControlGame HolderCtrl()
        {
            var ctrl = Make<CardholderControlGame>();
            ctrl.CardStoreData = store; ctrl.CardHolderData = holder; ctrl.CardHolderLocal = local; ctrl.gameSettings = settings;
            return ctrl;
        }

        /// <summary>
        /// The bar's own object is hidden, so tests can tell whether it is open through activeSelf.
        /// The tests wait 0.6 s, twice the longest of the three times, before reading it.
        /// </summary>
        CardSelectionBar Bar(CardholderControlGame ctrl)
        {
            var bar = Make<CardSelectionBar>();
            bar.CardHolderCtrl = ctrl; bar.gameSettings = settings; bar.CardSelectionBarObj = Hidden("Bar");
            bar.DoneBtn = Make<Button>(); bar.SlotName = Make<Text>(); bar.NameCard = Make<Text>(); bar.CardTypeIcon = Make<Image>();
            bar.Slot1 = Tr("Slot 1"); bar.Slot2 = Tr("Slot 2"); bar.EmptyNameCard = Tr("Empty");
            bar.threeTimes = new ThreeTimesFormat { LowTime = 0.1f, HalfTime = 0.2f, HighTime = 0.3f };
            return bar;
        }

        // A card of the selection bar: its button, wired as the screen holds it.
        SelectableSlotContent Choice(CardholderControlGame ctrl, CardSelectionBar bar, TypeCardSelectedInSlot card)
        {
            var c = Make<SelectableSlotContent>();
            c.CardHolderCtrl = ctrl; c.CardSelectBar = bar; c.Card = card;
            c.HoopObj = new GameObject("Hoop"); c.LockedCard = new GameObject("Locked"); c.CardOccupy = new GameObject("Occupy");
            c.CurrentSelectInd = Off<CardIndicatorSelectedSlot>();
            c.CurrentSelectInd.Indicator = c.CurrentSelectInd.gameObject.AddComponent<Image>();
            // Clicks reach onPressButton, and listeners on the OnPressButton event reload the
            // controller's holder data after each choice.
            c.OnPressButton.AddListener(ctrl.LoadCardHolderData);
            c.gameObject.AddComponent<Button>().onClick.AddListener(c.onPressButton);
            // Appending keeps the earlier choices in the bar's list, so each call adds one more
            // selectable button instead of replacing them.
            bar.CardsAvailableSlots = bar.CardsAvailableSlots.Append(c.GetComponent<Button>()).ToArray();
            // Each choice refreshes its content when the bar's OnActive fires. The second test
            // reads the locked and occupied marks after that refresh.
            bar.OnActive.AddListener(c.UpdateContentData);
            return c;
        }

        // The add-cards panel (hidden until opened): counter, descriptive text and the add button's bar.
        AddCards AddPanel(CardholderControlGame ctrl)
        {
            var add = Off<AddCards>();
            add.CardHolderCtrl = ctrl; add.gameSettings = settings;
            add.DescriptiveText = Make<Text>(); add.CardImage = Make<Image>();
            add.DescriptiveText1 = Tr("Up to"); add.DescriptiveText2 = Tr("of"); add.DescriptiveText3 = Tr("cards");
            add.cardCounter = Make<CardCounter>();
            add.cardCounter.NumberCards = Make<InputField>(); add.cardCounter.NumberCards.textComponent = Make<Text>();
            add.cardCounter.SoftNavR = Make<Button>();
            // The right arrow first raises the counter and then updates the amount text, so the
            // text sees the new count. Three clicks ask for 3 cards.
            add.cardCounter.SoftNavR.onClick.AddListener(add.cardCounter.AddCards);
            add.cardCounter.SoftNavR.onClick.AddListener(add.UpdateAmountAdd);
            add.ButtonBar = Make<Flex.DisabledBarButton>();
            add.ButtonBar.baseButton = Make<Button>();
            // The bar's button calls OnPressAdd, and the OnAdd event's listener SetNewAmount then
            // stores the new amount.
            add.ButtonBar.baseButton.onClick.AddListener(add.OnPressAdd);
            add.OnAdd.AddListener(add.SetNewAmount);
            add.ButtonBar.disabledBarAnim = Make<Flex.SimpleFlexAnimation>();
            add.ButtonBar.disabledBarAnim.Anim = add.ButtonBar.disabledBarAnim.gameObject.AddComponent<Animator>();
            // The disabled bar is the animation's own object. The second test expects it shown,
            // and the add button hidden, when the asked amount exceeds the reserve.
            add.ButtonBar.disabledBarObj = add.ButtonBar.disabledBarAnim.gameObject;
            return add;
        }

        /// <summary>
        /// Fails if any logged message is an Error or an Exception. Faults inside lifecycle
        /// messages and coroutines end up in the log rather than being thrown.
        /// </summary>
        static void NoErrors() => Assert.DoesNotContain(Debug.Messages, m => m.type == LogType.Error || m.type == LogType.Exception);

        [Fact]
        public void C6_HolderFilesSlotChoiceAndReserveCardsMovedIn()
        {
            Assets();
            store.LoadAllCardsData();
            // The first CheckSavedFile writes the defaults: a reserve of 2 BlastAttack and 4
            // Cheating, slot A holding BlastAttack (1) and slot B empty (0).
            holder.CheckSavedFile();
            Assert.Equal("{\"BlastAttack\":{\"AvailableForUse\":2},\"Cheating\":{\"AvailableForUse\":4}}", ReadFile("/Holder/Cards.AM"));
            Assert.Equal("{\"SlotA\":1,\"SlotB\":0}", ReadFile("/Holder/Slots.AM"));
            // Unlocking lets Cheating be chosen. Without it the choice is refused as locked, as
            // the second test shows.
            store.UnlockCard("Cheating");

            // The card holder screen: its control, the two slots and the card selection bar.
            var ctrl = HolderCtrl();
            var config = Make<CardholderConfiguration>();
            config.CardHolderControl = ctrl; config.Slot1 = SlotUi(); config.Slot2 = SlotUi();
            var bar = Bar(ctrl);
            var cheatBtn = Choice(ctrl, bar, TypeCardSelectedInSlot.Cheating).GetComponent<Button>();
            config.Slot2.NewCardButton.onClick.AddListener(bar.SetSlot2);
            config.Slot2.NewCardButton.onClick.AddListener(bar.Active);
            bar.DoneBtn.onClick.AddListener(bar.Remove);
            bar.DoneBtn.onClick.AddListener(config.UpdateSlotsData);

            // One frame lets the new components run their start-up before config.Active reads the
            // holder data.
            Host.Step(0.02f);
            config.Active();
            // Slot 1 shows BlastAttack's reserve of 2. Slot 2 is empty, so its new-card button is
            // showing.
            Assert.Equal("2", config.Slot1.CantCards.text);
            Assert.True(config.Slot2.NewCardButton.gameObject.activeSelf);

            // The button first targets slot 2 and then opens the bar, in the order the listeners
            // were added. The 0.6 s wait outlasts the bar's longest time.
            config.Slot2.NewCardButton.Click();
            Host.Run(0.6f);
            Assert.Equal("Empty", bar.NameCard.text);
            cheatBtn.Click();
            // Choosing writes to the slot file at once: SlotB becomes 2, Cheating's value in that
            // file.
            Assert.Equal("{\"SlotA\":1,\"SlotB\":2}", ReadFile("/Holder/Slots.AM"));
            Assert.Equal("Cheating", bar.NameCard.text);
            Assert.Equal("Slot 2", bar.SlotName.text);
            bar.DoneBtn.Click();
            Host.Run(0.6f);
            Assert.False(bar.CardSelectionBarObj.activeSelf);
            // Done closes the bar and then refreshes the slots, so slot 2 now shows Cheating's
            // reserve of 4.
            Assert.Equal("4", config.Slot2.CantCards.text);

            // Moving two reserve cards into slot 2's holder through the add-cards panel.
            var add = AddPanel(ctrl);
            // The panel first targets slot 2 and is then shown, so its start-up runs with the slot
            // already set.
            config.Slot2.AddCardsButton.onClick.AddListener(add.AddCardsSlot2);
            config.Slot2.AddCardsButton.onClick.AddListener(() => add.gameObject.SetActive(true));

            config.Slot2.AddCardsButton.Click();
            add.cardCounter.SoftNavR.Click();
            add.cardCounter.SoftNavR.Click();
            // Two right clicks ask for 2 of the 4 reserve cards. The text joins the three
            // translations around the two counts.
            Assert.Equal("Up to 2 of 4\ncards", add.DescriptiveText.text);
            Host.Run(0.2f);
            // Adding moves the 2 cards. The holder's Cheating count goes from 4 to 6, and
            // Cheating's own file is left with Cant 2 and still active.
            add.ButtonBar.baseButton.Click();
            Assert.Equal("{\"BlastAttack\":{\"AvailableForUse\":2},\"Cheating\":{\"AvailableForUse\":6}}", ReadFile("/Holder/Cards.AM"));
            Assert.Equal("{\"CardData\":{\"Cant\":2,\"Active\":true}}", ReadFile("/Cards/Cheating.AM"));
            NoErrors();

            // The next start loads what this one wrote.
            Assets();
            // Fresh assets reading the same files must see the 6 cards and Cheating still in slot
            // B.
            store.LoadAllCardsData();
            holder.CheckSavedFile();
            Assert.Equal(6, holder.CardsHolderData.Cheating.AvailableForUse);
            Assert.Equal(TypeCardSelectedInSlot.Cheating, local.ScreenOne.SlotB);
        }
    
        [Fact]
        public void C6_LockedOrTakenCardsAreRefusedAndAddingBeyondTheReserveIsBlocked()
        {
            Assets();
            store.LoadAllCardsData();
            holder.CheckSavedFile();                // BlastAttack in slot 1; Cheating still locked
            var ctrl = HolderCtrl();
            var bar = Bar(ctrl);
            var locked = Choice(ctrl, bar, TypeCardSelectedInSlot.Cheating);
            var taken = Choice(ctrl, bar, TypeCardSelectedInSlot.BlastAttack);
            var empty = Choice(ctrl, bar, TypeCardSelectedInSlot.Empty);
            Host.Step(0.02f);
            // With slot 2 as the target, the choices are the still-locked Cheating and
            // BlastAttack, which slot 1 already holds. Neither click may change the slot file.
            bar.SetSlot2(); bar.Active();
            Host.Run(0.6f);
            locked.GetComponent<Button>().Click();
            taken.GetComponent<Button>().Click();
            Assert.True(locked.LockedCard.activeSelf);
            Assert.True(taken.CardOccupy.activeSelf);
            Assert.False(empty.LockedCard.activeSelf);       // the empty choice is never locked
            // Asking the controller directly for the card slot 1 already holds leaves Slots.AM
            // unchanged and logs an error. That is why this test looks for an error instead of
            // calling NoErrors.
            ctrl.SetNewCardOnSlot(SlotsPerScreen._Slot_2, TypeCardSelectedInSlot.BlastAttack);
            Assert.Equal("{\"SlotA\":1,\"SlotB\":0}", ReadFile("/Holder/Slots.AM"));
            Assert.Contains(Debug.Messages, m => m.type == LogType.Error);

            // Slot 1 holds 2 reserve cards: asking for 3 takes the add button away.
            var add = AddPanel(ctrl);
            add.AddCardsSlot1();
            add.gameObject.SetActive(true);
            // Each click is followed by 0.1 s of time. After the third click, 3 is more than slot
            // 1's reserve of 2.
            for (int i = 0; i < 3; i++) { add.cardCounter.SoftNavR.Click(); Host.Run(0.1f); }
            Assert.Equal(add.AmountNotSupported, add.DescriptiveText.color);
            Assert.False(add.ButtonBar.baseButton.gameObject.activeSelf);
            Assert.True(add.ButtonBar.disabledBarObj.activeSelf);
            // The click still reaches OnPressAdd through its listener, so an unchanged Cards.AM
            // shows the refused amount was not moved.
            add.ButtonBar.baseButton.Click();
            Assert.Equal("{\"BlastAttack\":{\"AvailableForUse\":2},\"Cheating\":{\"AvailableForUse\":4}}", ReadFile("/Holder/Cards.AM"));
        }

        /// <summary>
        /// Builds an in-game card slot whose touch actuator's InvokerAction calls OnPress. Press
        /// can then reach it through pointer events, as a tap would. Of the two images, index 1
        /// gets the card's sprite, as C7_ checks.
        /// </summary>
        CardSlotActionButton SlotButton(CardholderControlGame ctrl, SlotsPerScreen slot)
        {
            var b = Make<CardSlotActionButton>();
            b.CardHolderCtrl = ctrl; b.slot = slot;
            b.enabledBtn = new GameObject("On"); b.disabledBtn = new GameObject("Off");
            b.slotCardImage = new[] { Make<Image>(), Make<Image>() };
            b.NotCards = Make<AudioSource>(); b.ApplyCards = Make<AudioSource>(); b.LoadCard = Make<AudioSource>();
            b.loadProgress = Make<Image>(); b.CountCards = Make<Text>();
            var touch = b.gameObject.AddComponent<SlotButtonActuator>();
            touch.IntUI = Asset<InteractionWithTheUI>();
            touch.InvokerAction.AddListener(b.OnPress);
            return b;
        }

        /// <summary>
        /// A pointer down followed by a pointer up makes one tap. Between them the shared
        /// interaction asset reports RunTimeState as true.
        /// </summary>
        static void Press(Component slot)
        {
            var touch = slot.GetComponent<SlotButtonActuator>();
            touch.OnPointerDown(new UnityEngine.EventSystems.PointerEventData());
            Assert.True(touch.IntUI.RunTimeState);
            touch.OnPointerUp(new UnityEngine.EventSystems.PointerEventData());
        }

        [Fact]
        public void C7_PressingACardSlotSpendsOneCardSavesFiresAndRecovers()
        {
            Assets();
            store.LoadAllCardsData();
            holder.CheckSavedFile();
            var ctrl = HolderCtrl();
            var bar = Make<CardControlBar>();
            bar.CardHolderCtrl = ctrl;
            bar.Slot1 = SlotButton(ctrl, SlotsPerScreen._Slot_1); bar.Slot1Btn = bar.Slot1.gameObject.AddComponent<Button>();
            bar.Slot2 = SlotButton(ctrl, SlotsPerScreen._Slot_2); bar.Slot2Btn = bar.Slot2.gameObject.AddComponent<Button>();
            // BlastAttack's card takes 1 s to recover after each use. The test counts how often
            // eventBA fires.
            bar.ImageBA = new Sprite(); bar.recoveryTimeBA = 1f;
            int blasts = 0;
            bar.eventBA.AddListener(() => blasts++);
            // After one frame, slot 1 shows BlastAttack's 2 cards and its sprite, while slot 2,
            // which is empty, is hidden.
            Host.Step(0.02f);
            Assert.Equal("2", bar.Slot1.CountCards.text);
            Assert.Same(bar.ImageBA, bar.Slot1.slotCardImage[1].sprite);
            Assert.False(bar.Slot2.gameObject.activeSelf);

            // The first press spends one card. The blast fires, the count drops from 2 to 1, the
            // holder file is saved at once and the apply sound plays.
            Press(bar.Slot1);
            Assert.Equal(1, blasts);
            Assert.Equal("1", bar.Slot1.CountCards.text);
            Assert.Equal("{\"BlastAttack\":{\"AvailableForUse\":1},\"Cheating\":{\"AvailableForUse\":4}}", ReadFile("/Holder/Cards.AM"));
            Assert.Single(bar.Slot1.ApplyCards.Played);

            Host.Run(0.5f);
            Press(bar.Slot1);      // still recovering: nothing spent
            Assert.Equal(1, blasts);
            Assert.Single(bar.Slot1.LoadCard.Played);
            // Half a second into the 1 s recovery, the progress fill is near 0.5, and the press
            // only played the loading sound.
            Assert.InRange(bar.Slot1.loadProgress.fillAmount, 0.4f, 0.6f);

            // By 1.1 s the recovery is over and ApplySlotActions is true again.
            Host.Run(0.6f);
            Assert.True(bar.Slot1.ApplySlotActions);
            Press(bar.Slot1);
            Assert.Equal(2, blasts);
            // With the last card spent, the slot shows its disabled button.
            Assert.True(bar.Slot1.disabledBtn.activeSelf);
            Host.Run(1.1f);
            Press(bar.Slot1);      // none left
            Assert.Equal(2, blasts);
            Assert.Single(bar.Slot1.NotCards.Played);
            Assert.Equal(0, holder.CardsHolderData.BlastAttack.AvailableForUse);
            NoErrors();
        }
    
        /// <summary>
        /// Puts an animation on go that takes time seconds to close, with Quit as its closing
        /// parameter. The test later lengthens the keep-playing panel's time.
        /// </summary>
        static Flex.SimpleFlexAnimation Closing(GameObject go, float time)
        {
            var a = go.AddComponent<Flex.SimpleFlexAnimation>();
            a.Anim = go.AddComponent<Animator>();
            Set(a, "timeRemove", time); Set(a, "ParameterQuit", "Quit");
            return a;
        }

        [Fact]
        public void C10_KeepPlayingSpendsACardOrTheCountdownEndsTheRun()
        {
            Assets();
            store.LoadAllCardsData();
            // The run's game-over sequence with its keep-playing panel and curtain.
            var run = Make<GameplayBasics.BaseGameplayEvents>();
            var over = run.inGameOver;
            // Short times keep the sequence quick. The panel waits 0.5 s before its button becomes
            // usable, then counts down 3 s.
            over.threeTimes = over.Sequence.threeTimes = new ThreeTimesFormat { LowTime = 0.1f, HalfTime = 0.1f, HighTime = 0.2f };
            over.Sequence.TimeBeforeCountdown = 0.1f;
            over.Sequence.EdgeShadow = new GameObject("Shadow");
            over.Sequence.gameOverSign = Closing(Hidden("Sign"), 0.1f);
            var keep = Off<GameplayBasics.KeepPlayingControl>("KeepPlaying");
            over.Sequence.keepPlayingObj = keep.gameObject; over.Sequence.keepPlayingCtrl = keep;
            keep.cardStore = store; keep.counter = Make<Text>(); keep.cardCounter = Make<Text>(); keep.ProgresBar = Make<Image>();
            // The button starts off, and the panel makes it interactable after its wait. The test
            // checks this 1.1 s after the game over.
            keep.CardButton = Make<Button>(); keep.CardButton.interactable = false;
            keep.CardButton.onClick.AddListener(keep.UseCard);
            keep.TimeBeforeCountdown = 0.5f; keep.TimeSeconds = 3;
            keep.panelAnim = Closing(keep.gameObject, 0.5f);
            var curtain = Off<KeepPlayingCurtain>();
            int resumed = 0, ended = 0, refused = 0;
            curtain.ApplyKeepPaying.AddListener(() => resumed++);
            // Using a card shows the curtain, and the curtain's ApplyKeepPaying is counted as a
            // resumed run. When the countdown ends, the listener calls SetTotalGameOver on the run
            // instead.
            keep.AppliesOperationCard.AddListener(() => curtain.gameObject.SetActive(true));
            keep.NotApplyingCard.AddListener(() => refused++);
            keep.WhenFinishingCountdown.AddListener(run.SetTotalGameOver);
            over.ToEndGame.AddListener(() => ended++);

            // KeepPlaying starts with 1 card from Profile, so the card counter shows 1.
            run.WaitingGameOver();
            Host.Run(0.6f);
            Assert.True(keep.gameObject.activeSelf);
            Assert.Equal("1", keep.cardCounter.text);
            Host.Run(0.5f);
            Assert.True(keep.CardButton.interactable);
            // Spending writes Cant 0 to KeepPlaying's file and turns the button off, so it can't
            // be pressed twice.
            keep.CardButton.Click();
            Assert.Equal("{\"CardData\":{\"Cant\":0,\"Active\":true}}", ReadFile("/Cards/KeepPlaying.AM"));
            Assert.False(keep.CardButton.interactable);
            // Within 1 s the run has resumed once, and both curtain and panel are hidden.
            Host.Run(1f);
            Assert.Equal(1, resumed);
            Assert.False(curtain.gameObject.activeSelf);
            Assert.False(keep.gameObject.activeSelf);

            // The next game over: no card left, so the countdown runs out and ends the run once,
            // even when the panel's closing outlasts the countdown's last second.
            Set(keep.panelAnim, "timeRemove", 1.5f);
            run.WaitingGameOver();
            Host.Run(1.2f);
            Assert.Equal("0", keep.cardCounter.text);
            // With no card left, the press raises NotApplyingCard instead of spending.
            keep.CardButton.Click();
            Assert.Equal(1, refused);
            // 3.4 s after the game over, the counter shows 1 and the run has not ended yet.
            Host.Run(2.2f);
            Assert.Equal("1", keep.counter.text);
            Assert.Equal(0, ended);
            Host.Run(3f);
            // The run ends exactly once and its state is GameOver. resumed is still 1 from the
            // first game over.
            Assert.Equal(1, ended);
            Assert.Equal(GameplayBasics.StateGameplay.GameOver, run.CurrentState);
            Assert.False(keep.gameObject.activeSelf);
            Assert.Equal(1, resumed);

            // The older panel (KeepPlayingMenu) and its count animation's events (ContandoKeep).
            var menu = Off<KeepPlayingMenu>();
            menu.UseCardBtn = Make<Button>(); menu.NumberCardsText = Make<Text>(); menu.KeepPlayingPanel = menu.gameObject;
            // The menu shows two cards. Using one must set the animator's Quit flag and switch the
            // button off.
            menu.KeepPlayingPanelAnim = Make<Animator>(); menu.QuitAnim = "Quit"; menu.NumberCards = 2;
            menu.UseCardBtn.onClick.AddListener(menu.UsingCard);
            menu.gameObject.SetActive(true);
            Assert.Equal("2", menu.NumberCardsText.text);
            menu.UseCardBtn.Click();
            Assert.False(menu.UseCardBtn.interactable);
            Assert.True(menu.KeepPlayingPanelAnim.GetBool("Quit"));
            // TimeFinishedSequence closes the sequence and hides the panel's object.
            menu.TimeFinishedSequence();
            Assert.False(menu.gameObject.activeSelf);
            var count = Make<ContandoKeep>();
            // Cinco shows the 5 and Dos the 2 from this sequence.
            count.Secuencia = new[] { 5, 4, 3, 2, 1, 0 }; count.Contador = Make<Text>();
            count.Cinco(); Assert.Equal("5", count.Contador.text);
            count.Dos(); Assert.Equal("2", count.Contador.text);
            NoErrors();
        }
    
        [Fact]
        public void C11_FireButtonShootsPooledBulletsAndExplosionsPlayOut()
        {
            var prefab = Off<BulletItem>("Bullet");      // a prefab: not part of the running scene
            prefab.Velocidades = 30f;
            var player = Make<BulletPlayer>();
            // A pool of 2 bullets that may grow when every bullet is already in flight.
            player.BulletItem = prefab.gameObject; player.BulletsAmount = 2; player.WillGrow = true;
            player.TargetBullets = new GameObject("Muzzle").transform;
            player.TargetBullets.position = new Vector3(1, 2, 3);
            // Rotated 90° about y, the muzzle's forward is +x, so bullets leave (1, 2, 3) moving
            // along x.
            player.TargetBullets.rotation = Quaternion.Euler(0, 90, 0);
            var fire = Make<ButonUIBullet>();
            var button = fire.gameObject.AddComponent<Button>();
            button.onClick.AddListener(fire.Onfire);
            Host.Step(0.01f);
            // After one frame the player has registered itself as BulletPlayer.Current and filled
            // its pool with 2 inactive bullets.
            Assert.Same(player, BulletPlayer.Current);
            Assert.Equal(2, player.Bullets.Count);
            Assert.All(player.Bullets, b => Assert.False(b.activeSelf));

            // One press keeps the fire going. After 0.22 s all four bullets are out.
            button.Click();
            Host.Run(0.22f);
            Assert.Equal(4, player.Bullets.Count);         // two more grown once the pool was busy
            Assert.All(player.Bullets, b => Assert.True(b.activeSelf));
            Vector3 p = player.Bullets[0].transform.position;
            // An x between 5.5 and 7 means about 0.15 to 0.2 s of flight at 30 a second from x =
            // 1, while z stays at the muzzle's 3.
            Assert.True(p.x > 5.5f && p.x < 7f && Mathf.Abs(p.z - 3f) < 0.01f, "moves 30 a second along the muzzle's forward: " + p);
            Host.Run(1.3f);
            int pool = player.Bullets.Count;                // a bullet lasts a second: about 20 in flight
            Host.Run(1f);
            Assert.Equal(pool, player.Bullets.Count);       // spent bullets are fired again, none grown
            // A pool of 19 to 22 at a life of one second means about 20 shots a second.
            Assert.InRange(pool, 19, 22);
            button.Click();                                 // a second press keeps the same rate
            Host.Run(2f);
            Assert.Equal(pool, player.Bullets.Count);

            var boom = Off<ExplosionControlObj>("Explosion");
            boom.Explosion = new[] { Make<ParticleSystem>(null, boom.gameObject), Make<ParticleSystem>(null, boom.gameObject) };
            // Both systems stop within 0.55 s, yet with MultiploDeTiempo at 2 the object stays
            // active until later and is off by 1.55 s.
            boom.Explosion[0].durationValue = 0.5f; boom.MultiploDeTiempo = 2;
            boom.gameObject.SetActive(true);
            Assert.All(boom.Explosion, e => Assert.True(e.isPlaying));
            Host.Run(0.55f);
            Assert.All(boom.Explosion, e => Assert.False(e.isPlaying));
            Assert.True(boom.gameObject.activeSelf);
            Host.Run(1f);
            Assert.False(boom.gameObject.activeSelf);

            // With CoinConfig on, enabling plays only the first system, along with the coin sound.
            boom.CoinConfig = true; boom.CoinSoundEfect = Make<AudioSource>();
            boom.gameObject.SetActive(true);
            Assert.True(boom.Explosion[0].isPlaying && !boom.Explosion[1].isPlaying);
            Assert.True(boom.CoinSoundEfect.isPlaying);
            NoErrors();
        }
    }
}
