using BookLevels;
using GameCards;
using GameCards.CardStore;
using GameCards.Economy;
using GameplayBasics;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

namespace Game.Tests
{
    public class AwardsBoosterTests : TestWorld
    {
        // ---- C8: the end-of-level awards screen, as the gameplay scene holds it ----
        sealed class Awards
        {
            public AwardsBarScreenCtrl Screen; public AwardCalculator Calc; public BaseGameplayEvents Events;
            public LevelEnvironmentSettings Level; public ModuleLevelsBook Module;
            public CardStoreDataContainer Cards; public GameStatisticsCtrl Stats;
            public ReceiverCardsAwards[] Shown; public Button Next;
            public ReceiverCardsAwards Card(string n) => System.Array.Find(Shown, c => c.CardName == n);
        }

        static T Profile<T>(CardStoreDataContainer store, string name, bool unlocked = false, int amount = 0) where T : ScriptableObject
        {
            var p = Asset<T>();
            Set(p, "nameCard", name); Set(p, "dataFile", "/" + name + ".json"); Set(p, "CardStore", store);
            if (unlocked) Set(p, "enabledByDefault", true);
            if (amount > 0) Set(p, "initialAmount", amount);
            return p;
        }

        static ReceiverCardsAwards AwardCard(string name, ReceiverCardsAwards.AwardCardsType type, GameObject bar)
        {
            var c = Make<ReceiverCardsAwards>(name, bar);
            c.gameObject.AddComponent<Button>();
            c.CardName = name; c.Type = type;
            c.Circle_Cant = Make<Text>("Circle", c.gameObject); c.Bar_Cant = Make<Text>("Bar", c.gameObject);
            c.Circle_CantObj = new GameObject("CircleObj"); c.NewCard_Ind = new GameObject("New");
            c.gameObject.SetActive(false);
            return c;
        }

        Awards Build(int level, int lastLevel, int score, int coins, bool speedUpUnlocked)
        {
            var w = new Awards();
            var store = w.Cards = Asset<CardStoreDataContainer>();
            store.CardActive = new ActiveCardsInStore { BlastAttack = "BlastAttack", Cheating = "Cheating", KeepPlaying = "KeepPlaying",
                SpeedUp = "SpeedUp", ScoreBoost = "ScoreBoost", x2Coins = "x2Coins" };
            Set(store, "dataPathCards", "/Cards");
            store.BlastAttack = Profile<CardProfileWeaponType>(store, "BlastAttack", true, 1);
            store.Cheating = Profile<CardProfileDetonatorType>(store, "Cheating");
            store.KeepPlaying = Profile<CardProfileTicketType>(store, "KeepPlaying", true, 1);
            store.SpeedUp = Profile<CardProfileBoostSkillType>(store, "SpeedUp", speedUpUnlocked);
            store.ScoreBoost = Profile<CardProfileBoosterType>(store, "ScoreBoost");
            store.x2Coins = Profile<CardProfileBoosterType>(store, "x2Coins");

            var economy = Asset<PlayersEconomy>();
            Set(economy, "initialGlobalCreditsPlayer", 100); Set(economy, "DataPath", "/Economy"); Set(economy, "DataFile", "/Credits.json");
            economy.SetInitialPlayerCredits();

            var module = w.Module = Asset<ModuleLevelsBook>();
            Set(module, "DataPath.path", "/Levels"); Set(module, "DataPath.fileName", "/Progress");
            Set(module, "DataPath_BS.path", "/Levels"); Set(module, "DataPath_BS.fileName", "/Scores");
            module.Levels = new SimpleBookLevelProfile[lastLevel];
            for (int i = 0; i < lastLevel; i++) { module.Levels[i] = Asset<SimpleBookLevelProfile>(); module.Levels[i].levelNumber = i + 1; }
            w.Level = Asset<LevelEnvironmentSettings>();
            w.Level.SetNewLevelSettings(level, module);

            var run = new GameObject("Gameplay"); run.SetActive(false);   // wired before Awake, as a scene is
            w.Events = Make<BaseGameplayEvents>("Events", run);
            w.Stats = Make<GameStatisticsCtrl>("Stats", run);
            Set(w.Stats, "score", score); Set(w.Stats, "coins", coins);
            var progress = Make<LevelProgressSystem>("Progress", run);
            progress.levelSettings = w.Level;
            progress.progressPanel = Make<LevelProgressPanelCtrl>("Panel", run);
            progress.progressPanel.FloatingAdvanceImg = Make<Image>("Fill", run);
            progress.PartialProgresAudio = Make<AudioSource>("Audio", run);
            var high = Make<HighScoreControl>("HighScore", run);
            high.LevelSettings = w.Level; high.gameStatisticsCtrl = w.Stats;

            var main = new GameObject("Awards"); main.SetActive(false);
            var dist = Make<AwardsDistributor>("Distributor", main);
            dist.CardsData = store; dist.BlastAttack = store.BlastAttack; dist.KeepPlaying = store.KeepPlaying;
            dist.Cheating = store.Cheating; dist.SpeedUp = store.SpeedUp;
            var bar = new GameObject("AwardsBar"); bar.transform.SetParent(main.transform, false); bar.SetActive(false);
            var calc = w.Calc = Make<AwardCalculator>("Calculator", main);
            calc.GameStatistics = w.Stats; calc.LevelSettings = w.Level; calc.levelProgress = progress; calc.CardsData = store;
            calc.AwardsDist = dist; calc.economy = economy; calc.HighScoreCtrl = high;
            var T = ReceiverCardsAwards.AwardCardsType.Use;
            calc.CardsObj = w.Shown = new[] { AwardCard("Coins", ReceiverCardsAwards.AwardCardsType.Coin, bar), AwardCard("SpeedUp New", ReceiverCardsAwards.AwardCardsType.New, bar),
                AwardCard("Cheating New", ReceiverCardsAwards.AwardCardsType.New, bar), AwardCard("Cheating", T, bar), AwardCard("KeepPlaying", T, bar), AwardCard("BlastAttack", T, bar) };

            var s = w.Screen = Make<AwardsBarScreenCtrl>("Screen", main);
            s.LevelSettings = w.Level; s.gameplayEvents = w.Events; s.GameStatistics = w.Stats; s.AwardCalc = calc;
            s.blur = Make<BlurOptimized>("Camera", run); s.blur.enabled = false;
            s.MainAwardsObj = main; s.AwardsBar = bar; s.AwardSound = Make<AudioSource>("Sound", main);
            s.backgroundShadow = Make<BaseShadeOfTheUI>("Shadow", main); s.backgroundShadow.gameObject.SetActive(false);
            s.awardsBarAnim = new TelneTec.AnimationProperties { Anim = bar.AddComponent<Animator>(), QuitAnim = "Quit", TimeToQuit = 0.3f };
            s.OpeningTimes.HalfTime = 0.5f;
            foreach (var b in new[] { s.NextLvlBar, s.endGameBar })
            {
                b.Bar = new GameObject("ActionBar"); b.Bar.transform.SetParent(main.transform, false); b.Bar.SetActive(false);
                b.buttons = new[] { Make<Button>("Btn", b.Bar) }; b.buttons[0].interactable = false;
            }
            w.Next = s.NextLvlBar.buttons[0];
            w.Next.onClick.AddListener(s.OpenNextLevel);
            s.MainScene = Asset<SceneOpeningFormat>(); Set(s.MainScene, "sceneName", "Gameplay");
            s.EndGameScene = Asset<SceneOpeningFormat>(); Set(s.EndGameScene, "sceneName", "EndGame");
            s.FadeA = new GameObject("Fade"); s.FadeA.SetActive(false);
            w.Events.EventsStates.OnFinished.AddListener(s.Active);

            run.SetActive(true); main.SetActive(true);
            Host.Step(0.02f);
            return w;
        }

