/*
 * Builds the gameplay scene's lobby, runner, agent spawner, coins and score, HUD and hit-stop
 * effect by hand, then drives them through the TestWorld host by advancing simulated time with
 * Host.Run and Host.Step. Builders such as Off, BuildLobby, BuildRunner, Controls and Running fill
 * fields and add listeners while objects are still inactive, and activate them only once the graph
 * is complete. Input comes from the static Input.Axes and Input.touches tables, which the
 * constructor empties before each test. Time.timeScale, Debug.Messages and the files under
 * Application.persistentDataPath are shared static state. Most tests end with NoErrors, so any
 * logged error or exception fails them.
 */
using System.Linq;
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
            // The object is made inactive before AddComponent, so the component's Awake waits
            // until the caller sets it active. When no name is given, the object takes the
            // component type's name.
            var go = new GameObject(name ?? typeof(T).Name);
            go.SetActive(false);
            // Passing false keeps the local position, so the child sits at its parent's origin. A
            // child added here stays inactive even under an active parent, because its own active
            // flag is off.
            if (parent != null) go.transform.SetParent(parent.transform, false);
            return go.AddComponent<T>();
        }

        /// <summary>
        /// A bare object whose active flag the tested code toggles. The tests then read activeSelf
        /// to see what was shown or hidden.
        /// </summary>
        static GameObject Obj(string name, bool active = true)
        {
            var go = new GameObject(name);
            go.SetActive(active);
            return go;
        }

        // The level module: level i+1 at the given progress, best scores kept under /Levels.
        static LevelEnvironmentSettings Level(int number, params float[] progress)
        {
            // Makes one level profile for each progress value, numbered from 1. For example,
            // Level(2, 1f, 0.6f) makes level 1 complete and level 2 at 0.6, and selects level 2.
            var module = Asset<ModuleLevelsBook>();
            module.Levels = new SimpleBookLevelProfile[progress.Length];
            for (int i = 0; i < progress.Length; i++)
            {
                var l = module.Levels[i] = Asset<SimpleBookLevelProfile>();
                l.levelNumber = i + 1;
                // R3 expects the runner's MaxSpeed to be 20 while the spawned prefab carries 30,
                // so this level value is the one that reaches the runner.
                l.MaxSpeedLevel = 20;
                Set(l.Progress, "state", progress[i]);
            }
            // R5 reads the saved best score back from /Levels/Scores.AM, so these path and file
            // name pairs decide where that file lands.
            Set(module, "DataPath.path", "/Levels"); Set(module, "DataPath.fileName", "/Progress");
            Set(module, "DataPath_BS.path", "/Levels"); Set(module, "DataPath_BS.fileName", "/Scores");
            // Makes sure the folder exists under the persistent data path before anything is saved
            // into it.
            System.IO.Directory.CreateDirectory(Application.persistentDataPath + "/Levels");
            var settings = Asset<LevelEnvironmentSettings>();
            // Selects the level with this number from the module just built. The lobby, title bar,
            // progress panel and runner all read these settings.
            settings.SetNewLevelSettings(number, module);
            return settings;
        }

        static void NoErrors()
        {
            // Error and Exception entries fail the test; warnings and plain logs do not.
            var errors = Debug.Messages.FindAll(m => m.type == LogType.Exception || m.type == LogType.Error);
            // Joins every collected message into one failure, so a single run reports all of them.
            if (errors.Count > 0) Assert.Fail(string.Join("\n", errors.ConvertAll(m => m.message)));
        }

        // The gameplay scene's lobby: side panel (status marker + action buttons), title bar, shade, card config.
        sealed class LobbyScene
        {
            /// <summary>
            /// References the tests assert on after BuildLobby returns. Lobby and Title come from
            /// Off, so they stay inactive until the lobby is switched on.
            /// </summary>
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
            // Gameplay is created active at once, while the lobby waits inactive until all of its
            // references are set.
            var s = new LobbyScene { Game = Make<BaseGameplayEvents>("Gameplay") };
            var l = s.Lobby = Off<GameplayLobbyControl>("Lobby");
            // The side panel sits under the inactive lobby and is inactive itself. Its children
            // are wired before either of them wakes.
            var side = Off<SideControlPanel>("SidePanel", l.gameObject);
            s.Marker = Make<StatusMarkerPanel>("StatusMarker", side.gameObject);
            s.Marker.Anim = s.Marker.gameObject.AddComponent<Animator>();
            // Trigger names for the marker's animator. R1 checks for Expand and the second lobby
            // test checks for Retract.
            Set(s.Marker, "expand", "Expand"); Set(s.Marker, "retract", "Retract"); Set(s.Marker, "quit", "Quit");
            // These short delays let the Host.Run calls in the tests stay under a second or two.
            Set(s.Marker, "TimeRemove", 0.2f);
            var a = s.Actions = Make<BasicActionButtons>("Buttons", side.gameObject);
            a.BaseGameplay = s.Game;
            a.PlayBtn = Make<Button>("Play"); a.PlayObj = a.PlayBtn.gameObject;
            a.RestartBtn = Make<Button>("Restart"); a.RestartObj = a.RestartBtn.gameObject;
            a.MusicBtn = Make<Button>("Music"); a.ExitBtn = Make<Button>("Exit");
            // The buttons start non-interactable. R1 expects Play and Music to be interactable
            // once the lobby has opened, so the lobby flow is what turns them on.
            foreach (var b in new[] { a.PlayBtn, a.RestartBtn, a.MusicBtn, a.ExitBtn }) b.interactable = false;
            Set(a, "StartTime", 0.2f); Set(a, "LowInteTime", 0.1f);
            side.BaseGameplay = s.Game; side.StatusMaker = s.Marker; side.BasicActions = a;
            // The two listeners run in the order they are added. The marker object is made active
            // before ShowButtons runs.
            side.OnActive.AddListener(() => s.Marker.gameObject.SetActive(true));
            side.OnActive.AddListener(side.ShowButtons);

            // The title bar is also inactive under the lobby. R1 expects its LevelNumer text to
            // read "1" for level 1.
            var t = s.Title = Off<TitleBarLevelInfoCtrl>("TitleBar", l.gameObject);
            t.LevelSettings = level;
            t.LevelNumer = Make<Text>("LevelNumber");
            t.FinalVignettes = Off<PanelsBasedButton>("FinalVignettes", t.gameObject);
            t.FinalVignettes.buttonAnim = t.FinalVignettes.gameObject.AddComponent<Animator>();
            // Animation settings for the title bar, with the trigger it uses to quit.
            Set(t, "Anim", new TelneTec.AnimationProperties { Anim = t.gameObject.AddComponent<Animator>(), QuitAnim = "Quit" });
            s.Shade = Make<BaseShadeOfTheUI>("Shade");
            // The shade controls its own object. R1 expects that object to be inactive once Play
            // starts the run.
            s.Shade.BaseShadeObj = s.Shade.gameObject; s.Shade.BaseShadeAnim = s.Shade.gameObject.AddComponent<Animator>();
            l.BaseGameplay = s.Game; l.LevelSettings = level; l.SidePanel = side; l.TitleBar = t;
            l.BackgroundShadow = s.Shade; l.CardConfig = Off<Button>("CardConfig", l.gameObject);
            // Lobby transition times, kept short so the one-second runs in the tests are enough.
            l.LowTime = 0.1f; l.HalfTime = 0.2f; l.HighTime = 0.2f;
            // The same Play button starts the run from the lobby and, in R1, resumes it from
            // pause.
            a.PlayBtn.onClick.AddListener(l.MainButtonPlay);
            // Activation comes last, so the lobby's Awake and OnEnable see every reference filled
            // in.
            l.gameObject.SetActive(true);
            return s;
        }

        [Fact]
        public void R1_PlayPauseAndResumeFromTheLobby()
        {
            // Level 1 at full progress and level 2 at 0. The completed level 1 is why the card
            // config is expected to open in the lobby.
            var s = BuildLobby(Level(1, 1f, 0f));
            var game = s.Game;
            // An initial wait of 0.5 s plus a half-time of 0.3 s fits inside the 1.5 s run after
            // Play.
            game.startGameplayData.InitialWaiting = 0.5f;
            game.startGameplayData.threeTimes.HalfTime = 0.3f;
            game.inPausedState.threeTimes.HalfTime = 0.2f;
            int started = 0, shownInPause = 0;
            // Counts starts of the 3D controllers. It must still be 1 after resuming, so a resume
            // does not start the run a second time.
            game.startGameplayData.Call3DControllers.AddListener(() => started++);
            var countdown = Off<CountdownControl>("Countdown");
            countdown.BaseObject = countdown.gameObject; countdown.CountdownDuration = 1f;
            // The countdown lasts 1 s and calls RemovePause when it ends. That call is what brings
            // timeScale back to 1.
            countdown.WhenAccountFinished.AddListener(game.RemovePause);
            var pauseBtn = Make<Button>("Pause");
            pauseBtn.onClick.AddListener(game.SetPause);
            // The lobby object is reactivated before showLobby runs, so showLobby acts on an
            // active object.
            game.inPausedState.CallUI.AddListener(() => s.Lobby.gameObject.SetActive(true));
            game.inPausedState.CallUI.AddListener(s.Lobby.showLobby);
            // Leaving pause shows the countdown object, which then runs while timeScale is still
            // 0.
            game.inPausedState.toRemoveCallUI.AddListener(() => countdown.gameObject.SetActive(true));
            // Counts the lobby's ShowInPause event. Pausing once must raise it exactly once.
            s.Lobby.ShowInPause.AddListener(() => shownInPause++);
            Button play = s.Actions.PlayBtn, cardConfig = s.Lobby.CardConfig;

            // The lobby opens: side panel expands, level number shown, card config open (level 1 done).
            s.Lobby.Active();
            // One second is enough for the lobby's open sequence, whose delays are at most 0.2 s.
            Host.Run(1f);
            Assert.True(s.Marker.Anim.IsTriggerSet("Expand"));
            Assert.Equal("1", s.Title.LevelNumer.text);
            Assert.True(play.interactable && s.Actions.MusicBtn.interactable);
            Assert.True(cardConfig.gameObject.activeSelf && cardConfig.interactable);

            // Play: the lobby leaves and the run starts.
            play.Click();
            Host.Run(1.5f);
            // 1.5 s after Play, the state must be RunningGame and the lobby and shade must be
            // hidden.
            Assert.Equal(StateGameplay.RunningGame, game.CurrentState);
            Assert.Equal(1, started);
            Assert.False(s.Lobby.gameObject.activeSelf);
            Assert.False(s.Shade.gameObject.activeSelf);
            Assert.False(play.interactable);

            // Pause: time stops and the lobby comes back with Play; card config stays closed while running.
            pauseBtn.Click();
            Host.Run(1f);
            // Pausing sets the global timeScale to 0, which the later resume steps depend on.
            Assert.Equal(0f, Time.timeScale);
            Assert.Equal(1, shownInPause);
            Assert.True(play.interactable);
            // The lobby is back, but the card config must stay non-interactable while a run is in
            // progress.
            Assert.False(cardConfig.interactable);

            // Resume: the lobby leaves, the countdown runs in real time, then time flows again.
            play.Click();
            // After 0.5 s the countdown is showing and time is still frozen. The countdown
            // therefore advances even with timeScale at 0.
            Host.Run(0.5f);
            Assert.True(countdown.gameObject.activeSelf);
            Assert.Equal(0f, Time.timeScale);
            // One more second takes the countdown past its 1 s duration, so it hides, RemovePause
            // restores timeScale to 1, and the start count is still 1.
            Host.Run(1f);
            Assert.False(countdown.gameObject.activeSelf);
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal(1, started);
            NoErrors();
        }

        [Fact]
        public void R1_CardConfigStaysClosedWhileTheSidePanelIsRetracted()
        {
            // A single level that is complete, so the card config is open when the lobby opens.
            var s = BuildLobby(Level(1, 1f));
            s.Lobby.Active();
            Host.Run(1f);
            // Hiding the lobby retracts the side panel, and the card config must then be closed.
            s.Lobby.HideLobby();
            Host.Run(0.5f);
            Assert.True(s.Marker.Anim.IsTriggerSet("Retract"));
            Assert.False(s.Lobby.CardConfig.interactable);
            // Calling Active again while the panel is retracted does not reopen the card config.
            // Only showLobby brings it back.
            s.Lobby.Active();
            Host.Run(0.5f);
            Assert.False(s.Lobby.CardConfig.interactable);
            s.Lobby.showLobby();
            Host.Run(0.5f);
            Assert.True(s.Lobby.CardConfig.interactable);
            NoErrors();
        }

        /// <summary>
        /// xUnit builds a new instance for each test, so this clears held axes and touches left by
        /// a previous test.
        /// </summary>
        public RunTests() { Input.Axes.Clear(); Input.touches = new Touch[0]; }

        static Transform Child(string name, GameObject parent, float x = 0f)
        {
            // A child transform at local x. The lanes use the offset, and the bones and trails use
            // 0.
            var t = new GameObject(name).transform;
            t.SetParent(parent.transform, false);
            t.localPosition = new Vector3(x, 0, 0);
            return t;
        }

        // An agent as its prefab holds it: animator with its parameters, audio, damages, speeds and bones.
        static GameObject AgentPrefab(string name, float maxSpeed = 30f)
        {
            // An active scene object that serves as the prefab the spawner and SetCharacter use.
            // R3 expects clones of it named with "(Clone)".
            var go = new GameObject(name);
            var a = go.AddComponent<RunnerCharacterAnimation>();
            a.Anim = go.AddComponent<Animator>();
            a.Audio = go.AddComponent<RunnerCharacterAudio>();
            // Sets each public field of the parameter set to its own name, so animator parameters
            // are named after the fields. The tests then check triggers such as Jump, Slide and
            // LatJump_L by those names.
            foreach (var f in typeof(CharacterAnimationParameters).GetFields()) f.SetValue(a.animParam, f.Name);
            // Damage steps of 0.1, 0.3 and 0.5. R4 expects a graze to take life from 1 to 0.9 and
            // a blocked side jump to take it from 1 to 0.7. R3 expects MinimalLife to equal the
            // 0.1 step.
            Set(a.Aspects, "softDamage", 0.1f); Set(a.Aspects, "mediumDamage", 0.3f); Set(a.Aspects, "strongDamage", 0.5f);
            // An initial velocity of 10 is why R2 expects BaseSpeed between 10.4 and 10.6 after a
            // second. R3 expects the travel speed of 12 to reach Pos.travelSpeed.
            Set(a.Speeds, "initialVelocity", 10f); Set(a.Speeds, "maxSpeed", maxSpeed); Set(a.Speeds, "stateSpeedUp", 15f);
            Set(a.Speeds, "travelSpeed", 12f); Set(a.Speeds, "slowIncrease", 0.5f); Set(a.Speeds, "rapidIncrease", 1f);
            // Each bone is an empty child at the agent's origin. R3 expects the runner's hand_L
            // trail to be found under handL once the agent is spawned.
            a.bones.hips = Child("hips", go); a.bones.handL = Child("handL", go); a.bones.handR = Child("handR", go);
            a.bones.footL = Child("footL", go); a.bones.footR = Child("footR", go);
            return go;
        }

        sealed class RunnerScene
        {
            /// <summary>
            /// Parts of one runner scene, returned by BuildRunner so the tests can assert on them.
            /// </summary>
            public RunnerCharacterControl Ctrl;
            public RunnerCharacterPhysics Physics;
            public CharacterDataControl Data;
            public PlayerStatusCtrl Status;
            public ControllingCameraBehavior Camera;
            public GameObject LowLife;
            /// <summary>
            /// Reaches the animator of the current agent. It only resolves after SetCharacter or
            /// the spawner has set Ctrl.Anim.
            /// </summary>
            public Animator AgentAnim => Ctrl.Anim.Anim;
        }

        /// <summary>
        /// The same four tags count as obstacles for both the runner's physics and each lane
        /// detector.
        /// </summary>
        static readonly string[] ObstacleTags = { "TrainingArea/LowBlock", "TrainingArea/HighBlocking", "TrainingArea/ClosedArea", "TrainingArea/ClosedWallWood" };

        // Runner > CharacterPos > Physics (tag Player); lanes at x -2, 0, 2 with their detectors; HUD life bar.
        static RunnerScene BuildRunner(LevelEnvironmentSettings level)
        {
            var r = new RunnerScene();
            // The runner is created active. Its level settings and position transform are assigned
            // right after creation.
            var c = r.Ctrl = Make<RunnerCharacterControl>("Runner");
            c.levelSettings = level;
            c.ControllerPosition = c.transform;
            c.character.ObjectPos = Child("CharacterPos", c.gameObject);
            r.Physics = Make<RunnerCharacterPhysics>("Physics", c.character.ObjectPos.gameObject);
            // The Player tag matches the PlayerTag that R5 gives the floating coin, which is how
            // that coin recognises the runner.
            r.Physics.tag = "Player";
            r.Physics.gameObject.AddComponent<BoxCollider>();
            // The coin tag matches the tag R5 puts on both coin objects.
            r.Physics.SpecialObj.TagObject = new[] { "SpecialObject/SimpleCoins" };
            r.Physics.Obstacles.TagObject = ObstacleTags;
            r.Physics.TimeStrike = 0.3f;
            c.Physics = r.Physics;
            // The default position sits under the physics object, which R3 expects to become the
            // spawned agent's parent.
            c.character.DefaultPos = Child("DefaultPos", r.Physics.gameObject);
            // Trail points are set by field name on the character's trails. R3 later finds hand_L
            // under the agent's handL bone.
            foreach (var n in new[] { "hand_L", "hand_R", "foot_L", "foot_R" }) Set(c.character.trails, n, Child(n, c.gameObject));

            // The status panel stays inactive until its buttons, bars and texts are assigned, and
            // is activated once they are.
            var st = r.Status = Off<PlayerStatusCtrl>("PlayerStatus");
            st.PauseBtn = Make<Button>("Pause");
            st.LifeBar = Make<Image>("LifeBar");
            // The red bar starts hidden. R4 expects it to show on a hit and to hide again within
            // 0.6 s, given its 0.3 s visible time.
            st.RedBarObj = new[] { Obj("RedBar", false) };
            st.LifeRedBar = new[] { st.RedBarObj[0].AddComponent<Image>() };
            st.RedBarVisibleTime = 0.3f;
            st.Panel = Make<Flex.SimpleFlexAnimation>("StatusPanel", st.gameObject);
            st.Panel.Anim = st.Panel.gameObject.AddComponent<Animator>();
            st.AgentName = Make<Text>("AgentName"); st.AgentProfile = Make<Image>("AgentProfile");
            st.gameObject.SetActive(true);
            // The low-life screen is inactive. Its 0.5 s duration ends before the 0.6 s wait in
            // R4.
            var low = Off<ScreenLowerLife>("LowLife");
            low.Duration = 0.5f;
            r.LowLife = low.gameObject;
            var d = r.Data = Make<CharacterDataControl>("CharacterData");
            d.playerStatus = st;
            d.screenLowerLife = new[] { r.LowLife };
            // The chained assignment gives the physics and the controller one shared data object,
            // so hits and the status panel see the same life value.
            r.Physics.characterData = c.characterData = d;

            var cam = r.Camera = Make<ControllingCameraBehavior>("Camera");
            cam.Ctrl = c;
            cam.CameraAnim = cam.gameObject.AddComponent<Animator>();
            cam.CameraPosAnim = Make<Animator>("CameraPos");
            // Each public string field of the camera is set to its own name. Its animator
            // parameters are therefore InGamePlay, CamPos, ShockCamera and so on, as the tests
            // check.
            foreach (var f in typeof(ControllingCameraBehavior).GetFields())
                if (f.FieldType == typeof(string)) f.SetValue(cam, f.Name);
            // R2 expects InGamePlay to be set right after the start and cleared within the
            // following second.
            cam.LatenciaDeTiempo = 0.5f;
            c.cameraCtrl = cam;
            c.shadowScript = Make<ShadowPlayer>("Shadow");

            var lanes = Make<Transform>("Lanes", c.gameObject).gameObject;
            // Builds one lane at local x with its obstacle detector and gizmo. The index n, which
            // is -1, 0 or 1, also becomes the gizmo's lane number.
            Transform Lane(int n, float x, out LaneDetector det)
            {
                var t = Child("Lane" + n, lanes, x);
                det = t.gameObject.AddComponent<LaneDetector>();
                det.obstacles.TagObject = ObstacleTags;
                det.gizmo = t.gameObject.AddComponent<LaneGizmo>();
                det.gizmo.RunnerCtrl = c; det.gizmo.LaneDetector = n;
                t.gameObject.AddComponent<BoxCollider>();
                return t;
            }
            // The lanes sit at x -2, 0 and 2. R2 expects lane -1 to put the character at x -2.
            c.Pos.LeftPos = Lane(-1, -2f, out c.Pos.LeftDetect);
            c.Pos.CenterPos = Lane(0, 0f, out c.Pos.CenterDetect);
            c.Pos.RightPos = Lane(1, 2f, out c.Pos.RightDetect);
            // Lane indexes run from -1 on the left to 1 on the right, with a 0.3 s timer for each
            // side jump.
            Set(c.Pos, "left", -1); Set(c.Pos, "right", 1);
            Set(c.Pos, "sideJumpTimer", 0.3f);
            c.speeds.Deceleration = 0.2f; c.speeds.ReduceTo = 2f;
            return r;
        }

        // The touch and keyboard controls as the scene wires them to the runner.
        static BasicGameControls Controls(RunnerScene r)
        {
            var g = Make<BasicGameControls>("Controls");
            g.touchCtrl.interactionUI = g.gameObject.AddComponent<LighthouseInteractionUI>();
            g.touchCtrl.TimeTouch = 0.5f; g.touchCtrl.Area.MinSize = 5; g.touchCtrl.Area.MaxSize = 1024;
            g.keyboardCtrl.keyboardActive = true; g.keyboardCtrl.timeOutReset = 0.2f;
            // Pairs the keyboard and touch events for each direction, so both input paths call the
            // same runner action.
            foreach (var (k, t) in new[] { (g.keyboardCtrl.Up, g.touchCtrl.Up), (g.keyboardCtrl.Down, g.touchCtrl.Down),
                                           (g.keyboardCtrl.Left, g.touchCtrl.Left), (g.keyboardCtrl.Right, g.touchCtrl.Right) })
            {
                // Picks the action by comparing event references, and anything that is not Up,
                // Down or Left gets Right. The cast gives the conditional expression a delegate
                // type, which method groups alone lack.
                var action = k == g.keyboardCtrl.Up ? r.Ctrl.Up_Action : k == g.keyboardCtrl.Down ? r.Ctrl.Down_Action
                           : k == g.keyboardCtrl.Left ? (UnityEngine.Events.UnityAction)r.Ctrl.Left_Action : r.Ctrl.Right_Action;
                k.AddListener(action); t.AddListener(action);
            }
            // Moves the camera after each applied input. R2 expects CamPos to follow the lane.
            g.AfterApplyingEvent.AddListener(r.Camera.UpdatePositionCamera);
            return g;
        }

        /// <summary>
        /// Holds the axis for a single 1/60 s step and then releases it, which makes a tap rather
        /// than a held key.
        /// </summary>
        static void Key(string axis, float value)
        {
            Input.Axes[axis] = value;
            Host.Step(1f / 60f);
            Input.Axes.Clear();
        }

        /// <summary>
        /// A three-frame swipe: it begins at (100, 300), then moves and ends at the offset point.
        /// Swipe(0, 200), for example, ends at (100, 500), an upward swipe.
        /// </summary>
        static void Swipe(float dx, float dy)
        {
            Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(100, 300) } };
            Host.Step(1f / 60f);
            foreach (var phase in new[] { TouchPhase.Moved, TouchPhase.Ended })
            {
                Input.touches = new[] { new Touch { phase = phase, position = new Vector2(100 + dx, 300 + dy) } };
                Host.Step(1f / 60f);
            }
            // Clears the touches so the next step sees no finger down.
            Input.touches = new Touch[0];
        }

        [Fact]
        public void R2_KeysAndSwipesMoveTheRunnerWhileItSpeedsUp()
        {
            // Level 1 is not complete; only the runner's speeds and lanes matter here.
            var r = BuildRunner(Level(1, 0f));
            r.Ctrl.SetCharacter(AgentPrefab("Agent"));
            var controls = Controls(r);
            // The runner starts first, then input detection begins.
            r.Ctrl.StartGameplayProcess();
            controls.StartDetection();
            Assert.True(r.Camera.CameraAnim.GetBool("InGamePlay"));
            Host.Run(1f);
            Assert.False(r.Camera.CameraAnim.GetBool("InGamePlay"));
            // Starting at 10 and speeding up slowly, the runner covers about 10 units in the first
            // second, so z lands between 10 and 10.5.
            Assert.InRange(r.Ctrl.speeds.BaseSpeed, 10.4f, 10.6f);
            Assert.InRange(r.Ctrl.transform.position.z, 10f, 10.5f);

            // Left key: a side jump into the left lane; the camera follows the lane.
            Key("Horizontal", -1f);
            // Half a second outlasts the 0.3 s side-jump timer, so the move to lane -1 has
            // finished.
            Host.Run(0.5f);
            Assert.True(r.AgentAnim.IsTriggerSet("LatJump_L"));
            Assert.Equal(-1, r.Ctrl.Pos.Current);
            Assert.Equal(-2f, r.Ctrl.character.ObjectPos.position.x);
            Assert.Equal(-1, r.Camera.CameraPosAnim.GetInteger("CamPos"));

            // Swipe up jumps, swipe down slides, swipe right goes back to the centre lane.
            Swipe(0, 200);
            // A jump sets AboveJump, and the following slide clears it.
            Assert.True(r.AgentAnim.IsTriggerSet("Jump"));
            Assert.True(r.Ctrl.Anim.AboveJump);
            Swipe(0, -200);
            Assert.True(r.AgentAnim.IsTriggerSet("Slide"));
            Assert.False(r.Ctrl.Anim.AboveJump);
            Host.Run(0.5f);
            Swipe(200, 0);
            Host.Run(0.5f);
            Assert.Equal(0, r.Ctrl.Pos.Current);
            Assert.Equal(0f, r.Ctrl.character.ObjectPos.position.x);
            // By now, about 2.5 s into the run, base speed has risen past 11.
            Assert.True(r.Ctrl.speeds.BaseSpeed > 11f);
            NoErrors();
        }

        [Fact]
        public void R2_ASecondSwipeRedirectsALaneChangeAndPausedInputIsIgnored()
        {
            var r = BuildRunner(Level(1, 0f));
            r.Ctrl.SetCharacter(AgentPrefab("Agent"));
            var controls = Controls(r);
            r.Ctrl.StartGameplayProcess();
            controls.StartDetection();
            // A warm-up so the runner is already moving before the first input.
            Host.Run(0.5f);

            Key("Horizontal", -1f);
            Host.Run(0.05f);
            // Only 0.05 s after the tap, the body is between lanes, partway toward x -2.
            Assert.InRange(r.Ctrl.character.ObjectPos.position.x, -1.9f, -0.1f);
            Swipe(200, 0);
            Host.Run(0.5f);
            // The right swipe made mid-move ends the lane change in lane 1 at x 2.
            Assert.Equal(1, r.Ctrl.Pos.Current);
            Assert.Equal(2f, r.Ctrl.character.ObjectPos.position.x);

            // A press towards the edge it is leaving does not stop the move on the way.
            Key("Horizontal", -1f);
            Host.Run(0.05f);
            Swipe(200, 0);
            Host.Run(0.5f);
            // From lane 1, a left tap followed by a right swipe mid-move is expected to end in
            // lane 0.
            Assert.Equal(0, r.Ctrl.Pos.Current);
            Assert.Equal(0f, r.Ctrl.character.ObjectPos.position.x);

            // Freezing time stands for pause. Neither the tap nor the swipe may move the runner or
            // set Jump.
            Time.timeScale = 0;
            Key("Horizontal", -1f);
            Swipe(0, 200);
            Host.Run(0.5f);
            Assert.Equal(0, r.Ctrl.Pos.Current);
            Assert.False(r.AgentAnim.IsTriggerSet("Jump"));
            NoErrors();
        }

        [Fact]
        public void R3_TheChosenAgentIsSpawnedIntoTheRun()
        {
            string[] names = { "Bite", "Dargy", "Lilith", "MrLeo", "Owen" };
            // Each profile gets its own sprite, so R3 can check by identity that the chosen one
            // reaches the status panel.
            var profiles = System.Array.ConvertAll(names, n =>
            {
                var p = Asset<CharacterActivities.MonstersCharacterProfile>();
                p.Name = n; p.VisualElements.CharacterProfile = new Sprite();
                return p;
            });
            // Builds a fresh container each call, so the menu and the spawner hold separate
            // objects. The spawner's container never has SetPrimaryCharacter called on it, so the
            // choice must travel through state outside the container object.
            CharacterActivities.CharacterData.PlayerDataContainerCharacters Container()
            {
                var c = Asset<CharacterActivities.CharacterData.PlayerDataContainerCharacters>();
                c.DefaultPlayerCharacter = profiles[0];
                var i = c.Characters;
                (i.Bite, i.Dargy, i.Lilith, i.MrLeo, i.Owen) = (profiles[0], profiles[1], profiles[2], profiles[3], profiles[4]);
                return c;
            }
            // The agents screen saved Dargy as the primary agent.
            var menu = Container();
            // Character data is loaded before the primary agent is set on the menu's container.
            menu.LoadCharacterData();
            menu.SetPrimaryCharacter(profiles[1]);

            var r = BuildRunner(Level(1, 0f));
            var spawner = Off<ControlCharacterInstances>("Characters");
            spawner.playerDataContainer = Container();
            spawner.CharacterCtrl = r.Ctrl; spawner.playerStatus = r.Status;
            // Only the first two agents get instance entries. Their index becomes the enum value,
            // and the first prefab gets a max speed of 18 while the second gets 30.
            spawner.ListCharacters = new[] { 0, 1 }.Select(i => new FormatCharacterInstanceObjects
            {
                characterProfile = profiles[i], Character = (CharacterActivities.CharacterData.ListCharactersUse)i,
                Prefab = AgentPrefab(names[i] + "Prefab", i == 0 ? 18f : 30f)
            }).ToArray();
            // Activating the spawner wakes it; one step later the agent must be in place.
            spawner.gameObject.SetActive(true);
            Host.Step(1f / 60f);

            GameObject agent = r.Ctrl.character.Current;
            // Unity names instances after the prefab with "(Clone)", so this name shows the second
            // entry was used.
            Assert.Equal("DargyPrefab(Clone)", agent.name);
            Assert.Same(agent.GetComponent<RunnerCharacterAnimation>(), r.Ctrl.Anim);
            Assert.Same(agent.GetComponent<Animator>(), r.Ctrl.Anim.Anim);
            // The agent is placed under the physics object, and its animation component becomes
            // the runner's Anim.
            Assert.Same(r.Physics.transform, agent.transform.parent);
            Assert.NotNull(r.Ctrl.Anim.bones.handL.Find("hand_L"));
            Assert.Equal(20f, r.Ctrl.speeds.MaxSpeed);
            Assert.Equal(10f, r.Ctrl.speeds.InitialVelocity);
            Assert.Equal(12f, r.Ctrl.Pos.travelSpeed);
            Assert.Equal(0.1f, r.Data.MinimalLife);
            Assert.Equal("Dargy", r.Status.AgentName.text);
            Assert.Same(profiles[1].VisualElements.CharacterProfile, r.Status.AgentProfile.sprite);
            // The shadow is expected at the agent's hips.
            Assert.Equal(r.Ctrl.Anim.bones.hips.position, r.Ctrl.shadowScript.transform.position);
            NoErrors();
        }

        /// <summary>
        /// An object carrying only a tag and a collider, named after its tag, used to hit the
        /// runner's trigger.
        /// </summary>
        static GameObject Tagged(string tag)
        {
            var go = new GameObject(tag) { tag = tag };
            go.AddComponent<BoxCollider>();
            return go;
        }

        /// <summary>
        /// A runner with an agent that is half a second into its run, with game over and camera
        /// shock wired in.
        /// </summary>
        static RunnerScene Running()
        {
            var r = BuildRunner(Level(1, 0f));
            r.Ctrl.SetCharacter(AgentPrefab("Agent"));
            // R4 expects the runner to stop after game over and the camera's ShockCamera trigger
            // to be set. Both reach them through these two listeners.
            r.Physics.OnGameOver.AddListener(r.Ctrl.GameOver);
            r.Physics.CameraShock.AddListener(r.Camera.SetShockCamera);
            r.Ctrl.StartGameplayProcess();
            Host.Run(0.5f);
            return r;
        }

        [Fact]
        public void R4_HitsCostLifeAndABlockEndsTheRun()
        {
            var r = Running();
            Assert.Equal(1f, r.Status.LifeBar.fillAmount);

            // Grazing a closed area: soft damage, the red bar and the low-life screen flash, the bar drains.
            Host.Trigger("OnTriggerEnter", r.Physics.gameObject, Tagged("TrainingArea/ClosedArea"));
            // A soft hit takes life from 1 to 0.9; the comparison is to four decimal places.
            Assert.Equal(0.9f, r.Data.Life, 4);
            Assert.True(r.LowLife.activeSelf && r.Status.RedBarObj[0].activeSelf);
            // After 0.6 s the red bar and the low-life screen are past their 0.3 s and 0.5 s, and
            // the bar has drained to near 0.9.
            Host.Run(0.6f);
            Assert.InRange(r.Status.LifeBar.fillAmount, 0.88f, 0.9f);
            Assert.False(r.LowLife.activeSelf || r.Status.RedBarObj[0].activeSelf);

            // Sliding (the animator's state) passes under a wooden wall.
            r.AgentAnim.CurrentState = "Base Layer.Slide 1";
            Host.Step(1f / 60f);
            Host.Trigger("OnTriggerEnter", r.Physics.gameObject, Tagged("TrainingArea/ClosedWallWood"));
            Assert.Equal(0.9f, r.Data.Life, 4);
            r.AgentAnim.CurrentState = "Base Layer.Run 1";

            // A low block is cleared while jumping, but trips the runner once it lands.
            r.Ctrl.Up_Action();
            Host.Trigger("OnTriggerEnter", r.Physics.gameObject, Tagged("TrainingArea/LowBlock"));
            Assert.Equal(0.9f, r.Data.Life, 4);
            // Ends the jump, so the next low block counts. Life then drops from 0.9 straight to 0,
            // not by a damage step.
            r.Ctrl.Anim.GoingDownFromJump();
            // z is recorded so the test can show the runner no longer moves forward after game
            // over.
            float z = r.Ctrl.transform.position.z;
            Host.Trigger("OnTriggerEnter", r.Physics.gameObject, Tagged("TrainingArea/LowBlock"));
            Assert.Equal(0f, r.Data.Life);
            Assert.Equal(0f, r.Status.LifeBar.fillAmount);
            Assert.True(r.AgentAnim.IsTriggerSet("GameOver_TripHigh"));
            Assert.True(r.Camera.CameraAnim.IsTriggerSet("ShockCamera"));
            Host.Run(0.5f);
            Assert.False(r.Ctrl.MovingCharacter);
            Assert.Equal(z, r.Ctrl.transform.position.z);
            NoErrors();
        }

        [Fact]
        public void R4_SwipingIntoABlockedLaneHurtsUntilLifeRunsOut()
        {
            var r = Running();
            // A high block entering the left lane's trigger marks that lane obstructed.
            Host.Trigger("OnTriggerEnter", r.Ctrl.Pos.LeftPos.gameObject, Tagged("TrainingArea/HighBlocking"));
            Assert.Equal(DetectorStatus.obstructed, r.Ctrl.Pos.LeftDetect.state);
            var block = Tagged("TrainingArea/LowBlock");       // a second obstacle passes through the lane
            // A second obstacle entering and leaving does not clear the lane while the first one
            // is still inside.
            Host.Trigger("OnTriggerEnter", r.Ctrl.Pos.LeftPos.gameObject, block);
            Host.Trigger("OnTriggerExit", r.Ctrl.Pos.LeftPos.gameObject, block);
            Assert.Equal(DetectorStatus.obstructed, r.Ctrl.Pos.LeftDetect.state);
            int overs = 0;
            r.Physics.OnGameOver.AddListener(() => overs++);

            // A side jump into the blocked lane sets the shock triggers on both animators and
            // costs the 0.3 damage step, from 1 to 0.7.
            r.Ctrl.Left_Action();
            Assert.True(r.AgentAnim.IsTriggerSet("JumpShock_L") && r.Camera.CameraAnim.IsTriggerSet("ShockGlidingL"));
            Assert.Equal(0.7f, r.Data.Life, 4);
            r.Ctrl.Left_Action();
            r.Ctrl.Left_Action();
            // The runner stays in the centre lane. Game over has not fired after 0.2 s but must
            // have fired once by 0.4 s.
            Host.Run(0.2f);
            Assert.Equal(0, r.Ctrl.Pos.Current);
            Assert.Equal(0, overs);
            Host.Run(0.2f);
            Assert.Equal(1, overs);
            Assert.Equal(0f, r.Data.Life);
            Assert.True(r.AgentAnim.GetBool("GameOver_EmptyLifeActive"));
            Assert.False(r.Ctrl.MovingCharacter);
            NoErrors();
        }

        [Fact]
        public void R5_CoinsAndScoreCountAndTheBestScoreIsSaved()
        {
            var r = Running();
            var level = r.Ctrl.levelSettings;
            var stats = Make<GameStatisticsCtrl>("Statistics");
            stats.GSUI = Make<GameStatisticsUI>("StatisticsUI");
            stats.GSUI.ScoreCounter = Make<Text>("Score"); stats.GSUI.CoinsCounter = Make<Text>("Coins");
            // The score text refreshes with a 0.05 s delay.
            stats.ScoreUpdateLatency = 0.05f; stats.levelSettings = level;
            var pick = Off<PickUpCoin>("PickUpCoin");
            pick.RunnerCtrl = r.Ctrl; pick.effectDuration = 0.3f;
            // Two destruction effects. The first coin picked up is expected to use the first
            // effect, and the second coin the second.
            pick.effectCoin = new[] { Off<EffectDestructionCoins>("Effect1"), Off<EffectDestructionCoins>("Effect2") };
            foreach (var e in pick.effectCoin) e.Sound = e.gameObject.AddComponent<AudioSource>();
            pick.gameObject.SetActive(true);
            // Each coin event raises both the counter and the pickup effect, in that order.
            r.Data.eventsSpecialOb.OnCoin.AddListener(stats.AddCoin);
            r.Data.eventsSpecialOb.OnCoin.AddListener(pick.ShowEffect);
            var high = Make<HighScoreControl>("HighScore");
            high.CurrentScore = Make<Text>(); high.HighScore = Make<Text>();
            high.HighScoreText = Asset<ListTranslations>(); high.HighScoreText.EnglishText = "Best: ";
            high.HighScoreRibbon = Obj("Ribbon", false); high.TimeEvent = 0.2f;
            high.LevelSettings = level; high.gameStatisticsCtrl = stats;
            high.gamesettings = Asset<GameSettings.GameSettingsCtrl>();
            high.gamesettings.languageSettings.languageObject = Asset<Language.LanguageObject>();
            // On game over the score stops first, then the best score is calculated and then
            // shown, so the saved best uses the final score.
            r.Physics.OnGameOver.AddListener(stats.StopScoreIncrease);
            r.Physics.OnGameOver.AddListener(high.CalculateHighScore);
            r.Physics.OnGameOver.AddListener(high.ShowScores);

            // Two kinds of coin in the lanes, both with the coin tag.
            var spin = Off<CoinFloatingCtrl>("FloatingCoin");
            spin.coinPos = spin.transform; spin.PlayerTag = "Player";
            var coin = Off<CoinTest>("Coin");
            // Both coin kinds get the coin tag and a collider, so the runner's physics treats them
            // alike.
            foreach (var c in new Component[] { spin, coin }) { c.tag = "SpecialObject/SimpleCoins"; c.gameObject.AddComponent<BoxCollider>(); }
            var floating = spin.gameObject;
            floating.SetActive(true);
            coin.Coin = coin.transform; coin.CoinRender = coin.gameObject.AddComponent<MeshRenderer>();
            coin.ShowCoin = Make<Transform>("Sparkle", coin.gameObject).gameObject;
            coin.RemoveTime = 0.2f; coin.LatneciaTiempo = 0.05f;
            coin.gameObject.SetActive(true);

            // Score starts counting before the run advances a second.
            stats.IncreaseScore();
            Host.Run(1f);
            Host.Trigger("OnTriggerEnter", r.Physics.gameObject, floating);
            Assert.False(floating.activeSelf);
            Assert.True(pick.effectCoin[0].gameObject.activeSelf);
            Assert.Single(pick.effectCoin[0].Sound.Played);
            Host.Trigger("OnTriggerEnter", r.Physics.gameObject, coin.gameObject);
            Assert.False(coin.CoinRender.enabled);
            Assert.True(coin.ShowCoin.activeSelf && pick.effectCoin[1].gameObject.activeSelf);
            // Two coins picked up make the counter read "2".
            Assert.Equal("2", stats.GSUI.CoinsCounter.text);
            Host.Run(0.2f);
            // After 0.2 s the first effect is at the character's depth, to three decimals.
            Assert.Equal(r.Ctrl.character.ObjectPos.position.z, pick.effectCoin[0].transform.position.z, 3);
            Host.Run(0.2f);
            // After 0.4 s, longer than the 0.3 s effect and the 0.2 s coin removal, both the
            // effect and the coin are gone.
            Assert.False(pick.effectCoin[0].gameObject.activeSelf || coin.gameObject.activeSelf);

            // Game over: the score stops, the best score is saved and shown with its ribbon.
            Host.Trigger("OnTriggerEnter", r.Physics.gameObject, Tagged("TrainingArea/HighBlocking"));
            int score = stats.Score;
            // After about two seconds of scoring, the score falls between 15 and 30 and is shown
            // in the score text.
            Assert.InRange(score, 15, 30);
            Assert.Equal(score.ToString(), stats.GSUI.ScoreCounter.text);
            Host.Run(0.5f);
            Assert.Equal(score, stats.Score);
            // The best score is saved as JSON in the file set up by Level.
            Assert.Contains("{\"score\":" + score + "}", ReadFile("/Levels/Scores.AM"));
            Assert.Equal("Best: " + score, high.HighScore.text);
            Assert.True(high.HighScoreRibbon.activeSelf);

            // A lower score next time keeps the saved best, without the ribbon.
            Set(stats, "score", 3);
            high.CalculateHighScore();
            high.ShowScores();
            Assert.Equal("3", high.CurrentScore.text);
            Assert.Equal("Best: " + score, high.HighScore.text);
            Assert.False(high.HighScoreRibbon.activeSelf);
            Assert.Contains("{\"score\":" + score + "}", ReadFile("/Levels/Scores.AM"));
            NoErrors();
        }

        /// <summary>
        /// A closing animation with a Quit parameter and a 0.2 s removal time.
        /// </summary>
        static Flex.SimpleFlexAnimation Closing(GameObject go)
        {
            var f = go.AddComponent<Flex.SimpleFlexAnimation>();
            f.Anim = go.AddComponent<Animator>();
            Set(f, "timeRemove", 0.2f); Set(f, "ParameterQuit", "Quit");
            return f;
        }

        /// <summary>
        /// A card slot, inactive, with on and off buttons, a progress image, a count text and two
        /// card images.
        /// </summary>
        static GameCards.CardHolder.CardSlotActionButton Slot(string n)
        {
            var s = Off<GameCards.CardHolder.CardSlotActionButton>(n);
            s.enabledBtn = Obj(n + "On"); s.disabledBtn = Obj(n + "Off");
            s.loadProgress = Make<Image>(); s.CountCards = Make<Text>();
            s.slotCardImage = new[] { Make<Image>(), Make<Image>() };
            return s;
        }

        [Fact]
        public void R9_TheHudOpensWithTheLevelProgressAndCardSlotsAndCloses()
        {
            // Level 2 at progress 0.6. The test expects three of the five points lit and the
            // in-progress plate shown.
            var level = Level(2, 1f, 0.6f);
            var hud = Off<GameplayViewerEvents>("HUD");
            // The HUD takes 0.3 s to open and 0.3 s to close.
            hud.ToOpening = 0.3f; hud.ToRemove = 0.3f;
            var v = Make<GameplayViewerControl>("Viewer", hud.gameObject);
            v.levelSettings = level;
            var st = v.playerStatus = Off<PlayerStatusCtrl>("PlayerStatus", hud.gameObject);
            // Pause starts disabled. The test expects it to be enabled once the HUD has opened.
            st.PauseBtn = Make<Button>("Pause"); st.PauseBtn.interactable = false;
            st.Panel = Closing(st.gameObject);
            v.levelsAspects = Obj("LevelAspects", false);
            v.levelsAspectsAnim = Closing(v.levelsAspects);
            v.gameStatistics = Off<GameStatisticsUI>("Statistics", hud.gameObject);
            v.BoosterBarObj = Obj("BoosterBar", false);
            v.BoosterBarAnim = v.BoosterBarObj.AddComponent<Animator>(); v.HideBoosterBar = "Hide";
            var p = v.levelProgressPanel = Off<LevelProgressPanelCtrl>("Progress", hud.gameObject);
            p.levelSettings = level;
            var points = new[] { p.pointA = Obj("A"), p.pointB = Obj("B"), p.pointC = Obj("C"), p.pointD = Obj("D"), p.pointE = Obj("E") };
            p.PlateInProgress = Obj("InProgress", false); p.PlateComplete = Obj("Complete");
            var bar = v.slotsBarCtrl = Off<GameCards.CardHolder.CardControlBar>("Slots", hud.gameObject);
            bar.Slot1 = Slot("Slot1"); bar.Slot2 = Slot("Slot2");
            bar.Slot1Btn = Make<Button>(); bar.Slot2Btn = Make<Button>();
            bar.Slot1Btn.interactable = bar.Slot2Btn.interactable = false;
            // The holder as it stands once it has loaded: BlastAttack x2 in slot 1, slot 2 empty.
            bar.CardHolderCtrl = Off<GameCards.CardHolder.CardholderControlGame>("CardHolder");
            // Two BlastAttack cards in slot 1 make its count read "2", while the empty slot 2
            // stays hidden.
            bar.CardHolderCtrl.CardSlot1.Card = GameCards.CardHolder.TypeCardSelectedInSlot.BlastAttack;
            bar.CardHolderCtrl.CardSlot1.Cant = 2;
            // Opening and removing the HUD drive the viewer's Active and Remove.
            hud.onEnable.AddListener(v.Active);
            hud.onRemove.AddListener(v.Remove);

            hud.gameObject.SetActive(true);
            Host.Run(0.2f);
            // At 0.2 s, still before the 0.3 s opening time, the status panel is not shown yet. By
            // 0.4 s it is shown.
            Assert.False(st.gameObject.activeSelf);
            Host.Run(0.2f);
            Assert.True(st.gameObject.activeSelf && st.PauseBtn.interactable);
            Assert.True(v.levelsAspects.activeSelf && v.BoosterBarObj.activeSelf && v.gameStatistics.gameObject.activeSelf);
            Assert.False(v.BoosterBarAnim.GetBool("Hide"));
            Assert.True(p.gameObject.activeSelf);
            Assert.Equal(new[] { true, true, true, false, false }, System.Array.ConvertAll(points, o => o.activeSelf));
            Assert.True(p.PlateInProgress.activeSelf);
            Assert.False(p.PlateComplete.activeSelf);
            Assert.True(bar.gameObject.activeSelf && bar.Slot1Btn.interactable && bar.Slot2Btn.interactable);
            Assert.Equal("2", bar.Slot1.CountCards.text);
            Assert.False(bar.Slot2.gameObject.activeSelf);

            // Remove disables the buttons at once and hides the booster bar through its Hide flag.
            hud.Remove();
            Assert.False(bar.Slot1Btn.interactable || st.PauseBtn.interactable);
            Assert.True(v.BoosterBarAnim.GetBool("Hide"));
            // At 0.25 s the closing panels are gone, but the HUD stays until after its 0.3 s
            // removal time.
            Host.Run(0.25f);
            Assert.False(st.gameObject.activeSelf || v.levelsAspects.activeSelf);
            Assert.True(hud.gameObject.activeSelf);
            Host.Run(0.1f);
            Assert.False(hud.gameObject.activeSelf);
            NoErrors();
        }

        [Fact]
        public void R10_HitStopFreezesTimeAndEasesItBack()
        {
            // ScaleTime freezes time for at least 0.15 s, is easing it back by 0.25 s, and
            // restores it to 1 by 0.75 s.
            var effect = Make<TimePauseEffect>();
            effect.ScaleTime();
            Host.Run(0.15f);
            Assert.Equal(0f, Time.timeScale);
            Host.Run(0.1f);
            Assert.InRange(Time.timeScale, 0.03f, 0.999f);
            Host.Run(0.5f);
            Assert.Equal(1f, Time.timeScale);

            // The fade drops timeScale to 0.5 or below at once and eases it back to 1 within 0.5
            // s.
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
