using System;
using System.IO;
using GameCards;
using GameCards.CardStore;
using GameCards.Economy;
using GameEconomy;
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
            var e = Asset<PlayersEconomy>();
            Set(e, "initialGlobalCreditsPlayer", initial);
            Set(e, "DataPath", "/Economy");
            Set(e, "DataFile", "/Credits.AM");
            return e;
        }

        static T Price<T>(string field, int price) where T : ScriptableObject
        {
            var p = Asset<T>();
            Set(p, field, price);
            return p;
        }

        [Fact]
        public void C1_CreditsAreEarnedSpentSavedLoadedAndShown()
        {
            var economy = Economy(500);
            economy.SetInitialPlayerCredits();
            Assert.Equal("{\"Credtis\":500}", ReadFile("/Economy/Credits.AM"));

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

            var box = Wired<CoinBoxCtrl>(b => { b.economyData = next; b.CoinsCantText = b.gameObject.AddComponent<Text>(); });
            Assert.Equal("530", box.CoinsCantText.text);
            economy.AddNewCredits(70);
            box._GetCurrentAmountCoins();
            Assert.Equal("600", box.CoinsCantText.text);
        }

        static Wallet NewWallet(int initial)
        {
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
            manager.AddCredits(50);
            Assert.True(manager.MakePurchase(price, 2, accepted));
            Assert.True(manager.MakePurchase(price, accepted));
            Assert.True(manager.MakePurchase(40, accepted));
            Assert.False(manager.MakePurchase(price, accepted));
            Assert.False(manager.MakePurchase(61, accepted));
            Assert.Equal(3, paid);
            Assert.Equal("60", shown.text.text);
            Assert.Equal(BitConverter.GetBytes(60), File.ReadAllBytes(DataPath + "/Wallet/Coins.AM"));

            var again = NewWallet(300);
            again.OpenFile();
            Assert.Equal(60, again.Credits);
        }

        // The store asset with its six card profiles, as the project's assets hold them.
        static CardStoreDataContainer Store()
        {
            var s = Asset<CardStoreDataContainer>();
            Set(s, "dataPathCards", "/Cards");
            s.CardActive = new ActiveCardsInStore { BlastAttack = "BlastAttack", Cheating = "Cheating", KeepPlaying = "KeepPlaying", SpeedUp = "SpeedUp", ScoreBoost = "ScoreBoost", x2Coins = "x2Coins" };
            s.BlastAttack = Card<CardProfileWeaponType>(s, "BlastAttack", 100, ("initialAmount", 2), ("enabledByDefault", true));
            s.Cheating = Card<CardProfileDetonatorType>(s, "Cheating", 150, ("initialAmount", 1));
            s.KeepPlaying = Card<CardProfileTicketType>(s, "KeepPlaying", 80, ("initialAmount", 3), ("enabledByDefault", true));
            s.SpeedUp = Card<CardProfileBoostSkillType>(s, "SpeedUp", 200, ("baseIncrease", 50));
            s.SpeedUp.BoostSkillState = new ProgressCardBoostSkill { Levels = 4, InitialStatusLevel = 1, DurationActivityTimeByState = 5, Multiply1 = 2, Multiply2 = 3 };
            s.ScoreBoost = Card<CardProfileBoosterType>(s, "ScoreBoost", 120, ("baseIncrease", 30));
            s.ScoreBoost.BoosterState = new ProgressCardBooster { Levels = 3, DurationActivityTimeByState = 4, Multiply1 = 2, Multiply2 = 3 };
            s.x2Coins = Card<CardProfileBoosterType>(s, "x2Coins", 90);
            return s;
        }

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
            store.LoadAllCardsData();
            Assert.Equal("{\"CardData\":{\"Cant\":2,\"Active\":true}}", ReadFile("/Cards/BlastAttack.json"));
            Assert.Equal("{\"CardData\":{\"Cant\":1,\"Active\":false}}", ReadFile("/Cards/Cheating.json"));
            Assert.Equal("{\"CardData\":{\"Cant\":3,\"Active\":true}}", ReadFile("/Cards/KeepPlaying.json"));
            Assert.Equal("{\"CardData\":{\"ActualState\":1,\"Active\":false}}", ReadFile("/Cards/SpeedUp.json"));
            Assert.Equal("{\"CardData\":{\"ActualState\":0}}", ReadFile("/Cards/ScoreBoost.json"));
            Assert.True(File.Exists(DataPath + "/Cards/x2Coins.json"));

            store.UnlockCard("Cheating");
            store.UnlockCard("SpeedUp");
            store.KeepPlaying.SavedData.Cant = 7;
            store.SaveCardData("KeepPlaying");
            store.ScoreBoost.SavedData.ActualState = 2;
            store.SaveCardData("ScoreBoost");
            store.SaveCardData("Nothing");
            Assert.Contains(Debug.Messages, m => m.message.Contains("no coincide"));

            var next = Store();
            next.LoadAllCardsData();
            Assert.True(next.Cheating.SavedData.Active && !next.Cheating.IsCardBlocked());
            Assert.True(next.SpeedUp.SavedData.Active);
            Assert.Equal(7, next.KeepPlaying.SavedData.Cant);
            Assert.Equal(2, next.BlastAttack.SavedData.Cant);
            Assert.Equal(120 + 30 * 2, next.ScoreBoost.Price);
            Assert.Equal(12f, next.ScoreBoost.ActiveCardDuration());
            Assert.Equal(200 + 50, next.SpeedUp.Price);
            Assert.Equal(10f, next.SpeedUp.ActiveCardDuration());
            Assert.Equal(80, next.KeepPlaying.Price);
        }
    }
}
