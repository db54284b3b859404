/*
 * Checks the whole startup of the first screen. A first run on an empty data folder must create
 * every save file with its default content and load the defaults into the live objects; after play
 * changes are made and saved, a host reset and a second build over the same files must load those
 * changes. A second test checks that the interstitial ad is prepared in test mode on the first
 * frame and that each tap makes exactly one show request.
 */
using System.IO;
using Example;
using GameCards.CardHolder;
using Language;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class StartTests : TestWorld
    {
        [Fact]
        public void FirstStartCreatesTheSaveFilesAndTheNextStartLoadsThem()
        {
            // Build assembles the first screen's objects; half a second of host time lets their
            // startup steps and file writes finish.
            var first = FirstScreen.Build();
            Host.Run(0.5f);
            Assert.Equal("{\"Music\":true,\"NoiseEffect\":true}", ReadFile("/Settings/BasicSettings.AM"));
            Assert.Equal("{\"Current\":0,\"InitialSelectionPlayer\":false}", ReadFile("/Settings/LanguageSettings.AM"));
            Assert.Equal(new byte[] { 0, 0, 0, 0, 0 }, File.ReadAllBytes(DataPath + "/Language/Language.AM"));
            Assert.Equal("{\"Credtis\":500}", ReadFile("/Economy/PlayerCredits.json"));
            Assert.Equal(new byte[] { 0xF4, 1, 0, 0 }, File.ReadAllBytes(DataPath + "/Wallet/Credits.AM"));
            Assert.Equal("{\"CardData\":{\"Cant\":2,\"Active\":false}}", ReadFile("/Cards/Cheating.json"));
            Assert.Equal("{\"CardData\":{\"ActualState\":0}}", ReadFile("/Cards/x2Coins.json"));
            Assert.Equal("{\"BlastAttack\":{\"AvailableForUse\":3},\"Cheating\":{\"AvailableForUse\":2}}", ReadFile("/CardHolder/Holder.AM"));
            Assert.Equal("{\"SlotA\":1,\"SlotB\":0}", ReadFile("/CardHolder/ScreenOne.AM"));
            // Only the start of the progress file is compared because it holds many level entries;
            // the first level starts active and the second locked.
            Assert.StartsWith("{\"Progress\":[{\"Active\":true,\"state\":0},{\"Active\":false,\"state\":0},", ReadFile("/BookLevels/Progress.AM"));
            Assert.Equal("{\"BasicStatistics\":[{\"score\":0},{\"score\":0},{\"score\":0},{\"score\":0},{\"score\":0}]}", ReadFile("/BookLevels/BasicStatistics.AM"));
            Assert.True(File.Exists(DataPath + "/SquadData/Primary.AmData") && File.Exists(DataPath + "/SquadData/AvailabilityIndex.AmData"));
            // The economy and the wallet keep separate credit stores, each starting at 500, and
            // both are checked after reload.
            Assert.Equal(500, first.Economy.PlayerGlobalCredits);
            Assert.Equal(500, first.WalletManager.GetCredits());
            Assert.Equal("Dargy", first.Agents.PrimaryCharacter.NameCharacter);
            Assert.True(first.Agents.AvailabilityCharacters.Dargy && !first.Agents.AvailabilityCharacters.Bite);

            // Play changes what was saved; the next start (fresh assets, same files) must load it.
            first.LanguageControl.SetSpanish();
            first.Settings.basicSettings.Data1.Music = false;
            first.Settings.basicSettings.Save();
            // The economy rises to 500 + 250 = 750 while the wallet pays 100 and drops to 400; the
            // second build must show both totals.
            first.Economy.AddNewCredits(250);
            first.WalletManager.MakePurchase(100, new UnityEvent());
            first.Cards.Cheating.UnlockCard();
            // Slot B of screen one gets the Cheating card, which the second build reads back from
            // the holder file.
            first.Holder.CardHolderLocal.SetSlotsScreenOne(SlotsPerScreen._Slot_2, TypeCardSelectedInSlot.Cheating);
            first.Levels.NewProgressInLevel(1);
            first.Agents.ActivateNewCharacter(first.Agents.Characters.Owen);
            first.Agents.SetPrimaryCharacter(first.Agents.Characters.Owen);

            // The reset happens between the two builds, so the second build can only learn the
            // changes above from the files on disk.
            Host.Reset();
            var second = FirstScreen.Build();
            Host.Run(0.5f);
            Assert.Equal(Codes.ES, second.Language.Current);
            Assert.False(second.Settings.basicSettings.Data1.Music);
            Assert.Equal(750, second.Economy.PlayerGlobalCredits);
            Assert.Equal(400, second.WalletManager.GetCredits());
            Assert.True(second.Cards.Cheating.SavedData.Active);
            Assert.Equal(TypeCardSelectedInSlot.Cheating, second.Holder.CardHolderLocal.ScreenOne.SlotB);
            Assert.True(second.Levels.Levels[1].Progress.Active);
            Assert.Equal("Owen", second.Agents.PrimaryCharacter.NameCharacter);
            Assert.True(second.Agents.Characters.Owen.Available);
        }

        [Fact]
        public void InterstitialIsPreparedAtStartAndShownOnTap()
        {
            // The ad manager keeps its state between tests, so it is reset for the request count
            // to start at zero.
            EasyGoogleMobileAds.Reset();
            var get = Make<GetIntersticial>("Ads");
            get.Ids = new[] { "TEST-DEVICE" };
            get.AdUnitsID = "ca-app-pub-test/1";
            var button = Make<Button>("Show ad");
            button.onClick.AddListener(button.gameObject.AddComponent<ShowIntersticial>().ShowInt);

            // One frame runs the ad script's startup, which sets test mode and the test device and
            // prepares the ad unit without showing it.
            Host.Step(0.02f);
            var ads = EasyGoogleMobileAds.GetInterstitialManager();
            Assert.True(ads.TestMode);
            Assert.Equal(new[] { "TEST-DEVICE" }, ads.TestDevices);
            Assert.Equal("ca-app-pub-test/1", ads.PreparedAdUnit);
            Assert.Equal(0, ads.ShowRequests);

            // Each click calls ShowInt, which raises the show request count by one and logs the ad
            // unit that was shown.
            button.Click();
            Assert.Equal(1, ads.ShowRequests);
            Assert.Contains(Debug.Messages, m => m.message == "Ads stand-in: interstitial shown for ad unit 'ca-app-pub-test/1'");
        }
    }
}