        /// <summary>The run reaches the end of its level: the module records the level complete and the gameplay finishes.</summary>
        static void FinishLevel(Awards w)
        {
            w.Module.NewProgressInLevel(w.Level.levelNumber);
            w.Events.SetFinished();
            Host.Run(2f);
        }

        static int Cant(string json) => int.Parse(System.Text.RegularExpressions.Regex.Match(json, "\"Cant\":(\\d+)").Groups[1].Value);

        [Fact]
        public void FinishedLevelCreditsCoinsSavesScoreAwardsCardsAndOpensNextLevel()
        {
            var w = Build(level: 2, lastLevel: 3, score: 5000, coins: 37, speedUpUnlocked: false);
            FinishLevel(w);

            Assert.Equal("{\"Credtis\":137}", ReadFile("/Economy/Credits.json"));
            Assert.Contains("\"score\":5000", ReadFile("/Levels/Scores.AM"));
            Assert.Contains("\"Active\":true", ReadFile("/Cards/SpeedUp.json"));
            Assert.True(w.Screen.blur.enabled);
            Assert.True(w.Card("Coins").gameObject.activeSelf);
            Assert.Equal("37", w.Card("Coins").Bar_Cant.text);
            Assert.True(w.Card("SpeedUp New").gameObject.activeSelf);
            Assert.True(w.Card("SpeedUp New").MainButton.interactable);
            int keep = Cant(ReadFile("/Cards/KeepPlaying.json"));
            Assert.InRange(keep, 3, 5);                                        // 1 held + 2..4 awarded for 5000 points
            Assert.Equal((keep - 1).ToString(), w.Card("KeepPlaying").Circle_Cant.text);
            Assert.True(w.Card("KeepPlaying").gameObject.activeSelf);
            Assert.False(w.Card("Cheating").gameObject.activeSelf);            // still locked: no Cheating counts
            Assert.Equal(Cant(ReadFile("/Cards/BlastAttack.json")) > 1, w.Card("BlastAttack").gameObject.activeSelf);
            Assert.True(w.Next.interactable);

            w.Next.Click();
            Assert.True(w.Screen.FadeA.activeSelf);
            Host.Run(1.2f);
            Assert.Equal(3, w.Level.levelNumber);
            Assert.Equal("Gameplay", SceneManager.GetActiveScene().name);
            Assert.DoesNotContain(Debug.Messages, m => m.type == LogType.Exception);
        }

        [Fact]
        public void LastLevelUnlocksCheatingEvenWithSpeedUpUnlockedAndOpensTheEndScene()
        {
            var w = Build(level: 4, lastLevel: 4, score: 5000, coins: 5, speedUpUnlocked: true);
            FinishLevel(w);

            Assert.Contains("\"Active\":true", ReadFile("/Cards/Cheating.json"));
            Assert.True(w.Card("Cheating New").gameObject.activeSelf);
            Assert.False(w.Card("SpeedUp New").gameObject.activeSelf);

            w.Next.Click();
            Host.Run(1.2f);
            Assert.Equal(4, w.Level.levelNumber);
            Assert.Equal("EndGame", SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void ScoreUnderTheMinimumCreditsTheCoinsOnceAndClosesThePanel()
        {
            var w = Build(level: 1, lastLevel: 3, score: 100, coins: 20, speedUpUnlocked: false);
            FinishLevel(w);

            Assert.Equal("{\"Credtis\":120}", ReadFile("/Economy/Credits.json"));
            Assert.False(w.Screen.AwardsBar.activeSelf);
            Assert.False(w.Screen.MainAwardsObj.activeSelf);
        }
    }
}
