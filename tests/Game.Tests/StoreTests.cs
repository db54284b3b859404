using System;
using System.IO;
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
    }
}
