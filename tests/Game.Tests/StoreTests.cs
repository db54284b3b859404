using System;
using System.IO;
using GameCards.Economy;
using UnityEngine;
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
    }
}
