/*
 * Drives the settings side of the game through scene-like object trees: helpers build a settings
 * asset that has read its save files, inactive branches that are wired and then activated, a title
 * bar, a settings manager and a gameplay UI manager. Each test then presses buttons or calls
 * handlers and checks texts, effect flags and the bytes or JSON written to disk. Settings() must
 * run before any object that reads it, because it opens the language file and runs the
 * basic-settings startup check. Calling it again later reads whatever an earlier step saved, which
 * is how the tests stand for the next start of the game.
 */
using System.IO;
using GameSettings;
using Language;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

namespace Game.Tests
{
    /// <summary>Jobs S2–S10: settings, language, menus, dialogs, pop-ups, credits, scene changes.</summary>
    public class SettingsMenuTests : TestWorld
    {
        // The settings asset as the first screen holds it, after its startup checks.
        internal static GameSettingsCtrl Settings(bool music = true, bool noise = false)
        {
            // The language asset gets its save location before OpenFile, so its data lands in
            // /Language/Current.AM under the test data path, which LanguageFile reads back.
            var lang = Asset<LanguageObject>();
            Set(lang, "DataFile.path", "/Language");
            Set(lang, "DataFile.fileName", "/Current");
            var gs = Asset<GameSettingsCtrl>();
            // The controller and its language-settings part share one language asset, so a change
            // made through either reaches every text bound to the controller.
            gs.languageObject = gs.languageSettings.languageObject = lang;
            Set(gs.basicSettings, "DataFile.path", "/Settings");
            Set(gs.basicSettings, "DataFile.fileName", "/Basic");
            // These initial values only matter while no basic-settings file exists; once a test
            // has saved, a later Settings call reads the file instead, as S3 shows when music:
            // true still loads false.
            gs.basicSettings.InitialData1.Music = music;
            gs.basicSettings.InitialData1.NoiseEffect = noise;
            // Opening the language file first and then running InitialCheck matches the startup
            // order; texts read the current language only after this.
            lang.OpenFile();
            gs.basicSettings.InitialCheck();
            return gs;
        }

        /// <summary>
        /// Builds a two-language text entry; components pick the English or Spanish string from it
        /// by the current language.
        /// </summary>
        internal static ListTranslations Tr(string en, string es)
        {
            var t = Asset<ListTranslations>();
            t.EnglishText = en;
            t.SpanishText = es;
            return t;
        }

        // A scene branch, inactive while it is wired, as a loaded scene is before Awake.
        internal static GameObject Off(string name, GameObject parent = null)
        {
            // The object starts inactive so that Awake and OnEnable of components added to it wait
            // until SetActive(true), after all fields are wired.
            var go = new GameObject(name);
            go.SetActive(false);
            if (parent != null) go.transform.SetParent(parent.transform);
            return go;
        }

        /// <summary>
        /// A bare child object, used where a field only needs a GameObject to switch on and off.
        /// </summary>
        internal static GameObject Child(string name, GameObject parent) => Make<Transform>(name, parent).gameObject;

        /// <summary>
        /// Wires every reference the title bar touches when it shows, renames or leaves, so
        /// enabling it finds no empty field; both quit animations use the same state name.
        /// </summary>
        internal static TitleBarControl TitleBar(GameSettingsCtrl gs, GameObject parent)
        {
            var bar = Make<TitleBarControl>("TitleBar", parent);
            bar.TitleBar = bar.gameObject;
            bar.GameSettings = gs;
            bar.ExitTime = 0.5f;
            bar.BackButton = Make<Button>("Back", bar.gameObject);
            bar.BackButtonObj = bar.BackButton.gameObject;
            bar.TextTitleText = Make<Text>("Title", bar.gameObject);
            bar.TextTitleObj = bar.TextTitleText.gameObject;
            bar.TextTitleAnim = bar.TextTitleObj.AddComponent<Animator>();
            bar.CoinCountAnim = Make<Animator>("Coins", bar.gameObject);
            bar.CoinCountObj = bar.CoinCountAnim.gameObject;
            bar.QuitTextTitleAnim = bar.QuitCoinCountAnim = "Quit";
            return bar;
        }

