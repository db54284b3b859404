/*
 * Builds the D1 runner scene in code and drives it through Host steps, simulated keys and touches,
 * and trigger events. It checks what the director, lane indicators, player physics, camera and UI
 * show from agent choice to game over. AgentsData and ChooseAgent set the chosen agent before
 * Scene wires the director, lanes, physics, sounds and UI onto one inactive root. Scene then
 * activates that root. Each test then advances time with Host.Run or Host.Step and fires triggers
 * with Hit objects, and most end with NoErrors over the captured log.
 */
using System.Linq;
using CharacterActivities;
using CharacterActivities.CharacterData;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

namespace Game.Tests
{
    public class FirstRunnerTests : TestWorld
    {
        /// <summary>
        /// The order matters: AgentsData maps it to the profile index fields by position, and Scene
        /// builds one player prefab per entry in the same order, so index 0 (Bite) is both the
        /// default profile and the first prefab.
        /// </summary>
        static readonly string[] Names = { "Bite", "Dargy", "Lilith", "MrLeo", "Owen" };

        /// <summary>
        /// Only Error and Exception entries fail the test; warnings and plain logs written during
        /// the run are allowed.
        /// </summary>
        static void NoErrors() => Assert.DoesNotContain(Debug.Messages, m => m.type == LogType.Error || m.type == LogType.Exception);

        // The agents' data asset with its five profiles, Bite by default.
        static PlayerDataContainerCharacters AgentsData()
        {
            // Each profile gets its Name from Names, so p[0] to p[4] line up with the Bite to Owen
            // fields assigned below.
            var data = Asset<PlayerDataContainerCharacters>();
            var p = Names.Select(n => { var a = Asset<MonstersCharacterProfile>(); a.Name = n; return a; }).ToArray();
            data.Characters = new CharacterProfileIndex { Bite = p[0], Dargy = p[1], Lilith = p[2], MrLeo = p[3], Owen = p[4] };
            data.DefaultPlayerCharacter = p[0];
            return data;
        }

