/*
 * Drives two gameplay features end to end through scene objects built in code. The first is the
 * end-of-level awards screen, which credits coins, saves the score, unlocks or grants cards and
 * then loads the next level or the end scene. The second is in-run boosters and the SpeedUp skill.
 * Build wires every component, FinishLevel raises the finished event that opens the screen, and
 * the tests then read back the JSON files the run wrote and check which award cards became
 * visible. The booster test drives pick-ups through trigger events and checks their effects across
 * simulated time.
 */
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
            /// <summary>
            /// Handles the tests keep after Build returns: the screen and calculator under test,
            /// the level and module whose progress changes, the store whose card files are saved,
            /// the award cards the calculator may show, and the next-level button.
            /// </summary>
            public AwardsBarScreenCtrl Screen; public AwardCalculator Calc; public BaseGameplayEvents Events;
            public LevelEnvironmentSettings Level; public ModuleLevelsBook Module;
            public CardStoreDataContainer Cards; public GameStatisticsCtrl Stats;
            public ReceiverCardsAwards[] Shown; public Button Next;
            /// <summary>
            /// Finds a shown card by its CardName. Array.Find gives null when no card has that
            /// name, so a misspelt name fails as a null dereference inside the assertion.
            /// </summary>
            public ReceiverCardsAwards Card(string n) => System.Array.Find(Shown, c => c.CardName == n);
        }

        /// <summary>
        /// Creates a card profile asset bound to the store, with a data file named after the card.
        /// The unlocked flag and a positive amount are written only when asked; otherwise the asset
        /// keeps its own defaults.
        /// </summary>
        static T Profile<T>(CardStoreDataContainer store, string name, bool unlocked = false, int amount = 0) where T : ScriptableObject
        {
            var p = Asset<T>();
            Set(p, "nameCard", name); Set(p, "dataFile", "/" + name + ".json"); Set(p, "CardStore", store);
            if (unlocked) Set(p, "enabledByDefault", true);
            if (amount > 0) Set(p, "initialAmount", amount);
            return p;
        }

        /// <summary>
        /// Builds one award card under the bar, with the count texts and indicator objects the
        /// calculator fills in. The card starts inactive, so after a finish its activeSelf tells
        /// whether the awards step chose to show it.
        /// </summary>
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

        /// <summary>
        /// level is the current level number and lastLevel the size of the module. score and coins
        /// are the run's final totals. speedUpUnlocked decides whether SpeedUp is still waiting to
        /// be unlocked, which changes the New card the awards offer.
        /// </summary>
        Awards Build(int level, int lastLevel, int score, int coins, bool speedUpUnlocked)
        {
            var w = new Awards();
            var store = w.Cards = Asset<CardStoreDataContainer>();
            // Each active slot uses the same string as its profile's card name.
            store.CardActive = new ActiveCardsInStore { BlastAttack = "BlastAttack", Cheating = "Cheating", KeepPlaying = "KeepPlaying",
                SpeedUp = "SpeedUp", ScoreBoost = "ScoreBoost", x2Coins = "x2Coins" };
            Set(store, "dataPathCards", "/Cards");
            // Only BlastAttack and KeepPlaying start unlocked, with one card held each. Cheating,
            // ScoreBoost and x2Coins start locked, and SpeedUp follows speedUpUnlocked.
            store.BlastAttack = Profile<CardProfileWeaponType>(store, "BlastAttack", true, 1);
            store.Cheating = Profile<CardProfileDetonatorType>(store, "Cheating");
            store.KeepPlaying = Profile<CardProfileTicketType>(store, "KeepPlaying", true, 1);
            store.SpeedUp = Profile<CardProfileBoostSkillType>(store, "SpeedUp", speedUpUnlocked);
            store.ScoreBoost = Profile<CardProfileBoosterType>(store, "ScoreBoost");
            store.x2Coins = Profile<CardProfileBoosterType>(store, "x2Coins");

            var economy = Asset<PlayersEconomy>();
            Set(economy, "initialGlobalCreditsPlayer", 100); Set(economy, "DataPath", "/Economy"); Set(economy, "DataFile", "/Credits.json");
            // Writes the 100 starting credits, so later checks on the credits file see the run's
            // coins added to 100.
            economy.SetInitialPlayerCredits();

            var module = w.Module = Asset<ModuleLevelsBook>();
            Set(module, "DataPath.path", "/Levels"); Set(module, "DataPath.fileName", "/Progress");
            Set(module, "DataPath_BS.path", "/Levels"); Set(module, "DataPath_BS.fileName", "/Scores");
            // Creates one profile per level with levelNumber i + 1, so lastLevel 3 gives levels 1,
            // 2 and 3.
            module.Levels = new SimpleBookLevelProfile[lastLevel];
            for (int i = 0; i < lastLevel; i++) { module.Levels[i] = Asset<SimpleBookLevelProfile>(); module.Levels[i].levelNumber = i + 1; }
            w.Level = Asset<LevelEnvironmentSettings>();
            w.Level.SetNewLevelSettings(level, module);

            var run = new GameObject("Gameplay"); run.SetActive(false);   // wired before Awake, as a scene is
            w.Events = Make<BaseGameplayEvents>("Events", run);
            w.Stats = Make<GameStatisticsCtrl>("Stats", run);
            // The run's final score and coins go straight into the statistics the calculator and
            // high-score control read.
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
            // The bar starts hidden, like the shadow and action bars below, so its state after a
            // finish reflects only what the screen did.
            var bar = new GameObject("AwardsBar"); bar.transform.SetParent(main.transform, false); bar.SetActive(false);
            var calc = w.Calc = Make<AwardCalculator>("Calculator", main);
            calc.GameStatistics = w.Stats; calc.LevelSettings = w.Level; calc.levelProgress = progress; calc.CardsData = store;
            calc.AwardsDist = dist; calc.economy = economy; calc.HighScoreCtrl = high;
            // T is shorthand for the Use type, shared by the three cards that show how many cards
            // were awarded.
            var T = ReceiverCardsAwards.AwardCardsType.Use;
            // The calculator gets six cards: one for coins, two New cards for the cards that can
            // be unlocked, and three Use cards. The same array is kept in Shown for lookups by
            // name.
            calc.CardsObj = w.Shown = new[] { AwardCard("Coins", ReceiverCardsAwards.AwardCardsType.Coin, bar), AwardCard("SpeedUp New", ReceiverCardsAwards.AwardCardsType.New, bar),
                AwardCard("Cheating New", ReceiverCardsAwards.AwardCardsType.New, bar), AwardCard("Cheating", T, bar), AwardCard("KeepPlaying", T, bar), AwardCard("BlastAttack", T, bar) };

            var s = w.Screen = Make<AwardsBarScreenCtrl>("Screen", main);
            s.LevelSettings = w.Level; s.gameplayEvents = w.Events; s.GameStatistics = w.Stats; s.AwardCalc = calc;
            s.blur = Make<BlurOptimized>("Camera", run); s.blur.enabled = false;
            s.MainAwardsObj = main; s.AwardsBar = bar; s.AwardSound = Make<AudioSource>("Sound", main);
            s.backgroundShadow = Make<BaseShadeOfTheUI>("Shadow", main); s.backgroundShadow.gameObject.SetActive(false);
            // Puts an Animator on the bar, with the Quit state name and a 0.3 s wait.
            s.awardsBarAnim = new TelneTec.AnimationProperties { Anim = bar.AddComponent<Animator>(), QuitAnim = "Quit", TimeToQuit = 0.3f };
            s.OpeningTimes.HalfTime = 0.5f;
            // Each action bar gets a hidden bar and a single button that starts non-interactable,
            // so the first test can see the screen enable the next-level button.
            foreach (var b in new[] { s.NextLvlBar, s.endGameBar })
            {
                b.Bar = new GameObject("ActionBar"); b.Bar.transform.SetParent(main.transform, false); b.Bar.SetActive(false);
                b.buttons = new[] { Make<Button>("Btn", b.Bar) }; b.buttons[0].interactable = false;
            }
            w.Next = s.NextLvlBar.buttons[0];
            // A click on the next-level button calls OpenNextLevel; the tests take this path
            // through Click.
            w.Next.onClick.AddListener(s.OpenNextLevel);
            // These are the scene names the screen loads: Gameplay for a following level and
            // EndGame after the last one, as the first two tests check.
            s.MainScene = Asset<SceneOpeningFormat>(); Set(s.MainScene, "sceneName", "Gameplay");
            s.EndGameScene = Asset<SceneOpeningFormat>(); Set(s.EndGameScene, "sceneName", "EndGame");
            // The fade object starts inactive; the first test expects it to be active right after
            // the click.
            s.FadeA = new GameObject("Fade"); s.FadeA.SetActive(false);
            // This listener is the only link from gameplay to the screen: SetFinished in
            // FinishLevel reaches Active through it.
            w.Events.EventsStates.OnFinished.AddListener(s.Active);

            // The parents are switched on only after every reference is set, so each component's
            // Awake finds its fields filled. One short step then moves the host past start-up
            // before the test acts.
            run.SetActive(true); main.SetActive(true);
            Host.Step(0.02f);
            return w;
        }

        /// <summary>The run reaches the end of its level: the module records the level complete and the gameplay finishes.</summary>
        static void FinishLevel(Awards w)
        {
            // Marks the level complete in the module, then raises the finished event. The two
            // seconds of run time let the screen open and hand out its awards before any
            // assertion.
            w.Module.NewProgressInLevel(w.Level.levelNumber);
            w.Events.SetFinished();
            Host.Run(2f);
        }

        /// <summary>
        /// Reads the integer after "Cant": in a saved card JSON. If the key is absent, the failed
        /// match gives an empty group and int.Parse throws FormatException.
        /// </summary>
        static int Cant(string json) => int.Parse(System.Text.RegularExpressions.Regex.Match(json, "\"Cant\":(\\d+)").Groups[1].Value);

        [Fact]
        public void FinishedLevelCreditsCoinsSavesScoreAwardsCardsAndOpensNextLevel()
        {
            // Level 2 of 3 with 37 coins: the credits should become 100 + 37 = 137, and the next
            // level should be 3.
            var w = Build(level: 2, lastLevel: 3, score: 5000, coins: 37, speedUpUnlocked: false);
            FinishLevel(w);

            Assert.Equal("{\"Credtis\":137}", ReadFile("/Economy/Credits.json"));
            Assert.Contains("\"score\":5000", ReadFile("/Levels/Scores.AM"));
            // SpeedUp starts locked here, so finishing the level must unlock it, save it as active
            // and show the SpeedUp New card.
            Assert.Contains("\"Active\":true", ReadFile("/Cards/SpeedUp.json"));
            Assert.True(w.Screen.blur.enabled);
            Assert.True(w.Card("Coins").gameObject.activeSelf);
            Assert.Equal("37", w.Card("Coins").Bar_Cant.text);
            Assert.True(w.Card("SpeedUp New").gameObject.activeSelf);
            Assert.True(w.Card("SpeedUp New").MainButton.interactable);
            int keep = Cant(ReadFile("/Cards/KeepPlaying.json"));
            Assert.InRange(keep, 3, 5);                                        // 1 held + 2..4 awarded for 5000 points
            // The circle shows only the cards awarded this time, which is the saved count minus
            // the one held before. A saved count of 4 shows 3.
            Assert.Equal((keep - 1).ToString(), w.Card("KeepPlaying").Circle_Cant.text);
            Assert.True(w.Card("KeepPlaying").gameObject.activeSelf);
            // Cheating stays locked because SpeedUp is the one unlocked on this level.
            Assert.False(w.Card("Cheating").gameObject.activeSelf);            // still locked: no Cheating counts
            // BlastAttack awards are random, so its card must be visible exactly when the saved
            // count rose above the one card held at the start.
            Assert.Equal(Cant(ReadFile("/Cards/BlastAttack.json")) > 1, w.Card("BlastAttack").gameObject.activeSelf);
            Assert.True(w.Next.interactable);

            // The click should show the fade at once. After 1.2 s the level number should move
            // from 2 to 3 and the Gameplay scene should be active.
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
            // Level 4 of 4 with SpeedUp already unlocked, so Cheating is the only card left to
            // unlock and SpeedUp New must stay hidden.
            var w = Build(level: 4, lastLevel: 4, score: 5000, coins: 5, speedUpUnlocked: true);
            FinishLevel(w);

            Assert.Contains("\"Active\":true", ReadFile("/Cards/Cheating.json"));
            Assert.True(w.Card("Cheating New").gameObject.activeSelf);
            Assert.False(w.Card("SpeedUp New").gameObject.activeSelf);

            w.Next.Click();
            Host.Run(1.2f);
            // On the last level the number stays at 4 and the EndGame scene loads instead.
            Assert.Equal(4, w.Level.levelNumber);
            Assert.Equal("EndGame", SceneManager.GetActiveScene().name);

            // Replays with Cheating unlocked: the Cheating count shown is the count saved (one roll a pass,
            // and rolls are random, so sixteen passes).
            for (int i = 0; i < 16; i++)
            {
                Host.Reset();
                w = Build(level: 4, lastLevel: 4, score: 5000, coins: 5, speedUpUnlocked: true);
                // before is read after Build, so the difference counts only what this finish
                // added. A hidden Cheating card must therefore mean that nothing was added.
                int before = Cant(ReadFile("/Cards/Cheating.json"));
                FinishLevel(w);
                var shown = w.Card("Cheating");
                Assert.Equal(shown.gameObject.activeSelf ? int.Parse(shown.Circle_Cant.text) : 0, Cant(ReadFile("/Cards/Cheating.json")) - before);
            }
        }

        [Fact]
        public void ScoreUnderTheMinimumCreditsTheCoinsOnceAndClosesThePanel()
        {
            // A score of 100 is below the award minimum. The coins are still credited exactly
            // once, 100 + 20 = 120, and both the bar and the main awards object end inactive.
            var w = Build(level: 1, lastLevel: 3, score: 100, coins: 20, speedUpUnlocked: false);
            FinishLevel(w);

            Assert.Equal("{\"Credtis\":120}", ReadFile("/Economy/Credits.json"));
            Assert.False(w.Screen.AwardsBar.activeSelf);
            Assert.False(w.Screen.MainAwardsObj.activeSelf);
        }

        // ---- C9: boosters and the SpeedUp skill in a run ----
        static (ControlBoosterActions, GameObject) Booster(GameObject run, float duration)
        {
            var b = Make<ControlBoosterActions>("Booster", run);
            b.elementBoosterObj = new GameObject("Element"); b.elementBoosterObj.transform.SetParent(run.transform, false); b.elementBoosterObj.SetActive(false);
            b.elementBooster = b.elementBoosterObj.AddComponent<ControlElementBooster>();
            b.elementBooster.BarProgress = Make<Image>("Bar", b.elementBoosterObj);
            b.cardBase = Asset<CardProfileBoosterType>(); b.cardBase.BoosterState.DurationActivityTimeByState = duration;
            return (b, b.elementBoosterObj);
        }

        /// <summary>
        /// Creates a pick-up with the given tag and a capsule collider. It passes the new
        /// component, an animator, a fresh position transform and the collider to wire, so each
        /// pick-up type sets its own fields.
        /// </summary>
        static GameObject PickUp<T>(string tag, GameObject run, System.Action<T, Animator, Transform, CapsuleCollider> wire) where T : MonoBehaviour
        {
            var go = new GameObject(tag) { tag = tag }; go.transform.SetParent(run.transform, false);
            var col = go.AddComponent<CapsuleCollider>();
            wire(go.AddComponent<T>(), go.AddComponent<Animator>(), new GameObject("Pos").transform, col);
            return go;
        }

        [Fact]
        public void BoostersAndSpeedUpRunTheirCyclesAndEndThem()
        {
            var run = new GameObject("Gameplay"); run.SetActive(false);
            var stats = Make<GameStatisticsCtrl>("Stats", run);
            stats.GSUI = Make<GameStatisticsUI>("HUD", run);
            stats.GSUI.ScoreCounter = Make<Text>("Score", run); stats.GSUI.CoinsCounter = Make<Text>("Coins", run);
            var data = Make<CharacterDataControl>("Controller", run);
            data.playerStatus = Make<PlayerStatusCtrl>("Status", run);
            data.playerStatus.PauseBtn = Make<Button>("Pause", run); data.playerStatus.LifeBar = Make<Image>("Life", run);
            var runner = Make<RunnerCharacterPhysics>("Runner", data.gameObject);
            runner.gameObject.tag = "Player"; runner.gameObject.AddComponent<CapsuleCollider>();
            runner.characterData = data;
            // These are the tags the runner reacts to; each pick-up below carries one of them.
            runner.SpecialObj.TagObject = new[] { "Booster/ScoreBoost", "Booster/x2Coins", "CardInWay/GoAheadPrelude" };
            var ctrl = data.gameObject.AddComponent<RunnerCharacterControl>();
            ctrl.Anim = Make<RunnerCharacterAnimation>("Agent", runner.gameObject);     // as SetCharacter does
            ctrl.Anim.Anim = ctrl.Anim.gameObject.AddComponent<Animator>(); ctrl.Anim.animParam.SpeedUp = "SpeedUp";
            // Gives the character's trails the four limb transforms they need.
            foreach (var limb in new[] { "hand_L", "hand_R", "foot_L", "foot_R" }) Set(ctrl, "character.trails." + limb, Make<Transform>(limb, runner.gameObject));

            var (score, scoreEl) = Booster(run, 2f);
            // Each cycle updates the ScoreBoost timing in the statistics and then runs its score
            // cycle. The ScoreBoost pick-up starts this booster through OnScoreBoost.
            score.BoosterCycle.AddListener(() => stats.Set_DurationCycle_BS(score)); score.BoosterCycle.AddListener(stats.BoostScoreCycle);
            data.eventsSpecialOb.OnScoreBoost.AddListener(score.ActivityProcess);
            var (x2, x2El) = Booster(run, 2f);
            // The x2Coins booster is wired the same way, through OnX2Coins and the coin cycle.
            x2.BoosterCycle.AddListener(() => stats.Set_DurationCycle_x2(x2)); x2.BoosterCycle.AddListener(stats.x2CoinsCycle);
            data.eventsSpecialOb.OnX2Coins.AddListener(x2.ActivityProcess);

            var skill = Make<ControlBoostSkillActions>("SpeedUp", run);
            skill.gameStatistics = stats; skill.runnerCtrl = ctrl;
            skill.elementBoosterObj = new GameObject("SkillElement"); skill.elementBoosterObj.transform.SetParent(run.transform, false); skill.elementBoosterObj.SetActive(false);
            skill.elementBooster = skill.elementBoosterObj.AddComponent<ControlElementBooster>();
            skill.elementBooster.BarProgress = Make<Image>("Bar", skill.elementBoosterObj);
            // The skill's card is saved as active and its state lasts 1.5 s, which the later 1.6 s
            // run exceeds.
            skill.cardBase = Asset<CardProfileBoostSkillType>(); skill.cardBase.SavedData.Active = true;
            skill.cardBase.BoostSkillState.DurationActivityTimeByState = 1.5f;

            var sbObj = PickUp<ScoreBoostObj>("Booster/ScoreBoost", run, (o, a, t, c) => { o.ScoreBoostAnim = a; o.SBAnimQuit = "Quit"; o.TimeToQuit = 0.4f; o.SBoostPos = t; o.ColiderObj = c; });
            var x2Obj = PickUp<x2CoinsObj>("Booster/x2Coins", run, (o, a, t, c) => { o.x2CoinsAnim = a; o.x2QuitAnim = "Quit"; o.TimeToQuit = 0.4f; o.x2Coins = t; o.ColliderObj = c; });
            CardOnWay card = null;
            var cardObj = PickUp<CardOnWay>("CardInWay/GoAheadPrelude", run, (o, a, t, c) => { card = o; o.CardAnim = a; o.RemoveAnim = "Remove"; o.TimeToHide = 0.4f; o.CardPos = t; o.CardCollider = c;
                o.EffectDestroy = new GameObject("Fx"); o.EffectFlare = o.gameObject.AddComponent<LensFlare>(); });
            run.SetActive(true);
            stats.IncreaseScore();
            Host.Run(0.1f);

            // Touching both pick-ups starts both boosters. After one settling step, the next step
            // should raise the score by 2 instead of 1.
            Host.Trigger("OnTriggerEnter", runner.gameObject, sbObj);
            Host.Trigger("OnTriggerEnter", runner.gameObject, x2Obj);
            Host.Step(0.02f);
            int before = stats.Score; Host.Step(0.02f);
            Assert.Equal(2, stats.Score - before);                             // score counts double
            stats.AddCoin();
            // The first coin after the pick-ups counts as 2 while x2Coins is active.
            Assert.Equal("2", stats.GSUI.CoinsCounter.text);                   // coins count double
            Assert.True(scoreEl.activeSelf && x2El.activeSelf);
            Host.Run(0.5f);
            // About 0.64 s into a 2 s booster, the bar's fill should lie between 0.5 and 0.9.
            Assert.InRange(score.elementBooster.BarProgress.fillAmount, 0.5f, 0.9f);
            Assert.False(sbObj.activeSelf || x2Obj.activeSelf);               // the pick-ups hid themselves

            // A further 1.6 s passes the 2 s duration, so both boosters must be off and the score
            // steps by 1 again. A coin then takes the count from 2 to 3.
            Host.Run(1.6f);
            Assert.False(stats.UseScoreBoost || stats.UseX2Coins || scoreEl.activeSelf || x2El.activeSelf);
            before = stats.Score; Host.Step(0.02f);
            Assert.Equal(1, stats.Score - before);
            stats.AddCoin();
            Assert.Equal("3", stats.GSUI.CoinsCounter.text);

            Set(stats, "score", 1000);
            // With a score of 1000, thirteen moves should trigger SpeedUp, setting the animator
            // flag, the speed state and the skill element. The 1.6 s that follow exceed its 1.5 s
            // duration and must clear all three.
            for (int move = 0; move < 13; move++) skill.ActivationBasedOnMove();
            Assert.True(ctrl.Anim.Anim.GetBool("SpeedUp") && ctrl.speeds.UseSpeedUp && skill.elementBoosterObj.activeSelf);
            Host.Run(1.6f);
            Assert.False(ctrl.Anim.Anim.GetBool("SpeedUp") || ctrl.speeds.UseSpeedUp || skill.elementBoosterObj.activeSelf);

            Host.Trigger("OnTriggerEnter", runner.gameObject, cardObj);
            // The card pick-up should show its destroy effect and disable its collider at once.
            // After its 0.4 s hide time, the object and its lens flare should be off.
            Assert.True(card.EffectDestroy.activeSelf);
            Assert.False(card.CardCollider.enabled);
            Host.Run(0.5f);
            Assert.False(cardObj.activeSelf || card.EffectFlare.enabled);
            Assert.DoesNotContain(Debug.Messages, m => m.type == LogType.Exception);
        }
    }
}