        /// <summary>
        /// The noise toggle calls Set_Data1_Noise with its new state, so one press flips the
        /// indicator and saves the noise choice; the camera's noise effect is the one the manager
        /// turns on or off.
        /// </summary>
        static GameSettingsManager Manager(GameSettingsCtrl gs, GameObject parent)
        {
            var manager = Make<GameSettingsManager>("Settings", parent);
            manager.gameSettings = gs;
            manager.NoiseBtn = Make<Flex.ButtonToggleOnEvent>("NoiseBtn", parent);
            manager.NoiseBtn.Indicator = Child("On", manager.NoiseBtn.gameObject);
            manager.NoiseBtn.WhenTrue.AddListener(() => manager.Set_Data1_Noise(true));
            manager.NoiseBtn.WhenFalse.AddListener(() => manager.Set_Data1_Noise(false));
            manager.Noise = Make<NoiseAndScratches>("Camera", parent);
            return manager;
        }

        // The gameplay screen's UI manager with the objects its Awake and intro touch.
        internal static UiManagerGameplay Gameplay(GameObject scene)
        {
            // The camera carries both the blur and the noise effect, as in the gameplay scene.
            var ui = Make<UiManagerGameplay>("UiManager", scene);
            ui.BlurredScreen = Make<BlurOptimized>("Camera", scene);
            ui.ScreenWithNoise = ui.BlurredScreen.gameObject.AddComponent<NoiseAndScratches>();
            // Each named field gets its own empty child, set by field name, so Awake and the intro
            // find an object behind every one of these references.
            foreach (var f in new[] { "FadeScreen", "UIIntegratedInGameplay", "BaseShadeObj", "StatusMarkerObj", "TitleBarLevelObj", "FastControlPanel", "CardConfigurationObj", "LowLifeObj", "ExitCurrentLevelObj" })
                Set(ui, f, Child(f, scene));
            ui.CardConfigBtn = Make<Button>("CardConfigBtn", scene);
            // Four one-second intro steps and one 0.1 s blur step keep the timed sequences short
            // enough for the host clock in tests.
            ui.InitialSequence.Tiempos = new[] { 1f, 1f, 1f, 1f };
            ui.ScreenBlurTimes.Tiempos = new[] { 0.1f };
            return ui;
        }

        /// <summary>
        /// The language file is binary, so it is compared as raw bytes, unlike the JSON settings
        /// file.
        /// </summary>
        byte[] LanguageFile() => File.ReadAllBytes(DataPath + "/Language/Current.AM");

