using BookLevels;
using GameplayBasics;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The run (jobs R1-R5, R9, R10): the gameplay scene's objects, started as the engine would.</summary>
    public class RunTests : TestWorld
    {
        // A component on a game object that is not yet active, so the test can wire it before Awake.
        static T Off<T>(string name = null, GameObject parent = null) where T : Component
        {
            var go = new GameObject(name ?? typeof(T).Name);
            go.SetActive(false);
            if (parent != null) go.transform.SetParent(parent.transform, false);
            return go.AddComponent<T>();
        }

        static GameObject Obj(string name, bool active = true)
        {
            var go = new GameObject(name);
            go.SetActive(active);
            return go;
        }

        // The level module: level i+1 at the given progress, best scores kept under /Levels.
        static LevelEnvironmentSettings Level(int number, params float[] progress)
        {
            var module = Asset<ModuleLevelsBook>();
            module.Levels = new SimpleBookLevelProfile[progress.Length];
            for (int i = 0; i < progress.Length; i++)
            {
                var l = module.Levels[i] = Asset<SimpleBookLevelProfile>();
                l.levelNumber = i + 1;
                l.MaxSpeedLevel = 20;
                Set(l.Progress, "state", progress[i]);
            }
            Set(module, "DataPath.path", "/Levels"); Set(module, "DataPath.fileName", "/Progress");
            Set(module, "DataPath_BS.path", "/Levels"); Set(module, "DataPath_BS.fileName", "/Scores");
            System.IO.Directory.CreateDirectory(Application.persistentDataPath + "/Levels");
            var settings = Asset<LevelEnvironmentSettings>();
            settings.SetNewLevelSettings(number, module);
            return settings;
        }

        static void NoErrors()
        {
            var errors = Debug.Messages.FindAll(m => m.type == LogType.Exception || m.type == LogType.Error);
            if (errors.Count > 0) Assert.Fail(string.Join("\n", errors.ConvertAll(m => m.message)));
        }

        // The gameplay scene's lobby: side panel (status marker + action buttons), title bar, shade, card config.
        sealed class LobbyScene
        {
            public BaseGameplayEvents Game;
            public GameplayLobbyControl Lobby;
            public StatusMarkerPanel Marker;
            public BasicActionButtons Actions;
            public TitleBarLevelInfoCtrl Title;
            public BaseShadeOfTheUI Shade;
        }

        // Hierarchy as the scene holds it: Lobby > SidePanel > (StatusMarker, Buttons), Lobby > TitleBar, CardConfig.
        static LobbyScene BuildLobby(LevelEnvironmentSettings level)
        {
            var s = new LobbyScene { Game = Make<BaseGameplayEvents>("Gameplay") };
            var l = s.Lobby = Off<GameplayLobbyControl>("Lobby");
            var side = Off<SideControlPanel>("SidePanel", l.gameObject);
            s.Marker = Make<StatusMarkerPanel>("StatusMarker", side.gameObject);
            s.Marker.Anim = s.Marker.gameObject.AddComponent<Animator>();
            Set(s.Marker, "expand", "Expand"); Set(s.Marker, "retract", "Retract"); Set(s.Marker, "quit", "Quit");
            Set(s.Marker, "TimeRemove", 0.2f);
            var a = s.Actions = Make<BasicActionButtons>("Buttons", side.gameObject);
            a.BaseGameplay = s.Game;
            a.PlayBtn = Make<Button>("Play"); a.PlayObj = a.PlayBtn.gameObject;
            a.RestartBtn = Make<Button>("Restart"); a.RestartObj = a.RestartBtn.gameObject;
            a.MusicBtn = Make<Button>("Music"); a.ExitBtn = Make<Button>("Exit");
            foreach (var b in new[] { a.PlayBtn, a.RestartBtn, a.MusicBtn, a.ExitBtn }) b.interactable = false;
            Set(a, "StartTime", 0.2f); Set(a, "LowInteTime", 0.1f);
            side.BaseGameplay = s.Game; side.StatusMaker = s.Marker; side.BasicActions = a;
            side.OnActive.AddListener(() => s.Marker.gameObject.SetActive(true));
            side.OnActive.AddListener(side.ShowButtons);

            var t = s.Title = Off<TitleBarLevelInfoCtrl>("TitleBar", l.gameObject);
            t.LevelSettings = level;
            t.LevelNumer = Make<Text>("LevelNumber");
            t.FinalVignettes = Off<PanelsBasedButton>("FinalVignettes", t.gameObject);
            t.FinalVignettes.buttonAnim = t.FinalVignettes.gameObject.AddComponent<Animator>();
            Set(t, "Anim", new TelneTec.AnimationProperties { Anim = t.gameObject.AddComponent<Animator>(), QuitAnim = "Quit" });
            s.Shade = Make<BaseShadeOfTheUI>("Shade");
            s.Shade.BaseShadeObj = s.Shade.gameObject; s.Shade.BaseShadeAnim = s.Shade.gameObject.AddComponent<Animator>();
            l.BaseGameplay = s.Game; l.LevelSettings = level; l.SidePanel = side; l.TitleBar = t;
            l.BackgroundShadow = s.Shade; l.CardConfig = Off<Button>("CardConfig", l.gameObject);
            l.LowTime = 0.1f; l.HalfTime = 0.2f; l.HighTime = 0.2f;
            a.PlayBtn.onClick.AddListener(l.MainButtonPlay);
            l.gameObject.SetActive(true);
            return s;
        }

        [Fact]
        public void R1_PlayPauseAndResumeFromTheLobby()
        {
            var s = BuildLobby(Level(1, 1f, 0f));
            var game = s.Game;
            game.startGameplayData.InitialWaiting = 0.5f;
            game.startGameplayData.threeTimes.HalfTime = 0.3f;
            game.inPausedState.threeTimes.HalfTime = 0.2f;
            int started = 0, shownInPause = 0;
            game.startGameplayData.Call3DControllers.AddListener(() => started++);
            var countdown = Off<CountdownControl>("Countdown");
            countdown.BaseObject = countdown.gameObject; countdown.CountdownDuration = 1f;
            countdown.WhenAccountFinished.AddListener(game.RemovePause);
            var pauseBtn = Make<Button>("Pause");
            pauseBtn.onClick.AddListener(game.SetPause);
            game.inPausedState.CallUI.AddListener(() => s.Lobby.gameObject.SetActive(true));
            game.inPausedState.CallUI.AddListener(s.Lobby.showLobby);
            game.inPausedState.toRemoveCallUI.AddListener(() => countdown.gameObject.SetActive(true));
            s.Lobby.ShowInPause.AddListener(() => shownInPause++);
            Button play = s.Actions.PlayBtn, cardConfig = s.Lobby.CardConfig;

            // The lobby opens: side panel expands, level number shown, card config open (level 1 done).
            s.Lobby.Active();
            Host.Run(1f);
            Assert.True(s.Marker.Anim.IsTriggerSet("Expand"));
            Assert.Equal("1", s.Title.LevelNumer.text);
            Assert.True(play.interactable && s.Actions.MusicBtn.interactable);
            Assert.True(cardConfig.gameObject.activeSelf && cardConfig.interactable);

            // Play: the lobby leaves and the run starts.
            play.Click();
            Host.Run(1.5f);
            Assert.Equal(StateGameplay.RunningGame, game.CurrentState);
            Assert.Equal(1, started);
            Assert.False(s.Lobby.gameObject.activeSelf);
            Assert.False(s.Shade.gameObject.activeSelf);
            Assert.False(play.interactable);

            // Pause: time stops and the lobby comes back with Play; card config stays closed while running.
            pauseBtn.Click();
            Host.Run(1f);
            Assert.Equal(0f, Time.timeScale);
            Assert.Equal(1, shownInPause);
            Assert.True(play.interactable);
            Assert.False(cardConfig.interactable);

            // Resume: the lobby leaves, the countdown runs in real time, then time flows again.
            play.Click();
            Host.Run(0.5f);
            Assert.True(countdown.gameObject.activeSelf);
            Assert.Equal(0f, Time.timeScale);
            Host.Run(1f);
            Assert.False(countdown.gameObject.activeSelf);
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal(1, started);
            NoErrors();
        }

        [Fact]
        public void R1_CardConfigStaysClosedWhileTheSidePanelIsRetracted()
        {
            var s = BuildLobby(Level(1, 1f));
            s.Lobby.Active();
            Host.Run(1f);
            s.Lobby.HideLobby();
            Host.Run(0.5f);
            Assert.True(s.Marker.Anim.IsTriggerSet("Retract"));
            Assert.False(s.Lobby.CardConfig.interactable);
            s.Lobby.Active();
            Host.Run(0.5f);
            Assert.False(s.Lobby.CardConfig.interactable);
            s.Lobby.showLobby();
            Host.Run(0.5f);
            Assert.True(s.Lobby.CardConfig.interactable);
            NoErrors();
        }

        [Fact]
        public void R10_HitStopFreezesTimeAndEasesItBack()
        {
            var effect = Make<TimePauseEffect>();
            effect.ScaleTime();
            Host.Run(0.15f);
            Assert.Equal(0f, Time.timeScale);
            Host.Run(0.1f);
            Assert.InRange(Time.timeScale, 0.03f, 0.999f);
            Host.Run(0.5f);
            Assert.Equal(1f, Time.timeScale);

            effect.FadeTimeScale();
            Assert.InRange(Time.timeScale, 0f, 0.5f);
            Host.Run(0.5f);
            Assert.Equal(1f, Time.timeScale);

            // The next hit stops time again for its full hold.
            effect.ScaleTime();
            Host.Run(0.15f);
            Assert.Equal(0f, Time.timeScale);
        }
    }
}