        static GameObject Go(string name, GameObject parent, bool active = true)
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent.transform, false);
            go.SetActive(active);
            return go;
        }

        static ListTagsInObjects Tags(params string[] tags)
        {
            var list = Asset<ListTagsInObjects>();
            list.TagObject = tags;
            return list;
        }

        /// <summary>
        /// Shorthand for Make with the arguments swapped, so the parent GameObject is written
        /// first, to read like the scene hierarchy.
        /// </summary>
        static T With<T>(GameObject go, string name) where T : Component => Make<T>(name, go);

        // The D1 gameplay scene as it holds its objects: the director with its lanes, lane indicators and
        // player physics, the camera, the player sounds, the UI manager with its panels and the in-game UI.
        static PlayerControlDirector1 Scene()
        {
            var root = new GameObject("Scene");
            root.SetActive(false);                          // woken as a loaded scene, once wired
            // Each tag string is also given to Hit later, so a collider made with one of these
            // names carries a tag that appears in this list.
            var obstacles = Tags("TrainingArea/LowBlock", "TrainingArea/BarJump", "TrainingArea/HighPole", "TrainingArea/ClosedWall", "TrainingArea/ClosedArea");
            var d = Make<PlayerControlDirector1>("Director", root);
            d.Players = Names.Select(n =>
            {
                // The Hips child is tagged HipsPlayer; the first test expects the director's
                // HipsPlayer to be parented to the spawned clone, so it must sit directly under
                // the prefab root.
                var prefab = Host.Prefab(n);
                prefab.AddComponent<Rigidbody>(); prefab.AddComponent<Animator>();
                prefab.AddComponent<PlayCharacterSound>().AudioPlayer = prefab.AddComponent<AudioSource>();
                Go("Hips", prefab).tag = "HipsPlayer";
                return prefab;
            }).ToArray();
            // Only index 0 is checked by the tests: it starts at 17.9 and must lie between 20.5
            // and 21.2 after one second of play.
            d.Velocidades = new[] { 17.9f, 30f, 18f, 4f, 0f };
            d.speedSlideTo = 50f; d.TiempoDeLatenciaCor = 0.02f; d.TiempoDeLatenciaKeyPress = 0.2f; d.TimeTouchScreen = 1f;
            d.KeyboardActive = true;
            PlayerPositionIndicatorGizmo Lane(int pos, out Transform target)
            {
                // Lane targets sit at x = 2 * pos, so -1, 0 and 1 give -2, 0 and 2. The first test
                // expects position -1 to put the player at x = -2 and position 0 back at x = 0.
                target = With<Transform>(d.gameObject, "Lane" + pos);
                target.localPosition = new Vector3(2 * pos, 0, 0);
                var indicator = With<PlayerPositionIndicatorGizmo>(d.gameObject, "Indicator" + pos);
                indicator.gameObject.AddComponent<BoxCollider>();
                // All three indicators share the same obstacle list and director, and differ only
                // in IndPos; the second test drives the left one (pos -1) by firing triggers on it
                // directly.
                indicator.PlayerD1 = d; indicator.Obstacles = obstacles; indicator.IndPos = pos; indicator.CheckingPlayerTime = 0.04f;
                return indicator;
            }
            // Each call returns the indicator and hands back its target through the out argument,
            // so one line sets both the TL/TC/TR indicators and the matching
            // TargetL/TargetC/TargetR transforms.
            d.TL = Lane(-1, out d.TargetL); d.TC = Lane(0, out d.TargetC); d.TR = Lane(1, out d.TargetR);
            var camera = With<ControllingCameraBehavior>(root, "Camera");
            camera.CameraAnim = camera.gameObject.AddComponent<Animator>();
            camera.InGamePlay = "InGamePlay"; camera.GlidingL = "GlidingL"; camera.GlidingR = "GlidingR"; camera.LatenciaDeTiempo = 5f;
            d.CameraCtrl = camera;
            d.PlayerSound = With<PlayPlayerSound>(root, "PlayerSound");
            d.PlayerSound.AudioPlayer = d.PlayerSound.gameObject.AddComponent<AudioSource>();
            // The clips are empty and only named; the tests check which clip the AudioSource holds
            // after a move by its name: Slip1 after moving left, Slip2 after moving back right.
            d.PlayerSound.DodgeSlipA1 = new AudioClip { name = "Slip1" }; d.PlayerSound.DodgeSlipA2 = new AudioClip { name = "Slip2" };
            d.PlayerSound.DodgeUpSlipA1 = new AudioClip { name = "Up" }; d.PlayerSound.DodgeDownSlip = new AudioClip { name = "Down" };
            var physics = With<Animator>(d.gameObject, "PlayerPhysics").gameObject.AddComponent<PhysicalControlPlayerD1>();
            physics.gameObject.AddComponent<CapsuleCollider>();
            physics.PlayerD1 = d; physics.CameraAnim1 = camera; physics.Obstacles = obstacles; physics.SpecialObjs = Tags("SpecialObject/SimpleCoins");
            // The second test expects GameOver1 after a high pole, and the first expects GameOver4
            // after a low block while running.
            physics.GameOver1 = "GameOver1"; physics.GameOver2 = "GameOver2"; physics.GameOver3 = "GameOver3"; physics.GameOver4 = "GameOver4";
            d.PhysicPlayerD1 = physics;
            // Without this listener a coin trigger on the physics object has nothing to call; the
            // first test expects the coins text to read 1 after a single coin.
            d.WhenCollectingCoins.AddListener(d.AddNewCoin);

            var ui = With<UiManagerGameplay>(root, "UiManager");
            ui.PlayerD1 = d; ui.CameraCtrl = camera;
            // These four steps sum to 1.2 s; the tests run 1.3 s of intro before pressing Play or
            // another button.
            ui.InitialSequence.Tiempos = new[] { 0.5f, 0.3f, 0.2f, 0.2f };
            ui.InitialTimes.Tiempos = new[] { 0.2f, 0.2f, 0.2f };
            ui.ScreenBlurTimes.Tiempos = new[] { 0.1f };
            ui.CardCTimesBtn.Tiempos = new[] { 0.1f, 0.1f };
            ui.ExitCurrentTimes.Tiempos = new[] { 0.3f };
            ui.KeepPlayingTimes.Tiempos = new[] { 0.5f };
            ui.BlurredScreen = With<BlurOptimized>(root, "Blur");
            ui.ScreenWithNoise = With<NoiseAndScratches>(root, "Noise");
            ui.BaseShadeObj = Go("BaseShade", root); ui.FadeScreen = Go("Fade", root, false);
            ui.StatusMkrScript = With<StatusMakerScript>(root, "StatusMarker");
            // The marker script's own GameObject serves as the marker object for both the UI
            // manager and the script; the chained assignment keeps both references the same.
            ui.StatusMarkerObj = ui.StatusMkrScript.StatusMarkerObj = ui.StatusMkrScript.gameObject;
            ui.StatusMkrScript.StatusMarkerAnim = ui.StatusMarkerObj.AddComponent<Animator>();
            ui.StatusMkrScript.StatusMkStateA = "A"; ui.StatusMkrScript.StatusMkStateB = "B"; ui.StatusMkrScript.StatusMkQuit = "Quit";
            var fast = ui.FastControlScript = With<BasicButtonsFastControl>(root, "FastControl");
            ui.FastControlPanel = fast.FastControlPanel = fast.gameObject;
            fast.StartGame = With<Button>(fast.gameObject, "Play"); fast.ReStartGame = With<Button>(fast.gameObject, "Restart");
            fast.MusicControl = With<Button>(fast.gameObject, "Music"); fast.ExitGame = With<Button>(fast.gameObject, "Exit");
            fast.Tiempos.Tiempos = new[] { 0.1f, 0.1f }; fast.RemoveTimes.Tiempos = new[] { 0.1f };
            // Only Play and Exit get click handlers; Restart and Music are wired as fields but no
            // listener is added here.
            fast.StartGame.onClick.AddListener(ui.PlayBtnCLICK);
            fast.ExitGame.onClick.AddListener(ui.ExitCurrentGameCLICK);
            ui.CardConfigBtn = With<Button>(root, "CardConfig");
            ui.CardConfigBtn.onClick.AddListener(ui.CardConfiCLICK);
            ui.TitleBarLevelObj = Go("TitleBar", root);
            ui.ExitCurrentLevelObj = Go("ExitMenu", root, false);
            ui.CardConfigurationObj = Go("CardMenu", root);
            ui.KeepPlayingObj = Go("KeepPlaying", root, false);
            ui.LowLifeObj = Go("LowLifeScreen", root);

            var hud = With<UiIntegratedScript>(root, "UiIntegrated");
            // The director and the UI manager share this HUD instance, so life and score changes
            // driven by the director show up on the same Text and Image components the tests read.
            ui.UIIntegratedInGameplay = hud.gameObject; ui.UiIntegratedS = d.UiIntegrated = hud; d.UiManager = ui;
            hud.AspectsPlayer = Asset<AspectsPlayerInGamePlay>();
            hud.SetRemovePlayerLife = Asset<AmountsRemovePlayersLife>();
            // Worked from the second test: life starts at 1, a blocked-lane shock takes Impact and
            // leaves 1 - 0.25 = 0.75, and a closed area then takes 0.1 and leaves 0.65.
            hud.SetRemovePlayerLife.Impact = 0.25f; hud.SetRemovePlayerLife.ClosedArea = 0.1f;
            var status = hud.PlayerStatusS = With<PlayerStatusScript>(hud.gameObject, "PlayerStatus");
            hud.PlayerStatusObj = status.gameObject;
            status.PausePlayerBtn = With<Button>(status.gameObject, "Pause");
            status.LifeBarProgress = With<Image>(status.gameObject, "LifeBar");
            status.PlayerStatusAnim = status.gameObject.AddComponent<Animator>(); status.AnimQuit = "Quit";
            var low = status.LowLifeBarS = With<LowLifeScreenIndScript>(status.gameObject, "LowLifeBar");
            status.LowLifeBarObj = low.LifeBarObj = low.gameObject;
            // The low-life indicator is pointed at the UI manager's LowLifeScreen object; the
            // second test expects that object active after life drops to 0.65.
            low.LifeBarImage = With<Image>(low.gameObject, "LowLifeFill"); low.LowLifeScreenInd = ui.LowLifeObj;
            var aspects = hud.AspectsOfLevelS = With<AspectsOfLevelScript>(hud.gameObject, "Aspects");
            hud.AspectsOfLevel = aspects.gameObject;
            aspects.ScoreText = With<Text>(aspects.gameObject, "Score"); aspects.CoinsText = With<Text>(aspects.gameObject, "Coins");
            aspects.LvlDianaObj = Go("Diana", aspects.gameObject); aspects.TimesLvlDiana.Tiempos = new[] { 0.5f };
            // The first test checks that the score text stops changing over a 0.3 s run, three
            // times this interval, once the game is over.
            aspects.UpdateScoreTime = 0.1f;
            aspects.AspectsLvlAnim = aspects.gameObject.AddComponent<Animator>(); aspects.AnimQuit = "Quit";
            hud.CardControlBar = Go("CardBar", hud.gameObject); hud.BoosterBar = Go("BoosterBar", hud.gameObject);
            // Activating the root last is what starts every component in the scene together, as if
            // the scene had just loaded.
            root.SetActive(true);
            return d;
        }

        // The agent chosen on the agent screen, as its select button does.
        static void ChooseAgent(ListCharactersUse agent)
        {
            var go = new GameObject("AgentScreen");
            // Kept inactive so the selection component's own start-up, which shows its stage,
            // never runs; only the data load and the select call are used.
            go.SetActive(false);                            // its select handler alone, without the stage it shows
            var screen = go.AddComponent<CharacterActivities.AgentSelectionUI.AgentSelectionControl>();
            screen.CharactersData = AgentsData();
            screen.CharactersData.LoadCharacterData();
            screen.VisualizedCharacter = agent;
            // The first test expects Dargy(Clone) to spawn after this, so the selection has to
            // outlast the screen object destroyed on the next line.
            screen.SelectPrimaryCharacter();
            Object.Destroy(go);
        }

        static void Swipe(Vector2 from, Vector2 to)
        {
            // One frame per phase, 0.02 s each: Began at the start point, then Moved and Ended at
            // the end point. From (500,300) to (700,300) is a +200 x swipe; to (500,500) is +200
            // y.
            foreach (var (phase, pos) in new[] { (TouchPhase.Began, from), (TouchPhase.Moved, to), (TouchPhase.Ended, to) })
            {
                Input.touches = new[] { new Touch { phase = phase, position = pos } };
                Host.Step(0.02f);
            }
            // Clearing the touches stops the last Ended touch from being read again on later
            // steps.
            Input.touches = new Touch[0];
        }

        static void Key(string axis, float value)
        {
            // The axis is set for one 0.02 s step and then cleared, so it reads as a single press
            // rather than a held key.
            Input.Axes[axis] = value;
            Host.Step(0.02f);
            Input.Axes.Clear();
        }

        static GameObject Hit(string tag)
        {
            // The collider object's name doubles as its tag, so a scene object tagged this way is
            // made with one call and matches the obstacle and special-object lists.
            var go = Make<BoxCollider>(tag).gameObject;
            go.tag = tag;
            return go;
        }

        [Fact]
        public void R11_FirstRunnerSpawnsTheChosenAgentRunsDodgesCollectsAndEndsOnALowBlock()
        {
            ChooseAgent(ListCharactersUse.Dargy);
            var d = Scene();
            var ui = d.UiManager;
            var hud = d.UiIntegrated;
            // A single step lets the director spawn the chosen agent before the spawn checks
            // below.
            Host.Step(0.02f);
            // Unity names an instantiated copy after its source plus "(Clone)", so this confirms
            // the Dargy prefab was used.
            Assert.Equal("Dargy(Clone)", d.PlayerActive.name);
            Assert.Same(d.PlayerActive.transform, d.HipsPlayer.parent);
            Assert.Same(d.PlayerActive.GetComponent<PlayCharacterSound>(), d.CharacterSound);

            Host.Run(1.3f, 0.02f);                               // the intro
            Assert.True(ui.StatusMarkerObj.activeSelf && ui.BaseShadeObj.activeSelf);
            Assert.True(ui.FastControlPanel.activeSelf && ui.FastControlScript.StartGame.interactable && ui.FastControlScript.ExitGame.interactable);
            Assert.True(ui.TitleBarLevelObj.activeSelf && ui.CardConfigBtn.interactable);
            // After the intro the blur and noise effects are still off and the in-game HUD is
            // still hidden; they only change once Play or a menu button is pressed.
            Assert.False(ui.BlurredScreen.enabled || ui.ScreenWithNoise.enabled || hud.gameObject.activeSelf);

            ui.FastControlScript.StartGame.Click();
            Host.Run(0.65f, 0.02f);
            Assert.True(d.InGamePlay && d.CharacterSound.IsPlayerSoundActive);
            Assert.True(d.CameraCtrl.CameraAnim.GetBool("InGamePlay"));
            Assert.False(ui.FastControlPanel.activeSelf || ui.CardConfigBtn.gameObject.activeSelf);
            Assert.True(ui.StatusMkrScript.StatusMarkerAnim.GetBool("Quit"));
            Assert.True(hud.PlayerStatusObj.activeSelf && hud.PlayerStatusS.PausePlayerBtn.interactable);
            Assert.Equal(1f, hud.PlayerStatusS.LifeBarProgress.fillAmount);

            Host.Run(1f, 0.02f);
            Assert.InRange(d.Velocidades[0], 20.5f, 21.2f);     // 0.2/s up to 18, then 4/s
            Assert.True(d.PlayerActive.GetComponent<Animator>().GetBool("Plus"));
            // The z range checks that the player moves forward during the one second run.
            Assert.InRange(d.PlayerActive.transform.position.z, 21f, 25f);   // the player runs with the director
            Assert.InRange(int.Parse(hud.AspectsOfLevelS.ScoreText.text), 9, 11);

            Key("Horizontal", -1f);                              // left arrow
            Host.Run(0.1f, 0.02f);
            // Worked: lane -1 has its target at x = 2 * -1 = -2, so both the director's position
            // and the player's x must have moved there.
            Assert.Equal((-1, -2f), (d.PosActual, d.PlayerActive.transform.position.x));
            Assert.Equal("Slip1", d.PlayerSound.AudioPlayer.clip.name);
            Swipe(new Vector2(500, 300), new Vector2(700, 300)); // swipe right: back to the centre
            Host.Run(0.1f, 0.02f);
            Assert.Equal((0, 0f), (d.PosActual, d.PlayerActive.transform.position.x));
            Assert.True(d.CameraCtrl.CameraAnim.GetBool("GlidingR"));
            Assert.Equal("Slip2", d.PlayerSound.AudioPlayer.clip.name);
            Swipe(new Vector2(500, 300), new Vector2(500, 500)); // swipe up: jump
            Assert.True(d.PlayerActive.GetComponent<Animator>().GetBool("Jump"));

            Host.Trigger("OnTriggerEnter", d.PhysicPlayerD1.gameObject, Hit("SpecialObject/SimpleCoins"));
            Assert.Equal("1", hud.AspectsOfLevelS.CoinsText.text);

            // Setting the animator state to a running state makes the low block below count as a
            // hit; the second test sets a jump state instead and the same obstacle is passed.
            d.PhysicPlayerD1.PlayerAnim.CurrentState = "Base Layer.Run 1";   // landed, running
            Host.Run(0.5f, 0.02f);
            Host.Trigger("OnTriggerEnter", d.PhysicPlayerD1.gameObject, Hit("TrainingArea/LowBlock"));
            Assert.True(d.InGameOver && !d.InGamePlay);
            // A low block while running takes all the life at once, unlike the Impact and
            // ClosedArea amounts set in Scene.
            Assert.Equal(0f, hud.LifePlayer);
            Assert.Equal(0f, hud.PlayerStatusS.LifeBarProgress.fillAmount);
            Assert.False(hud.PlayerStatusS.PausePlayerBtn.interactable);
            Assert.True(d.PhysicPlayerD1.PlayerAnim.IsTriggerSet("GameOver4"));
            Assert.True(d.CameraCtrl.CameraAnim.IsTriggerSet("Shock 1"));
            // The z is sampled right after game over; after another 0.6 s the keep-playing panel
            // is shown and the player is expected not to have moved.
            float z = d.PlayerActive.transform.position.z;
            Host.Run(0.6f, 0.02f);
            Assert.True(ui.KeepPlayingObj.activeSelf);
            Assert.Equal(z, d.PlayerActive.transform.position.z);   // stopped
            string score = hud.AspectsOfLevelS.ScoreText.text;
            Host.Run(0.3f, 0.02f);
            Assert.Equal(score, hud.AspectsOfLevelS.ScoreText.text);   // the score loop ended
            NoErrors();
        }

        static void Play(PlayerControlDirector1 d)
        {
            // 1.3 s covers the intro before Play can be pressed, and 0.7 s after the click lets
            // the start-game transitions finish, a little longer than the 0.65 s the first test
            // waits.
            Host.Run(1.3f, 0.02f);
            d.UiManager.FastControlScript.StartGame.Click();
            Host.Run(0.7f, 0.02f);
        }

        [Fact]
        public void R11_ABlockedLaneShocksAndHurtsAClosedAreaHurtsAndOnlyJumpsClearLowBlocks()
        {
            var d = Scene();
            var hud = d.UiIntegrated;
            Play(d);
            // No ChooseAgent call here, so the spawned agent is expected to be the first prefab,
            // Bite.
            Assert.Equal("Bite(Clone)", d.PlayerActive.name);           // nothing chosen yet: the default agent
            var pole = Hit("TrainingArea/HighPole");
            // A high pole entering the left indicator's collider should mark that lane blocked, so
            // a move left becomes a shock instead of a lane change.
            Host.Trigger("OnTriggerEnter", d.TL.gameObject, pole);
            Host.Run(0.1f, 0.02f);
            Assert.True(d.SideSwipeL);
            Assert.Equal(3, d.TL.State);                                 // blocked
            Key("Horizontal", -1f);
            Assert.True(d.PlayerActive.GetComponent<Animator>().GetBool("JumpAndShock-L"));
            Host.Run(0.3f, 0.02f);
            // The player stays in the centre lane at x = 0, and life drops by the 0.25 Impact
            // amount to 0.75.
            Assert.Equal((0, 0f), (d.PosActual, d.PlayerActive.transform.position.x));
            Assert.Equal(0.75f, hud.LifePlayer, 3);
            Assert.Equal(0.75f, hud.PlayerStatusS.LifeBarProgress.fillAmount, 3);
            Assert.True(hud.PlayerStatusS.LowLifeBarObj.activeSelf);
            Assert.Equal(1f, hud.PlayerStatusS.LowLifeBarS.LifeBarImage.fillAmount);   // the life before the hit
            Host.Trigger("OnTriggerEnter", d.TL.gameObject, Hit("SpecialObject/SimpleCoins"));   // a coin in the lane too
            // The coin entering the same lane just before must not keep it blocked; once the pole
            // leaves, the swipe-left block and BlockedRoad both clear.
            Host.Trigger("OnTriggerExit", d.TL.gameObject, pole);                                 // the pole passed: the lane is free
            Assert.False(d.SideSwipeL || d.TL.BlockedRoad);

            Host.Trigger("OnTriggerEnter", d.PhysicPlayerD1.gameObject, Hit("TrainingArea/ClosedArea"));
            Assert.Equal(0.65f, hud.LifePlayer, 3);
            Assert.True(d.UiManager.LowLifeObj.activeSelf);

            d.PhysicPlayerD1.PlayerAnim.CurrentState = "Base Layer.Jump 1";
            Host.Step(0.02f);
            Host.Trigger("OnTriggerEnter", d.PhysicPlayerD1.gameObject, Hit("TrainingArea/LowBlock"));
            Assert.True(d.InGamePlay);                                   // jumped over it
            // Runs a jump check while the player is inside a coin trigger, and the game must keep
            // running: a coin is not an obstacle.
            d.PhysicPlayerD1.TrueCheckJump();                            // a jump check while in a coin's trigger
            Host.Trigger("OnTriggerStay", d.PhysicPlayerD1.gameObject, Hit("SpecialObject/SimpleCoins"));
            Assert.True(d.InGamePlay);
            Host.Trigger("OnTriggerEnter", d.PhysicPlayerD1.gameObject, Hit("TrainingArea/HighPole"));
            // Jumping clears a low block but not a high pole, so the same jump state still ends
            // the game here, with the GameOver1 trigger.
            Assert.True(d.InGameOver);                                   // but not over a high pole
            Assert.True(d.PhysicPlayerD1.PlayerAnim.IsTriggerSet("GameOver1"));
            NoErrors();
        }

        [Fact]
        public void R11_ExitAndCardButtonsOpenTheirMenusOverABlurredScreen()
        {
            var d = Scene();
            var ui = d.UiManager;
            Host.Run(1.3f, 0.02f);
            ui.FastControlScript.ExitGame.Click();
            Host.Run(0.4f, 0.02f);
            // Exit opens its menu over the blurred screen, sets the marker's B state and hides the
            // fast controls and the card button.
            Assert.True(ui.ExitCurrentLevelObj.activeSelf && ui.BlurredScreen.enabled);
            Assert.True(ui.StatusMkrScript.StatusMarkerAnim.GetBool("B"));
            Assert.False(ui.FastControlPanel.activeSelf || ui.CardConfigBtn.gameObject.activeSelf);

            // The card-button half starts with Host.Reset and a new Scene, so it begins from the
            // intro state and not with the exit menu already open.
            Host.Reset();
            d = Scene();
            ui = d.UiManager;
            Host.Run(1.3f, 0.02f);
            ui.CardConfigBtn.Click();
            Host.Run(0.4f, 0.02f);
            Assert.True(ui.BlurredScreen.enabled);
            // The card button blurs the screen as well, but leaves the exit menu closed and, like
            // Exit, hides the fast controls and itself.
            Assert.False(ui.ExitCurrentLevelObj.activeSelf || ui.FastControlPanel.activeSelf || ui.CardConfigBtn.gameObject.activeSelf);
            NoErrors();
        }
    }
}