        // S2
        [Fact]
        public void LanguageButtonsChangeAndSaveTheLanguageAndTextsFollowIt()
        {
            // S2 uses the default settings: music on, noise off, and no language chosen yet.
            var gs = Settings();
            var screen = Off("Menu");
            var control = Make<LanguageControl>("Language", screen);
            control.languageObject = gs.languageObject;
            var label = Make<Text>("Label", screen);
            var text = label.gameObject.AddComponent<TextControllerInObject>();
            text.TextUI = label;
            text.GameSetting = gs;
            text.TextsList = Tr("Play", "Jugar");
            var sprite = Make<TextSpriteControllerInObject>("Logo", screen);
            sprite.GameSettings = gs;
            sprite.useType = TextSpriteControllerInObject.UseType.GameObjects;
            sprite.ObjEN = Child("EN", sprite.gameObject);
            sprite.ObjES = Child("ES", sprite.gameObject);
            // A seedbed holds a basic text pair and format variants whose @ marks are filled in
            // order, as the logged "Buy 100 for 60" shows.
            var seedbed = Asset<Seedbed>();
            Set(seedbed, "Basic.english", "Coins");
            Set(seedbed, "Basic.spanish", "Monedas");
            var variant = new Seedbed.FormatTexts();
            Set(variant, "english", "Buy @ for @");
            Set(variant, "spanish", "Compra @ por @");
            Set(seedbed, "Variant", new[] { variant });
            var seedLabel = Make<Text>("Seed", screen);
            var seed = seedLabel.gameObject.AddComponent<TextSeedbed>();
            seed.textObject = seedLabel;
            Set(seed, "languageObject", gs.languageObject);
            Set(seed, "Seedbed", seedbed);
            var bar = TitleBar(gs, screen);
            var card = Make<CardConfigurationMenu>("CardConfig", screen);
            card.TitleMenu = Make<Text>("CardTitle", screen);
            card.TextTitle1 = Tr("Cards", "Cartas");
            var manager = Manager(gs, screen);
            // The same four refresh handlers hang on the language buttons and on the settings
            // manager, so both ways of changing the language must update every text.
            foreach (UnityAction a in new UnityAction[] { text.SetLanguage, sprite.SetLanguage, seed.UpdateTexts, bar.UpdateLanguage })
            {
                control.OnSelectLanguage.AddListener(a);
                manager.updateActiveTexts.AddListener(a);
            }
            // Activating the branch runs each component's Awake and OnEnable with the wiring
            // already in place.
            screen.SetActive(true);
            bar.SetTitleBarText(Tr("Settings", "Ajustes"));
            seed.UpdateTexts();

            // Before any choice, the language file still holds the content written at startup.
            Assert.Equal(new byte[] { 0, 0, 0, 0, 0 }, LanguageFile());
            Assert.Contains(Debug.Messages, m => m.message == "Buy 100 for 60");
            // The card menu refreshes its title only when enabled, so it is switched off and on
            // before reading; the sprite switcher must show exactly one of its two objects.
            void Shows(string play, string coins, string title, string cards, bool english)
            {
                Assert.Equal(play, label.text);
                Assert.Equal(coins, seedLabel.text);
                Assert.Equal(title, bar.TextTitleText.text);
                card.gameObject.SetActive(false);
                card.gameObject.SetActive(true);
                Assert.Equal(cards, card.TitleMenu.text);
                Assert.Equal(english, sprite.ObjEN.activeSelf);
                Assert.Equal(!english, sprite.ObjES.activeSelf);
            }
            Shows("Play", "Coins", "Settings", "Cards", true);

            // SetSpanish writes the language file at once, so the new bytes are visible without
            // any separate save call.
            control.SetSpanish();
            Assert.Equal(new byte[] { 1, 0, 0, 0, 0 }, LanguageFile());
            Shows("Jugar", "Monedas", "Ajustes", "Cartas", false);

            // The manager's English button goes through the same language asset, and the file
            // returns to its English content.
            manager.Set_English();
            Assert.Equal(Codes.EN, gs.languageObject.Current);
            Assert.Equal(new byte[] { 0, 0, 0, 0, 0 }, LanguageFile());
            Shows("Play", "Coins", "Settings", "Cards", true);

            manager.Set_Spanish();
            Shows("Jugar", "Monedas", "Ajustes", "Cartas", false);

            // The first choice is saved with its flag; later first-choice calls change nothing.
            control.InitialSelectionEN();
            // This second first-choice call comes after the choice was already made, so it must
            // leave English and the saved file as they are.
            control.InitialSelectionES();
            Assert.Equal(new byte[] { 0, 0, 0, 0, 1 }, LanguageFile());
            Shows("Play", "Coins", "Settings", "Cards", true);

            // A fresh asset opened on the same file stands for the next start and must read back
            // English with the first-choice flag set.
            var next = Asset<LanguageObject>();
            Set(next, "DataFile.path", "/Language");
            Set(next, "DataFile.fileName", "/Current");
            next.OpenFile();
            Assert.Equal(Codes.EN, next.Current);
            Assert.True(next.InitialSelection);

            // A seedbed holding only its basic text shows it; enabling its label throws nothing.
            var basicOnly = Asset<Seedbed>();
            Set(basicOnly, "Basic.english", "Score");
            // Disabling the label first makes the new seedbed reach the text through OnEnable
            // rather than through a direct update.
            seed.gameObject.SetActive(false);
            seed.SetNewSeedBed(basicOnly);
            seed.gameObject.SetActive(true);
            Assert.Equal("Score", seedLabel.text);
            Assert.DoesNotContain(Debug.Messages, m => m.type == LogType.Exception);
        }

