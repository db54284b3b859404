using GameCards;
using GameCards.CardHolder;
using GameCards.CardStore;
using GameSettings;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class CardHolderTests : TestWorld
    {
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
            store.BlastAttack = Profile<CardProfileWeaponType>("BlastAttack", 2, true);
            store.Cheating = Profile<CardProfileDetonatorType>("Cheating", 4, false);
            store.KeepPlaying = Profile<CardProfileTicketType>("KeepPlaying", 1, true);
            store.SpeedUp = Profile<CardProfileBoostSkillType>("SpeedUp");
            store.ScoreBoost = Profile<CardProfileBoosterType>("ScoreBoost");
            store.x2Coins = Profile<CardProfileBoosterType>("x2Coins");
            holder = Asset<CardHolderDataContainer>();
            local = Asset<LocalPlayerCardHolder>();
            holder.CardStoreData = local.CardStoreData = store;
            holder.CardHolderLocal = local; local.CardHolderData = holder;
            Set(holder, "DataPath.path", "/Holder"); Set(holder, "DataPath.fileName", "/Cards");
            Set(local, "DataPath.path", "/Holder"); Set(local, "DataPath.fileName", "/Slots");
            settings = Asset<GameSettingsCtrl>();
            settings.languageSettings.languageObject = Asset<Language.LanguageObject>();
        }

        T Profile<T>(string name, int initial = 0, bool enabled = false) where T : ScriptableObject
        {
            var p = Asset<T>();
            Set(p, "nameCard", name); Set(p, "dataFile", "/" + name + ".AM"); Set(p, "CardStore", store);
            if (initial > 0) { Set(p, "initialAmount", initial); Set(p, "enabledByDefault", enabled); }
            return p;
        }

        static T Off<T>(string name = null) where T : Component
        {
            var go = new GameObject(name ?? typeof(T).Name);
            go.SetActive(false);
            return go.AddComponent<T>();
        }

        static ListTranslations Tr(string en)
        {
            var t = Asset<ListTranslations>();
            t.EnglishText = en;
            return t;
        }

        static SlotUI SlotUi() => new SlotUI { CardButton = Make<Button>(), NewCardButton = Make<Button>(), AddCardsButton = Make<Button>(), CardImage = Make<Image>(), CantCards = Make<Text>() };

        CardholderControlGame HolderCtrl()
        {
            var ctrl = Make<CardholderControlGame>();
            ctrl.CardStoreData = store; ctrl.CardHolderData = holder; ctrl.CardHolderLocal = local; ctrl.gameSettings = settings;
            return ctrl;
        }

        static void NoErrors() => Assert.DoesNotContain(Debug.Messages, m => m.type == LogType.Error || m.type == LogType.Exception);

        [Fact]
        public void C6_HolderFilesSlotChoiceAndReserveCardsMovedIn()
        {
            Assets();
            store.LoadAllCardsData();
            holder.CheckSavedFile();
            Assert.Equal("{\"BlastAttack\":{\"AvailableForUse\":2},\"Cheating\":{\"AvailableForUse\":4}}", ReadFile("/Holder/Cards.AM"));
            Assert.Equal("{\"SlotA\":1,\"SlotB\":0}", ReadFile("/Holder/Slots.AM"));
            store.UnlockCard("Cheating");

            // The card holder screen: its control, the two slots and the card selection bar.
            var ctrl = HolderCtrl();
            var config = Make<CardholderConfiguration>();
            config.CardHolderControl = ctrl; config.Slot1 = SlotUi(); config.Slot2 = SlotUi();
            var bar = Make<CardSelectionBar>();
            bar.CardHolderCtrl = ctrl; bar.gameSettings = settings; bar.CardSelectionBarObj = new GameObject("Bar");
            bar.CardSelectionBarObj.SetActive(false);
            bar.DoneBtn = Make<Button>(); bar.SlotName = Make<Text>(); bar.NameCard = Make<Text>(); bar.CardTypeIcon = Make<Image>();
            bar.Slot1 = Tr("Slot 1"); bar.Slot2 = Tr("Slot 2"); bar.EmptyNameCard = Tr("Empty");
            bar.threeTimes = new ThreeTimesFormat { LowTime = 0.1f, HalfTime = 0.2f, HighTime = 0.3f };
            var cheat = Make<SelectableSlotContent>();
            cheat.CardHolderCtrl = ctrl; cheat.CardSelectBar = bar; cheat.Card = TypeCardSelectedInSlot.Cheating;
            cheat.HoopObj = new GameObject("Hoop"); cheat.LockedCard = new GameObject("Locked"); cheat.CardOccupy = new GameObject("Occupy");
            cheat.CurrentSelectInd = Off<CardIndicatorSelectedSlot>();
            cheat.CurrentSelectInd.Indicator = cheat.CurrentSelectInd.gameObject.AddComponent<Image>();
            cheat.OnPressButton.AddListener(ctrl.LoadCardHolderData);
            var cheatBtn = Make<Button>();
            cheatBtn.onClick.AddListener(cheat.onPressButton);
            bar.CardsAvailableSlots = new[] { cheatBtn };
            bar.OnActive.AddListener(cheat.UpdateContentData);
            config.Slot2.NewCardButton.onClick.AddListener(bar.SetSlot2);
            config.Slot2.NewCardButton.onClick.AddListener(bar.Active);
            bar.DoneBtn.onClick.AddListener(bar.Remove);
            bar.DoneBtn.onClick.AddListener(config.UpdateSlotsData);

            Host.Step(0.02f);
            config.Active();
            Assert.Equal("2", config.Slot1.CantCards.text);
            Assert.True(config.Slot2.NewCardButton.gameObject.activeSelf);

            config.Slot2.NewCardButton.Click();
            Host.Run(0.6f);
            Assert.Equal("Empty", bar.NameCard.text);
            cheatBtn.Click();
            Assert.Equal("{\"SlotA\":1,\"SlotB\":2}", ReadFile("/Holder/Slots.AM"));
            Assert.Equal("Cheating", bar.NameCard.text);
            Assert.Equal("Slot 2", bar.SlotName.text);
            bar.DoneBtn.Click();
            Host.Run(0.6f);
            Assert.False(bar.CardSelectionBarObj.activeSelf);
            Assert.Equal("4", config.Slot2.CantCards.text);

            // Moving two reserve cards into slot 2's holder through the add-cards panel.
            var add = Off<AddCards>();
            add.CardHolderCtrl = ctrl; add.gameSettings = settings;
            add.DescriptiveText = Make<Text>(); add.CardImage = Make<Image>();
            add.DescriptiveText1 = Tr("Up to"); add.DescriptiveText2 = Tr("of"); add.DescriptiveText3 = Tr("cards");
            add.cardCounter = Make<CardCounter>();
            add.cardCounter.NumberCards = Make<InputField>(); add.cardCounter.NumberCards.textComponent = Make<Text>();
            add.cardCounter.SoftNavR = Make<Button>();
            add.cardCounter.SoftNavR.onClick.AddListener(add.cardCounter.AddCards);
            add.cardCounter.SoftNavR.onClick.AddListener(add.UpdateAmountAdd);
            add.ButtonBar = Make<Flex.DisabledBarButton>();
            add.ButtonBar.baseButton = Make<Button>();
            add.ButtonBar.baseButton.onClick.AddListener(add.OnPressAdd);
            add.OnAdd.AddListener(add.SetNewAmount);
            add.ButtonBar.disabledBarAnim = Make<Flex.SimpleFlexAnimation>();
            add.ButtonBar.disabledBarAnim.Anim = add.ButtonBar.disabledBarAnim.gameObject.AddComponent<Animator>();
            add.ButtonBar.disabledBarObj = add.ButtonBar.disabledBarAnim.gameObject;
            config.Slot2.AddCardsButton.onClick.AddListener(add.AddCardsSlot2);
            config.Slot2.AddCardsButton.onClick.AddListener(() => add.gameObject.SetActive(true));

            config.Slot2.AddCardsButton.Click();
            add.cardCounter.SoftNavR.Click();
            add.cardCounter.SoftNavR.Click();
            Assert.Equal("Up to 2 of 4\ncards", add.DescriptiveText.text);
            Host.Run(0.2f);
            add.ButtonBar.baseButton.Click();
            Assert.Equal("{\"BlastAttack\":{\"AvailableForUse\":2},\"Cheating\":{\"AvailableForUse\":6}}", ReadFile("/Holder/Cards.AM"));
            Assert.Equal("{\"CardData\":{\"Cant\":2,\"Active\":true}}", ReadFile("/Cards/Cheating.AM"));
            NoErrors();

            // The next start loads what this one wrote.
            Assets();
            store.LoadAllCardsData();
            holder.CheckSavedFile();
            Assert.Equal(6, holder.CardsHolderData.Cheating.AvailableForUse);
            Assert.Equal(TypeCardSelectedInSlot.Cheating, local.ScreenOne.SlotB);
        }
    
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
            bar.ImageBA = new Sprite(); bar.recoveryTimeBA = 1f;
            int blasts = 0;
            bar.eventBA.AddListener(() => blasts++);
            Host.Step(0.02f);
            Assert.Equal("2", bar.Slot1.CountCards.text);
            Assert.Same(bar.ImageBA, bar.Slot1.slotCardImage[1].sprite);
            Assert.False(bar.Slot2.gameObject.activeSelf);

            Press(bar.Slot1);
            Assert.Equal(1, blasts);
            Assert.Equal("1", bar.Slot1.CountCards.text);
            Assert.Equal("{\"BlastAttack\":{\"AvailableForUse\":1},\"Cheating\":{\"AvailableForUse\":4}}", ReadFile("/Holder/Cards.AM"));
            Assert.Single(bar.Slot1.ApplyCards.Played);

            Host.Run(0.5f);
            Press(bar.Slot1);      // still recovering: nothing spent
            Assert.Equal(1, blasts);
            Assert.Single(bar.Slot1.LoadCard.Played);
            Assert.InRange(bar.Slot1.loadProgress.fillAmount, 0.4f, 0.6f);

            Host.Run(0.6f);
            Assert.True(bar.Slot1.ApplySlotActions);
            Press(bar.Slot1);
            Assert.Equal(2, blasts);
            Assert.True(bar.Slot1.disabledBtn.activeSelf);
            Host.Run(1.1f);
            Press(bar.Slot1);      // none left
            Assert.Equal(2, blasts);
            Assert.Single(bar.Slot1.NotCards.Played);
            Assert.Equal(0, holder.CardsHolderData.BlastAttack.AvailableForUse);
            NoErrors();
        }
    }
}