        // S3
        [Fact]
        public void MusicButtonFadesMusicOutSavesTheChoiceAndTheNextStartFollowsIt()
        {
            // The settings asset starts with music on, so the menu should start its music on
            // activation.
            var gs = Settings(music: true);
            var scene = Off("Menu");
            var music = Make<MusicManager>("Music", scene);
            music.gameSettings = gs;
            music.Music = music.gameObject.AddComponent<AudioSource>();
            music.MaxMusicvolume = 0.8f;
            music.DefaultMainMusic = true;
            // The music toggle's true and false events call Set, so the manager, not the toggle,
            // fades the music and saves the choice.
            music.MusicBtn = Make<Flex.ButtonToggleOnEvent>("MusicBtn", scene);
            music.MusicBtn.Indicator = Child("On", music.MusicBtn.gameObject);
            music.MusicBtn.WhenTrue.AddListener(() => music.Set(true));
            music.MusicBtn.WhenFalse.AddListener(() => music.Set(false));
            var tap = music.MusicBtn.gameObject.AddComponent<Button>();
            // The tap only flips the toggle; the click reaches MusicManager through WhenTrue or
            // WhenFalse.
            tap.onClick.AddListener(music.MusicBtn.SetState);
            var clips = Make<MusicClipManager>("Clips", scene);
            clips.musicManager = music;
            clips.MainMusic = music.Music;
            clips.WaitingMusic = clips.gameObject.AddComponent<AudioSource>();
            clips.DistanceTime = 0.5f;
            // On activation the manager starts the main music at MaxMusicvolume and lights the
            // indicator because the loaded setting is on.
            scene.SetActive(true);

            Assert.True(music.Music.isPlaying);
            Assert.Equal(0.8f, music.Music.volume);
            Assert.True(music.MusicBtn.Indicator.activeSelf);

            tap.Click();
            // The fade-out lasts longer than 0.2 s and is over within 0.6 s; by then the source is
            // stopped at volume 0 and the choice is saved.
            Host.Run(0.2f);
            Assert.True(music.Music.isPlaying);
            Host.Run(0.4f);
            Assert.False(music.Music.isPlaying);
            Assert.Equal(0f, music.Music.volume);
            Assert.False(music.MusicBtn.Indicator.activeSelf);
            Assert.Equal("{\"Music\":false,\"NoiseEffect\":false}", ReadFile("/Settings/Basic.AM"));

            // Waiting music fades out and the main music comes back after DistanceTime.
            clips.SetWaitingMusicVolume(0.5f);
            clips.PlayWaitingMusic();
            clips.SetsMainMusic();
            // At 0.45 s, still short of the 0.5 s DistanceTime, neither source plays; 0.1 s later
            // the gap has passed and the main music restarts.
            Host.Run(0.45f);
            Assert.False(clips.WaitingMusic.isPlaying);
            Assert.False(music.Music.isPlaying);
            Host.Run(0.1f);
            Assert.True(music.Music.isPlaying);

            // The next start reads the saved choice: the gameplay music stays silent.
            var saved = Settings(music: true);
            // The music: true default is ignored because the file saved by the tap above already
            // exists.
            Assert.False(saved.basicSettings.Data1.Music);
            var game = Off("Gameplay");
            var play = Make<MusicManagerGamePlay>("Music", game);
            play.gameSettings = saved;
            play.Music = play.gameObject.AddComponent<AudioSource>();
            play.LobbyMusic = new AudioClip { name = "Lobby" };
            play.StandardMusic = new AudioClip { name = "Run" };
            play.MusicMaxVolume = 1f;
            play.MusicPauseVolume = 0.5f;
            game.SetActive(true);
            // One frame lets Start run; with music off in the loaded settings nothing is played.
            Host.Step(0.02f);
            Assert.Empty(play.Music.Played);

            // After these two calls only the lobby clip is recorded as played, the source ends up
            // holding the standard clip, and the in-memory music flag is back on.
            play.PlayMusic();
            play.SetStandardMusic();
            Assert.Equal(new[] { "Lobby" }, play.Music.Played.ConvertAll(c => c.name));
            Assert.Equal("Run", play.Music.clip.name);
            Assert.True(saved.basicSettings.Data1.Music);
            // The pause fade moves the volume from 1 toward 0.5; after 0.5 s it must sit between
            // 0.35 and 0.5.
            play.SetPauseMusicVolume();
            Host.Run(0.5f);
            Assert.InRange(play.Music.volume, 0.35f, 0.5f);
            play.FadeOutMusic();
            Host.Run(0.5f);
            Assert.False(play.Music.isPlaying);
            // None of the gameplay calls saved anything, so the file still holds music off.
            Assert.Equal("{\"Music\":false,\"NoiseEffect\":false}", ReadFile("/Settings/Basic.AM"));
        }

        // S4
        [Fact]
        public void NoiseChoiceIsSavedAndAppliedByTheMenuAndGameplayEffects()
        {
            // S4 starts with noise on, so the menu and each gameplay scene should start with their
            // noise effects enabled.
            var gs = Settings(noise: true);
            var menu = Off("Menu");
            var manager = Manager(gs, menu);
            var tap = manager.NoiseBtn.gameObject.AddComponent<Button>();
            tap.onClick.AddListener(manager.NoiseBtn.SetState);
            var effects = Make<ImageEffectsControl>("Effects", menu);
            effects.Noise = manager.Noise;
            // Blur and noise sit on the same camera object, as the effects controller expects.
            effects.Blur = manager.Noise.gameObject.AddComponent<BlurOptimized>();
            var blurValues = Make<SetValuesBlurEffect>("BlurValues", menu);
            blurValues.BlurEffect = effects.Blur;
            // The value setters copy numbers from these settings assets onto the live effects at
            // startup, which the asserts below read back as 5, 3, 7 and 20.
            blurValues.BlurSettings = Asset<TelneTec.ImageEffectsSettings.BlurSettings>();
            blurValues.BlurSettings.BlurSize = 5;
            blurValues.BlurSettings.BlurIterations = 3;
            var noiseValues = Make<SetValuesNoiseAndScratches>("NoiseValues", menu);
            noiseValues.NoiseEffect = manager.Noise;
            noiseValues.NoiseSettings = Asset<TelneTec.ImageEffectsSettings.NoiseAndScratchesSettings>();
            noiseValues.NoiseSettings.GrainSize = 7f;
            noiseValues.NoiseSettings.ScratchFps = 20f;
            menu.SetActive(true);
            // One frame runs Start, so both the saved noise choice and the effect values are
            // applied before the checks.
            Host.Step(0.02f);

            Assert.True(manager.Noise.enabled);
            Assert.True(manager.NoiseBtn.Indicator.activeSelf);
            Assert.Equal(5f, effects.Blur.blurSize);
            Assert.Equal(3, effects.Blur.blurIterations);
            Assert.Equal(7f, manager.Noise.grainSize);
            Assert.Equal(20f, manager.Noise.scratchFPS);
            // SetBlur(false) disables the blur component itself.
            effects.SetBlur(false);
            Assert.False(effects.Blur.enabled);

            (bool ui, bool set) InGameplay()
            {
                var scene = Off("Gameplay");
                var ui = Gameplay(scene);
                var apply = Make<SetGameSettingsManager>("Apply", scene);
                apply.gameSettings = gs;
                apply.Noise = Make<NoiseAndScratches>("Camera2", scene);
                scene.SetActive(true);
                Host.Step(0.02f);
                Assert.False(ui.BlurredScreen.enabled);
                return (ui.ScreenWithNoise.enabled, apply.Noise.enabled);
            }
            Assert.Equal((true, true), InGameplay());

            // Each tap flips the toggle, which calls Set_Data1_Noise, turns the effect and
            // indicator off here and saves at once.
            tap.Click();
            Assert.False(manager.Noise.enabled);
            Assert.False(manager.NoiseBtn.Indicator.activeSelf);
            Assert.Equal("{\"Music\":true,\"NoiseEffect\":false}", ReadFile("/Settings/Basic.AM"));
            Assert.Equal((false, false), InGameplay());

            // A second tap restores noise on, and the next gameplay scene follows it again.
            tap.Click();
            Assert.Equal("{\"Music\":true,\"NoiseEffect\":true}", ReadFile("/Settings/Basic.AM"));
            Assert.Equal((true, true), InGameplay());
        }
    }
}
