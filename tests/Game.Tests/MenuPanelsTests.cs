/*
 * Checks the menu layer's components in the TestWorld host: menu navigation through the tower and
 * box controllers, the dialog message, corner pop-ups, the credits roll, scene exits and reloads,
 * button helpers, timed panels and the scrollbar indicator. Shared builders such as Settings,
 * TitleBar, Tr and Gameplay come from SettingsMenuTests through the static import, and the local
 * helpers Animated, Menu, Module and Scene wire the repeated pieces. Most tests build an inactive
 * root, wire every reference, activate it, then step simulated time. At each moment they check
 * which objects are active, which animator parameters are set, and what text and sizes were
 * applied. Timing checks bracket each wait by asserting just before and just after the expected
 * instant.
 */
using System.Collections.Generic;
using Flex;
using TelneTec;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;
using static Game.Tests.SettingsMenuTests;

namespace Game.Tests
{
    /// <summary>Jobs S5–S10: menu navigation, dialogs, pop-ups, credits, scene changes, buttons and panels.</summary>
    public class MenuPanelsTests : TestWorld
    {
        /// <summary>
        /// Creates an Animator on a new child and returns both the object and the animator, for the
        /// tuple assignments into shadow slots.
        /// </summary>
        static (GameObject obj, Animator anim) Animated(string name, GameObject parent)
        {
            var anim = Make<Animator>(name, parent);
            return (anim.gameObject, anim);
        }

        /// <summary>
        /// Builds a menu named after its id and tied to the tower. Back is allowed while it is
        /// open, and it takes 0.3 s to open and 0.5 s to exit.
        /// </summary>
        static FlexModuleMenu Menu(FlexBridgeTowerCtrl tower, GameObject canvas, ListMenusWithinFlex id)
        {
            var m = Make<FlexModuleMenu>(id.ToString(), canvas);
            m.FlexCtrl = tower;
            m.MenuObject.Menu = id;
            m.MenuObject.MenuObj = m.gameObject;
            m.MenuObject.GoBackIfOpen = true;
            m.MenuObject.OpeningTime = 0.3f;
            m.MenuObject.ExitTime = 0.5f;
            return m;
        }

        // S5 (TelneTec)
        [Fact]
        public void TowerOpensAMenuWithTitleBlurAndShadowAndTheBackButtonReturns()
        {
            var gs = Settings();
            // The canvas stays inactive until every reference is wired, so start-up sees the full
            // setup.
            var canvas = Off("Canvas");
            var tower = Make<FlexBridgeTowerCtrl>("Flex", canvas);
            tower.TitleBarCtrl = TitleBar(gs, canvas);
            tower.TitleBarObj = tower.TitleBarCtrl.gameObject;
            // The title bar's back button goes to the tower's back action.
            tower.TitleBarCtrl.BackButton.onClick.AddListener(tower.ButtonActionBack);
            tower.ShadowsCtrl = Make<ShadowsControl>("Shadows", canvas);
            (tower.ShadowsCtrl.BackgroundShadow.GameObj, tower.ShadowsCtrl.BackgroundShadow.Anim) = Animated("Background", canvas);
            (tower.ShadowsCtrl.SideShadows.GameObj, tower.ShadowsCtrl.SideShadows.Anim) = Animated("Sides", canvas);
            tower.ShadowsCtrl.BackgroundShadow.RemoveAnim = "Quit";
            tower.ShadowsCtrl.BackgroundShadow.TimeToRemove = 0.3f;
            tower.EffectsCtrl = Make<ImageEffectsControl>("Camera", canvas);
            tower.EffectsCtrl.Blur = tower.EffectsCtrl.gameObject.AddComponent<BlurOptimized>();
            tower.PopUps = Off("PopUps", canvas);
            // FadeA starts active and FadeB inactive; after start-up the test expects the reverse.
            tower.FadeScreenA = Child("FadeA", canvas);
            tower.FadeScreenB = Off("FadeB", canvas);
            var home = Menu(tower, canvas, ListMenusWithinFlex.InitialMenu);
            var modes = Menu(tower, canvas, ListMenusWithinFlex.GameModes);
            modes.MenuObject.ShowTopBar = modes.MenuObject.UseTitle = modes.MenuObject.UseBlur = true;
            modes.MenuObject.TitleText = Tr("Game modes", "Modos de juego");
            modes.MenuObject.UseShadow = UseShadowBackMenu.Background;
            var e = tower.ElementsLandscape;
            // Each landscape entry maps a menu id to its module and object. The chapters box,
            // created active, is expected to be hidden after start-up.
            e.InitialMenu = new StandardMenuStructure { Menu = ListMenusWithinFlex.InitialMenu, Module = home, MenuObj = home.gameObject };
            e.GameModes = new StandardMenuStructure { Menu = ListMenusWithinFlex.GameModes, Module = modes, MenuObj = modes.gameObject };
            e.ChaptersBox.MenuObj = Child("Chapters", canvas);
            e.SelectAgent.MenuObj = Child("SelectAgent", canvas);
            e.AgentList.MenuObj = Child("AgentList", canvas);
            e.AgentView.MenuObj = Child("AgentView", canvas);
            var play = Make<Button>("Play", home.gameObject);
            // Play closes the home menu and opens the game modes menu.
            play.onClick.AddListener(() => home.OnRemoveMenuAndActivate(modes.gameObject));
            canvas.SetActive(true);

            Assert.True(home.gameObject.activeSelf && tower.FadeScreenB.activeSelf && tower.PopUps.activeSelf);
            Assert.False(modes.gameObject.activeSelf || e.ChaptersBox.MenuObj.activeSelf || tower.FadeScreenA.activeSelf);
            Assert.False(tower.TitleBarObj.activeSelf || tower.ShadowsCtrl.BackgroundShadow.GameObj.activeSelf);
            Assert.False(tower.EffectsCtrl.Blur.enabled);

            // Waits past the home menu's 0.3 s opening before pressing Play.
            Host.Run(0.4f);
            play.Click();
            // Home stays up through its 0.5 s exit: still on at 0.45 s and gone by 0.55 s.
            Host.Run(0.45f);
            Assert.True(home.gameObject.activeSelf);
            Host.Run(0.1f);
            Assert.False(home.gameObject.activeSelf);
            Assert.True(modes.gameObject.activeSelf && tower.TitleBarObj.activeSelf && tower.ShadowsCtrl.BackgroundShadow.GameObj.activeSelf);
            Assert.True(tower.EffectsCtrl.Blur.enabled);
            // The title shows the English text of its translation pair.
            Assert.Equal("Game modes", tower.TitleBarCtrl.TextTitleText.text);

            // Back is refused until the menu has finished opening.
            tower.TitleBarCtrl.BackButton.Click();
            // This press comes right after opening began, so 0.6 s later game modes is still
            // shown.
            Host.Run(0.6f);
            Assert.True(modes.gameObject.activeSelf);
            // A second back press, made once the menu has opened, closes game modes after its 0.5
            // s exit.
            tower.TitleBarCtrl.BackButton.Click();
            Host.Run(0.45f);
            Assert.True(modes.gameObject.activeSelf);
            Host.Run(0.1f);
            Assert.False(modes.gameObject.activeSelf);
            Assert.True(home.gameObject.activeSelf);
            // Returning home turns blur off, starts the shadow and title quit animations, and
            // disables back.
            Assert.False(tower.EffectsCtrl.Blur.enabled);
            Assert.True(tower.ShadowsCtrl.BackgroundShadow.Anim.GetBool("Quit"));
            Assert.True(tower.TitleBarCtrl.TextTitleAnim.GetBool("Quit"));
            Assert.False(tower.TitleBarCtrl.BackButton.interactable);
            // After the shadow's 0.3 s removal time, the title bar and shadow are hidden.
            Host.Run(0.55f);
            Assert.False(tower.TitleBarObj.activeSelf || tower.ShadowsCtrl.BackgroundShadow.GameObj.activeSelf);
        }

        /// <summary>
        /// Builds a module in the given box with a 0.2 s opening offset and a 0.4 s removal offset.
        /// </summary>
        static FlexModule Module(FlexBox box, GameObject canvas, string name)
        {
            var m = Make<FlexModule>(name, canvas);
            m.flexBox = box;
            m.ObjEvents.OpeningOffset = 0.2f;
            m.ObjEvents.OnRemoveOffset = 0.4f;
            return m;
        }

        // S5 (Flex)
        [Fact]
        public void FlexModulesOpenWithTheirShadowBlurAndBarAndBackClosesOnce()
        {
            var gs = Settings();
            var canvas = Off("Canvas");
            var box = Make<FlexBox>("FlexBox", canvas);
            box.Shadow = Make<ShadowsBackgroundFlex>("Shadows", canvas);
            (box.Shadow.Background.Obj, box.Shadow.Background.Anim) = Animated("Background", canvas);
            (box.Shadow.OnSides.Obj, box.Shadow.OnSides.Anim) = Animated("Sides", canvas);
            box.Shadow.OnSides.QuitParam = "Quit";
            box.Shadow.OnSides.TimeRemove = 0.3f;
            // Shadows and top bar start hidden, so the test can see the cards module turn them on.
            box.Shadow.OnSides.Obj.SetActive(false);
            box.Shadow.Background.Obj.SetActive(false);
            box.Blur = Make<BlurOptimized>("Camera", canvas);
            box.TitleBarCtrl = TitleBar(gs, canvas);
            box.topBarObj = box.TitleBarCtrl.gameObject;
            box.topBarObj.SetActive(false);
            var start = Module(box, canvas, "Start");
            var cards = Module(box, canvas, "Cards");
            // PreviousMenu is where back returns to from cards.
            cards.PreviousMenu = start.gameObject;
            cards.Shadow = TypeShadow.OnSides;
            cards.Blur = true;
            cards.TopBar = TypeTopBar.Standard;
            cards.TitleText = Tr("Cards", "Cartas");
            // The log records the order in which the cards module's events fire.
            var log = new List<string>();
            cards.ObjEvents.OnActive.AddListener(() => log.Add("active"));
            cards.ObjEvents.OpeningWithOffset.AddListener(() => log.Add("opened"));
            cards.ObjEvents.OnRemove.AddListener(() => log.Add("remove"));
            // Start-up shows StartMenu and hides every module listed in Menus.
            box.initialSetup.StartMenu = start.gameObject;
            box.initialSetup.Menus = new[] { cards.gameObject };
            canvas.SetActive(true);

            Assert.True(start.gameObject.activeSelf);
            Assert.False(cards.gameObject.activeSelf);
            Assert.Same(start, box.CurrentModule);

            // Start is removed after its 0.4 s offset; cards then becomes current with its side
            // shadow, blur, bar and title.
            start.OnRemoveAndOpen(cards.gameObject);
            Host.Run(0.42f);
            Assert.False(start.gameObject.activeSelf);
            Assert.Same(cards, box.CurrentModule);
            Assert.True(box.Shadow.OnSides.Obj.activeSelf && box.Blur.enabled && box.topBarObj.activeSelf);
            Assert.Equal("Cards", box.TitleBarCtrl.TextTitleText.text);
            // Only the activation event has fired so far.
            Assert.Equal(new[] { "active" }, log);
            Host.Run(0.3f);
            // The opened event follows after the 0.2 s opening offset.
            Assert.Equal(new[] { "active", "opened" }, log);

            // Back is pressed twice, yet the log gains a single remove, so the second press during
            // removal is expected to have no effect.
            box.BackTo();
            box.BackTo();
            Host.Run(0.42f);
            Assert.Equal(new[] { "active", "opened", "remove" }, log);
            Assert.True(start.gameObject.activeSelf);
            Assert.False(cards.gameObject.activeSelf || box.Blur.enabled);
            // Blur is off and the side shadows get their Quit trigger. They and the bar are gone
            // after the 0.3 s fade.
            Assert.True(box.Shadow.OnSides.Anim.IsTriggerSet("Quit"));
            Host.Run(0.55f);
            Assert.False(box.Shadow.OnSides.Obj.activeSelf || box.topBarObj.activeSelf);

            // Side shadows asked for again while they fade out stay on.
            box.Shadow.SetOnSides();
            // Set(None) starts a fade-out that the following SetOnSides must override.
            box.Shadow.Set(TypeShadow.None);
            box.Shadow.SetOnSides();
            Host.Run(0.55f);
            Assert.True(box.Shadow.OnSides.Obj.activeSelf);
        }

        // S6
        [Fact]
        public void DialogMessageShowsTranslatedSizedTextWithItsContentPanelAndCloses()
        {
            var gs = Settings();
            // Spanish is selected, so the translated title and message use their Spanish text.
            gs.languageObject.SetNew(Language.Codes.ES);
            var canvas = Off("Canvas");
            var setter = Make<DialogMessage.SetDialogMessage>("Set", canvas);
            var dialog = Off("Dialog", canvas);
            var ctrl = dialog.AddComponent<DialogMessage.ControlDialogMessage>();
            // The dialog's panel events hide it 0.2 s after removal starts.
            dialog.AddComponent<ControlPanelEvents>().ClosingTime = 0.2f;
            setter.DialogMessageObj = dialog;
            setter.DialogMessageCtrl = ctrl;
            ctrl.gameSettings = gs;
            ctrl.DialogPanel = Make<RectTransform>("Panel", dialog);
            ctrl.MessageRect = Make<RectTransform>("MessageRect", dialog);
            // Sizing inputs are 40 per message line, a 200 standard panel height, and fixed
            // heights by index for interface messages.
            ctrl.HeightMessageLine = 40;
            ctrl.DialogPanelStandardSize = 200;
            ctrl.HeightBuyCards = new[] { 300, 450 };
            ctrl.TitleText = Make<Text>("Title", dialog);
            ctrl.MessageText = Make<Text>("Message", dialog);
            ctrl.CancelInd = Off("Cancel", dialog);
            // The ad object starts active, and the CheckAds_Active calls at the end toggle it.
            ctrl.AdObject = Child("Ad", canvas);
            ctrl.ContentObj.exit = Off("Exit", dialog);
            ctrl.ContentObj.ExitLevel = Off("ExitLevel", dialog);
            ctrl.ContentObj.exit.AddComponent<ControlPanelEvents>();
            ctrl.ContentObj.ExitLevel.AddComponent<ControlPanelEvents>();
            int closed = 0;
            // Counts the close event of the exit-level content.
            ctrl.ContentObj.OnCloseExitLevel.AddListener(() => closed++);
            canvas.SetActive(true);

            var msg = Asset<DialogMessage.MessageFormat>();
            msg.Title = Tr("Exit", "Salir");
            // The Spanish message has three lines and the English one two.
            msg.Message = Tr("Leave?\nSaved.", "¿Salir?\nSe guarda.\nHasta luego.");
            msg.ShowCancelInd = true;
            msg.PanelObj = DialogMessage.FunctionPanel.Exit;
            setter.SetMessage(msg);
            Assert.True(dialog.activeSelf && ctrl.CancelInd.activeSelf && ctrl.ContentObj.exit.activeSelf);
            Assert.Equal("Salir", ctrl.TitleText.text);
            Assert.Equal("¿Salir?\nSe guarda.\nHasta luego.", ctrl.MessageText.text);
            // With three Spanish lines the message rect is 3 × 40 = 120, and the panel is 280 =
            // 200 standard plus two more 40-unit lines.
            Assert.Equal(280f, ctrl.DialogPanel.sizeDelta.y);
            Assert.Equal(120f, ctrl.MessageRect.sizeDelta.y);
            ctrl.RemoveActivePanels();
            Host.Run(0.25f);
            Assert.False(dialog.activeSelf || ctrl.ContentObj.exit.activeSelf);

            // Interface messages take their panel height from HeightBuyCards by index, so index 1
            // gives 450.
            msg.Type = DialogMessage.TypeMessage.WithInterface;
            msg.Index = 1;
            msg.ShowCancelInd = false;
            msg.PanelObj = DialogMessage.FunctionPanel.ExitLevel;
            setter.SetMessage(msg);
            Assert.True(ctrl.ContentObj.ExitLevel.activeSelf);
            Assert.False(ctrl.CancelInd.activeSelf);
            Assert.Equal(450f, ctrl.DialogPanel.sizeDelta.y);
            // Removing the panels fires the exit-level close event once, and the dialog hides
            // after its 0.2 s close.
            ctrl.RemoveActivePanels();
            Assert.Equal(1, closed);
            Host.Run(0.25f);
            Assert.False(dialog.activeSelf || ctrl.ContentObj.ExitLevel.activeSelf);

            // Two calls toggle the ad object: off after the first, back on after the second.
            ctrl.CheckAds_Active();
            Assert.False(ctrl.AdObject.activeSelf);
            ctrl.CheckAds_Active();
            Assert.True(ctrl.AdObject.activeSelf);
        }

        // S7
        [Fact]
        public void PopUpShowsItsMessageInTheLanguageForTimeToShowSecondsThenHides()
        {
            var gs = Settings();
            gs.languageObject.SetNew(Language.Codes.ES);
            var canvas = Off("PopUps");
            var bridge = Make<PopUpBridgeTowerCtrl>("Bridge", canvas);
            bridge.GameSettings = gs;
            PopUpDataCtrl PopUp(string name)
            {
                var c = Make<PopUpDataCtrl>(name, canvas);
                c.PopUpObj = c.gameObject;
                c.PopUpAnim = c.gameObject.AddComponent<Animator>();
                c.AnimWord = "Quit";
                c.AudioS = c.gameObject.AddComponent<AudioSource>();
                c.TitleText = Make<Text>("Title", c.gameObject);
                c.MessageText = Make<Text>("Message", c.gameObject);
                c.IconImage = Make<Image>("Icon", c.gameObject);
                c.RectBox = Make<RectTransform>("Box", c.gameObject);
                return c;
            }
            // Each corner pop-up's object and controller are stored as a pair on the bridge.
            bridge.ButtomLeft = (bridge.ButtomLeftCtrl = PopUp("Left")).gameObject;
            bridge.ButtomRight = (bridge.ButtomRightCtrl = PopUp("Right")).gameObject;
            bridge.ButtomCenter = (bridge.ButtomCenterCtrl = PopUp("Center")).gameObject;
            canvas.SetActive(true);
            Assert.False(bridge.ButtomLeft.activeSelf || bridge.ButtomRight.activeSelf || bridge.ButtomCenter.activeSelf);

            var msg = Asset<TelneTec.PopUps.PopUpMessageObj>();
            msg.MessageData.Title = "Tip";
            // The message is shown for 3 s and has separate texts and box sizes for each language.
            msg.MessageData.TimeToShow = 3;
            msg.MessageData.MessageEN = "Card unlocked";
            msg.MessageData.MessageES = "Carta desbloqueada";
            msg.MessageData.SizeForEnglish = new Vector2(300, 90);
            msg.MessageData.SizeForSpanish = new Vector2(340, 135);
            msg.MessageData.Icon = new Sprite();
            var left = bridge.ButtomLeftCtrl;
            // Spanish is active, so the Spanish text and the 340 × 135 size are applied along with
            // the title and icon.
            bridge.SetButtomLeftPopUp(msg);
            Assert.True(bridge.ButtomLeft.activeSelf);
            Assert.Equal("Tip", left.TitleText.text);
            Assert.Equal("Carta desbloqueada", left.MessageText.text);
            Assert.Equal(new Vector2(340, 135), left.RectBox.sizeDelta);
            Assert.Same(msg.MessageData.Icon, left.IconImage.sprite);
            Host.Run(1f);
            // Showing the same message again after 1 s plays no second sound, and the hide still
            // comes 3 s after the first show.
            bridge.SetButtomLeftPopUp(msg);
            Assert.Single(left.AudioS.Played);
            Host.Run(1.9f);
            // At 2.9 s the Quit bool is not yet set; by 3.1 s it is, and the object stays on until
            // the quit animation ends.
            Assert.False(left.PopUpAnim.GetBool("Quit"));
            Host.Run(0.2f);
            Assert.True(left.PopUpAnim.GetBool("Quit"));
            Assert.True(bridge.ButtomLeft.activeSelf);
            Host.Run(0.35f);
            // The pop-up hides and clears its last message.
            Assert.False(bridge.ButtomLeft.activeSelf);
            Assert.Null(left.LastMessage);

            gs.languageObject.SetNew(Language.Codes.EN);
            // After the switch to English, the centre pop-up shows the English text and a 300 × 90
            // box.
            bridge.SetButtomCenterPopUp(msg);
            Assert.Equal("Card unlocked", bridge.ButtomCenterCtrl.MessageText.text);
            Assert.Equal(new Vector2(300, 90), bridge.ButtomCenterCtrl.RectBox.sizeDelta);
        }

        // S8
        [Fact]
        public void CreditsRollShowsEachFormatInTurnThenStartsAgain()
        {
            var gs = Settings();
            var canvas = Off("Credits");
            var panel = Make<Credits.ControlCreditPanel>("Panel", canvas);
            panel.gameSettings = gs;
            panel.ExitButton = Make<Button>("Exit", canvas);
            panel.TextExitButton = Child("ExitText", canvas);
            // The closing box takes 0.5 s, and the roll holds 1 s of black at the end.
            panel.CreditBoxClosingTime = 0.5f;
            panel.blackTimeAtEnd = 1f;
            var box = panel.creditBox = Make<Credits.CreditBox>("Box", canvas);
            var names = box.CreditsFormat.Target = Child("Names", canvas);
            box.CreditsFormat.CreditType = Make<Text>("Credit", names);
            box.CreditsFormat.Names = Make<Text>("Names", names);
            box.BoxNamesAnim = names.AddComponent<SimpleFlexAnimation>();
            box.BoxNamesAnim.Anim = names.AddComponent<Animator>();
            // The names box leaves through a flex animation with a Quit trigger and a 0.3 s
            // removal.
            Set(box.BoxNamesAnim, "ParameterQuit", "Quit");
            Set(box.BoxNamesAnim, "timeRemove", 0.3f);
            var logo = box.LogoFormat.Target = Child("Logo", canvas);
            var team = Asset<Credits.CreditFormat>();
            team.Credit = Tr("Programming", "Programación");
            team.Names = new[] { Tr("Ana", "Ana"), Tr("Luis", "Luis") };
            var brand = Asset<Credits.CreditFormat>();
            // The second format is a logo shown for 4 s.
            brand.Type = Credits.TypeCreditBox.Logo;
            brand.TimeUsedForLogo = 4f;
            panel.CreditFormats = new[] { team, brand };
            canvas.SetActive(true);

            // While names show, the exit button is usable and its text visible; while the logo
            // shows, both are off.
            void ShowsNames() =>
                Assert.True(names.activeSelf && !logo.activeSelf && panel.ExitButton.interactable && panel.TextExitButton.activeSelf);
            ShowsNames();
            Assert.Equal("Programming", box.CreditsFormat.CreditType.text);
            // Names are joined with a newline after each entry, including a trailing one.
            Assert.Equal("Ana\nLuis\n", box.CreditsFormat.Names.text);
            // By 3.1 s the names box starts leaving; 0.3 s later it is gone, and by 4.1 s the logo
            // shows.
            Host.Run(3.1f);
            Assert.True(box.BoxNamesAnim.Anim.IsTriggerSet("Quit"));
            Host.Run(0.3f);
            Assert.False(names.activeSelf);
            Host.Run(0.7f);
            Assert.True(logo.activeSelf);
            Assert.False(panel.ExitButton.interactable || panel.TextExitButton.activeSelf);
            // The language switch made during the logo takes effect when the roll restarts.
            gs.languageObject.SetNew(Language.Codes.ES);
            // The logo is still up at 9.9 s. At 10.1 s the roll is back on the first format, now
            // in Spanish.
            Host.Run(5.8f);
            Assert.True(logo.activeSelf);
            Host.Run(0.2f);
            ShowsNames();
            Assert.Equal("Programación", box.CreditsFormat.CreditType.text);
        }

        /// <summary>
        /// Makes a scene-opening asset whose scene name is set by field name.
        /// </summary>
        static BookLevels.SceneOpeningFormat Scene(string name)
        {
            var format = Asset<BookLevels.SceneOpeningFormat>();
            Set(format, "sceneName", name);
            return format;
        }

        // S9
        [Fact]
        public void ExitsQuitOrLoadTheirSceneAfterTheirWaits()
        {
            var gs = Settings();
            var loaded = new List<string>();
            // Records each loaded scene's name, in load order.
            UnityEngine.SceneManagement.SceneManager.sceneLoaded += (scene, mode) => loaded.Add(scene.name);
            // Counts Application.Quit calls by their log message.
            int Quits() => Debug.Messages.FindAll(m => m.message == "Application.Quit").Count;

            var level = Off("Level");
            var exitGame = Make<ExitGame>("ExitGame", level);
            exitGame.FadeScreen = Off("Fade", level);
            // Exit_App shows the fade and quits after 0.5 s.
            exitGame.timeRemvoe = 0.5f;
            var exitLevel = Make<ExitLevel>("ExitLevel", level);
            exitLevel.GameSettingsObj = gs;
            exitLevel.FadeScreenA = Off("FadeA", level);
            exitLevel.Title = Make<Text>("Title", level);
            exitLevel.Message = Make<Text>("Message", level);
            exitLevel.CustomTitleQuitApp = Tr("Quit game", "Salir del juego");
            exitLevel.CustomMessageQuitApp = Tr("Close the app?", "¿Cerrar la app?");
            exitLevel.CustomTitleQuitLevel = Tr("Quit level", "Salir del nivel");
            exitLevel.CustomMessageQuitLevel = Tr("Back to menu?", "¿Volver al menú?");
            // A one-level module whose progress state decides between the quit-app and quit-level
            // wording.
            var progress = Asset<BookLevels.SimpleBookLevelProfile>();
            progress.levelNumber = 1;
            exitLevel.LevelSettings = Asset<LevelEnvironmentSettings>();
            exitLevel.LevelSettings.CurrentModule = Asset<BookLevels.ModuleLevelsBook>();
            exitLevel.LevelSettings.CurrentModule.Levels = new[] { progress };
            exitLevel.MineMenu = Scene("MainMenu");
            exitLevel.timeoutLoading = 1f;
            level.SetActive(true);

            exitGame.Exit_App();
            Assert.True(exitGame.FadeScreen.activeSelf);
            Host.Run(0.45f);
            Assert.Equal(0, Quits());
            Host.Run(0.1f);
            Assert.Equal(1, Quits());

            // With state 0 and Spanish active, the texts are the quit-app pair, and LoadLevel
            // quits after the 1 s timeout.
            gs.languageObject.SetNew(Language.Codes.ES);
            exitLevel.SetTextContent();
            Assert.Equal(("Salir del juego", "¿Cerrar la app?"), (exitLevel.Title.text, exitLevel.Message.text));
            exitLevel.LoadLevel();
            Assert.True(exitLevel.FadeScreenA.activeSelf);
            Host.Run(0.95f);
            Assert.Equal(1, Quits());
            Host.Run(0.1f);
            Assert.Equal(2, Quits());

            // Once the level has progress (state 1), the texts switch to quit-level, and LoadLevel
            // loads MainMenu instead of quitting.
            progress.Progress.State = 1f;
            exitLevel.SetTextContent();
            Assert.Equal(("Salir del nivel", "¿Volver al menú?"), (exitLevel.Title.text, exitLevel.Message.text));
            exitLevel.LoadLevel();
            Host.Run(1.05f);
            Assert.Equal(new[] { "MainMenu" }, loaded);
            // Unity's bool conversion reads false for a destroyed object, so the level root is
            // gone after the scene change.
            Assert.False(level);
            Assert.Equal(2, Quits());

            // Menu: the loading screen loads the level two seconds after it shows.
            var menu = Off("Menu");
            var tower = Make<FlexBridgeTowerCtrl>("Flex", menu);
            tower.TestingFlex = true;
            tower.FadeScreenA = Off("FadeA", menu);
            tower.LoadingSceneObj = Off("Loading", menu);
            tower.LoadingSceneCtrl = tower.LoadingSceneObj.AddComponent<LoadingScreenControl>();
            tower.LoadingSceneCtrl.FlexTower = tower;
            int shown = 0;
            tower.LoadingSceneCtrl.onEnable.AddListener(() => shown++);
            menu.SetActive(true);
            // The loading screen shows at once and loads Level1 two seconds later: not yet at 1.95
            // s, done by 2.05 s.
            tower.LoadLeveWithLoadingSceneCtrl("Level1");
            Assert.Equal(1, shown);
            Host.Run(1.95f);
            Assert.Single(loaded);
            Host.Run(0.1f);
            Assert.Equal(new[] { "MainMenu", "Level1" }, loaded);
            Assert.Equal("Level1", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);

            // Paused level: the reload waits one real second.
            var paused = Off("Level");
            var reload = Make<ReloadScene>("Reload", paused);
            reload.Scene = Scene("Level1");
            reload.FadeA = Off("FadeA", paused);
            paused.SetActive(true);
            // With time paused, the reload still fires after one second of real time.
            Time.timeScale = 0f;
            reload.OpenScecne();
            Assert.True(reload.FadeA.activeSelf);
            Host.Run(0.95f);
            Assert.Equal(2, loaded.Count);
            Host.Run(0.1f);
            Assert.Equal(new[] { "MainMenu", "Level1", "Level1" }, loaded);
            // Restores normal time before the next part of the test.
            Time.timeScale = 1f;

            var book = Off("Pages");
            var pages = Make<BookLevels.Pages.LoadSceneEndPages>("EndPages", book);
            pages.FadeScreenA = Off("FadeA", book);
            pages.timeoutLoading = 0.5f;
            book.SetActive(true);
            pages.LoadLevel(Scene("Chapter2"));
            // The fade screen is still off at 0.45 s, and Chapter2 is loaded by 0.55 s.
            Host.Run(0.45f);
            Assert.False(pages.FadeScreenA.activeSelf);
            Host.Run(0.1f);
            Assert.Equal("Chapter2", loaded[3]);

            // Gameplay: the exit panel unlocks its buttons in turn; cancelling locks them and the
            // animation's end hides it and replays the intro.
            var game = Off("Gameplay");
            var ui = Gameplay(game);
            // The intro waits are set to 9 s each, longer than any wait this test runs.
            ui.InitialSequence.Tiempos = new[] { 9f, 9f, 9f, 9f };
            var panel = ui.ExitCurrentLevelObj;
            panel.SetActive(false);
            var exitMenu = Make<ExitCurrentLevelMenu>("ExitMenu", panel);
            exitMenu.UiManager = ui;
            exitMenu.ExitCurrentLevelObj = panel;
            exitMenu.ExitCurrentLevelAnim = panel.AddComponent<Animator>();
            exitMenu.QuitMenu = "Quit";
            exitMenu.ExitBtn = Make<Button>("Exit", panel);
            exitMenu.CancelBtn = Make<Button>("Cancel", panel);
            exitMenu.ExitBtn.interactable = exitMenu.CancelBtn.interactable = false;
            exitMenu.CancelBtn.onClick.AddListener(exitMenu.CancelExitCLICK);
            // Opening times: exit becomes usable at 0.5 s and cancel 0.3 s after that.
            exitMenu.Times.Tiempos = new[] { 0.5f, 0.3f };
            exitMenu.ExitTimes.Tiempos = new[] { 0.2f };
            exitMenu.AmLogo = Make<AmLogoGP>("Logo", panel);
            exitMenu.AmLogo.gameObject.SetActive(false);
            game.SetActive(true);
            panel.SetActive(true);
            // Activating the panel also shows the logo.
            Assert.True(exitMenu.AmLogo.gameObject.activeSelf);
            Host.Run(0.45f);
            Assert.False(exitMenu.ExitBtn.interactable);
            Host.Run(0.1f);
            Assert.True(exitMenu.ExitBtn.interactable);
            Assert.False(exitMenu.CancelBtn.interactable);
            Host.Run(0.3f);
            // Cancel is pressed at 0.85 s. 0.2 s later the quit bool is set and both buttons are
            // locked.
            exitMenu.CancelBtn.Click();
            Host.Run(0.25f);
            Assert.True(exitMenu.ExitCurrentLevelAnim.GetBool("Quit"));
            Assert.False(exitMenu.ExitBtn.interactable || exitMenu.CancelBtn.interactable);
            // The shade is hidden first, so the end-of-animation handler can be seen turning it
            // back on.
            ui.BaseShadeObj.SetActive(false);
            exitMenu.RemovePanelTimeLine();
            Assert.False(panel.activeSelf);
            Assert.True(ui.BaseShadeObj.activeSelf);
        }

        // S10 (buttons)
        [Fact]
        public void ButtonsSoundFireAndToggleOnlyWhileInteractable()
        {
            var canvas = Off("Canvas");
            // The audio box supplies the clip for the Card sound type.
            var box = Asset<AudioBoxButtons>();
            box.Card = new AudioClip { name = "card" };
            var card = Make<Button>("Card", canvas);
            var sound = card.gameObject.AddComponent<InteractionWithButton>();
            sound.AudioType = ButtonAudioType.Card;
            sound.AudioBox = box;
            sound.volume = 0.5f;
            sound.OnPressAudio = Make<AudioSource>("Sfx", canvas);
            var press = card.gameObject.AddComponent<ImmediateButtonActuator>();
            var log = new List<string>();
            press.OnPress.AddListener(() => log.Add("press"));
            var toggle = card.gameObject.AddComponent<ButtonToggleOnEvent>();
            toggle.Indicator = Off("On", canvas);
            toggle.WhenTrue.AddListener(() => log.Add("on"));
            toggle.WhenFalse.AddListener(() => log.Add("off"));
            card.onClick.AddListener(toggle.SetState);
            var tip = card.gameObject.AddComponent<ShowTexTool>();
            tip.local = Child("Tip", canvas);
            var bar = Make<DisabledBarButton>("Bar", canvas);
            bar.baseButton = card;
            bar.baseButtonObj = Child("Base", canvas);
            bar.delayDuring = 0.2f;
            bar.disabledBarObj = Off("Disabled", canvas);
            bar.disabledBarAnim = bar.disabledBarObj.AddComponent<SimpleFlexAnimation>();
            bar.disabledBarAnim.Anim = bar.disabledBarObj.AddComponent<Animator>();
            Set(bar.disabledBarAnim, "ParameterQuit", "Quit");
            Set(bar.disabledBarAnim, "timeRemove", 0.1f);
            canvas.SetActive(true);
            // One step lets start-up run before the taps.
            Host.Step(0.02f);

            // A tap is a pointer-down on the sound and immediate-press components, followed by the
            // click.
            void Tap()
            {
                var e = new UnityEngine.EventSystems.PointerEventData();
                sound.OnPointerDown(e);
                press.OnPointerDown(e);
                card.Click();
            }
            Tap();
            Tap();
            Assert.Equal(new[] { "card", "card" }, sound.OnPressAudio.Played.ConvertAll(c => c.name));
            Assert.Equal(0.5f, sound.OnPressAudio.volume);
            // Each tap presses first and then toggles, so the indicator flips on and then back
            // off.
            Assert.Equal(new[] { "press", "on", "press", "off" }, log);
            Assert.False(toggle.Indicator.activeSelf);
            // After a frame, the tooltip object shows while the button is interactable.
            Host.Step(0.02f);
            Assert.True(tip.local.activeSelf);

            // The disabled bar takes the button's place; a tap then does nothing.
            bar.ChangeStatus(false);
            Assert.False(card.interactable);
            Tap();
            Assert.Equal(2, sound.OnPressAudio.Played.Count);
            Assert.Equal(4, log.Count);
            Host.Step(0.02f);
            Assert.False(tip.local.activeSelf);
            // After the 0.2 s delay, the button hides and the disabled bar shows.
            Host.Run(0.2f);
            Assert.False(card.gameObject.activeSelf);
            Assert.True(bar.disabledBarObj.activeSelf);
            // Re-enabling sets the bar's Quit trigger; after its 0.1 s removal the button is back
            // and usable.
            bar.ChangeStatus(true);
            Assert.True(bar.disabledBarAnim.Anim.IsTriggerSet("Quit"));
            Host.Run(0.25f);
            Assert.False(bar.disabledBarObj.activeSelf);
            Assert.True(card.gameObject.activeSelf && card.interactable);
            // Removing the button keeps the base object until some point between 1.45 s and 1.55
            // s.
            bar.RemoveButton();
            Host.Run(1.45f);
            Assert.True(bar.baseButtonObj.activeSelf);
            Host.Run(0.1f);
            Assert.False(bar.baseButtonObj.activeSelf);

            var tools = Off("Tools", canvas);
            var set = Make<MiniToolGamingCtrlSetBtns>("Controls", tools);
            set.PlayBtn = Make<Button>("Play", tools);
            set.RePlayBtn = Make<Button>("RePlay", tools);
            set.ExitBtn = Make<Button>("Exit", tools);
            set.MusicBtn = Make<Toggle>("Music", tools);
            var generic = Make<MiniToolGenericButtonActivator>("Generic", tools);
            generic.Botones = new[] { set.ExitBtn };
            generic.FalseInteractive = generic.FalseActiveObject = true;
            var remove = Make<MiniToolRemoveMenuInAnimation>("Remove", tools);
            remove.Menu = tools;
            remove.AnimMenu = tools.AddComponent<Animator>();
            remove.AnimParam = "Quit";
            var cardPanel = Make<MiniToolActiveCardControlCS>("CardCtl", canvas);
            cardPanel.CardPanel = tools;
            cardPanel.ActivePanel();
            // In the game-over state, the controls show replay instead of play.
            set.IsGameOver = true;
            set.AnimSetControlsPanel();
            Assert.True(set.RePlayBtn.gameObject.activeSelf && set.ExitBtn.interactable && set.MusicBtn.interactable);
            Assert.False(set.PlayBtn.gameObject.activeSelf);
            // Quitting the controls panel disables replay, exit and music.
            set.AnimQuitControlsPanel();
            Assert.False(set.RePlayBtn.interactable || set.ExitBtn.interactable || set.MusicBtn.interactable);
            // The generic activator re-enables its exit button.
            generic.BotonActivador();
            Assert.True(set.ExitBtn.interactable);
            remove.RemoveMenuCLICK();
            Assert.True(remove.AnimMenu.GetBool("Quit"));
            // After the removal, the tools object is hidden and the exit button is both disabled
            // and hidden.
            remove.RemoveTimeLine();
            Assert.False(tools.activeSelf || set.ExitBtn.interactable || set.ExitBtn.gameObject.activeSelf);
        }

        // S10 (panels)
        [Fact]
        public void PanelsOpenCloseFadeAndSpinOnTheirTimingsAndTimeIsRestored()
        {
            var canvas = Off("Canvas");
            var panel = Make<ControlPanelEvents>("Panel", canvas);
            // The panel waits for its opening time and closes with its own animator.
            panel.UseOpeningTime = panel.UseAnimation = panel.UseAnimHere = true;
            panel.OpeningTime = 0.3f;
            panel.TimeBeforeClosing = 0.2f;
            panel.ClosingTime = 0.3f;
            panel.PanelAnim.Anim = panel.gameObject.AddComponent<Animator>();
            panel.PanelAnim.QuitAnim = "Quit";
            var log = new List<string>();
            panel.Opening.AddListener(() => log.Add("open"));
            panel.Closing.AddListener(() => log.Add("close"));
            var real = Make<RemoveSimplePanelAnim>("Real", canvas);
            // One remover counts real time and the other scaled time; both set the Quit bool and
            // remove their panel after 0.4 s.
            real.RealTime = true;
            real.Panel = Child("RealPanel", canvas);
            real.Anim = real.Panel.AddComponent<Animator>();
            var scaled = Make<RemoveSimplePanelAnim>("Scaled", canvas);
            scaled.Panel = Child("ScaledPanel", canvas);
            scaled.Panel.AddComponent<Animator>();
            real.ParameterWord = scaled.ParameterWord = "Quit";
            real.TimeToRemove = scaled.TimeToRemove = 0.4f;
            var fade = Make<FadeScreenControl>("Fade", canvas);
            fade.FadeObj = fade.gameObject;
            fade.TimeQuit = 0.5f;
            var spin = Make<RotateUiObjectOnAnAxis>("Spin", canvas);
            spin.ObjectUI = Make<RectTransform>("Wheel", canvas);
            spin.Rotation = 90f;
            spin.TimeToRotation = 0.1f;
            spin.AxisToRotateObj = RotateUiObjectOnAnAxis.AxisToRotate.Z;
            var restorer = Off("Restorer", canvas);
            // The restorer object stays off until it is switched on later.
            restorer.AddComponent<GameTimeRestorer>();
            canvas.SetActive(false);

            // Paused: real-time waits run, scaled ones wait.
            Time.timeScale = 0f;
            canvas.SetActive(true);
            Host.Step(0.02f);
            // Start-up fills in the scaled remover's missing animator from its panel.
            Assert.Same(scaled.Panel.GetComponent<Animator>(), scaled.Anim);
            Host.Run(0.25f);
            Assert.Empty(log);
            Host.Run(0.1f);
            // Even at time scale 0, the opening event fires between 0.27 s and 0.37 s.
            Assert.Equal(new[] { "open" }, log);
            panel.ClosePanel();
            real.RemovePanel();
            scaled.RemovePanel();
            Assert.True(real.Anim.GetBool("Quit") && scaled.Anim.GetBool("Quit"));
            // The panel's close event and Quit trigger come after its 0.2 s delay. 0.3 s more
            // hides it, by which point the real-time remover's 0.4 s has also passed.
            Host.Run(0.25f);
            Assert.Equal(new[] { "open", "close" }, log);
            Assert.True(panel.PanelAnim.Anim.IsTriggerSet("Quit"));
            Host.Run(0.3f);
            Assert.False(panel.gameObject.activeSelf || real.Panel.activeSelf);
            // The scaled remover and the fade count scaled time, so neither has advanced while
            // paused.
            Assert.True(scaled.Panel.activeSelf && fade.gameObject.activeSelf);

            // Enabling the restorer sets the time scale back to 1.
            restorer.SetActive(true);
            Assert.Equal(1f, Time.timeScale);
            Host.Run(0.45f);
            // Scaled time now runs: the panel goes after 0.4 s and the fade after its 0.5 s quit
            // time.
            Assert.False(scaled.Panel.activeSelf);
            Assert.True(fade.gameObject.activeSelf);
            Host.Run(0.1f);
            Assert.False(fade.gameObject.activeSelf);

            spin.gameObject.SetActive(false);
            spin.ObjectUI.localRotation = Quaternion.identity;
            // Re-enabling restarts the turn from identity; after four 0.11 s steps the wheel reads
            // 315° on z.
            spin.gameObject.SetActive(true);
            for (int i = 0; i < 4; i++) Host.Step(0.11f);
            Assert.Equal(315f, spin.ObjectUI.localEulerAngles.z, 2);
        }

        // S10 (scrollbar)
        [Fact]
        public void ScrollbarIndicatorFadesInItsLightingMarksTheEndsAndFadesOutToItsOwnColour()
        {
            var canvas = Off("Canvas");
            var ind = Make<TelneTec.UI.ScrollbarIndicatorEffect>("Indicator", canvas);
            ind.Lighting = TelneTec.UI.ElementLighting.Darkness;
            ind.IndScrolls = new[] { Make<Image>("Top", canvas), Make<Image>("Bottom", canvas) };
            ind.Scroll = Make<Scrollbar>("Scroll", canvas);
            // Value changes are passed on to the indicator.
            ind.Scroll.onValueChanged.AddListener(v => ind.ReactToOnChangeValue());
            ind.ScrollBar = Make<Image>("Bar", canvas);
            ind.Handle = Make<Image>("Handle", canvas);
            ind.OnInd = new Sprite();
            ind.OffInd = new Sprite();
            var colors = ind.ColorScrollbar = Asset<ColorForScrollbar>();
            colors.Clarity = Color.white;
            colors.Darkness = new Color(0.2f, 0.2f, 0.3f);
            colors.White = new Color(0.9f, 0.9f, 0.9f);
            colors.Black = Color.black;
            canvas.SetActive(true);

            // The handle starts in the darkness colour with zero alpha and fades in over 0.5 s.
            Assert.Equal(new Color(0.2f, 0.2f, 0.3f, 0f), ind.Handle.color);
            Host.Run(0.5f);
            Assert.Equal(colors.Darkness, ind.Handle.color);
            // The indicators mark the ends: at the start the top shows On and the bottom Off,
            // value 1 swaps them, and 0.5 turns the bottom Off.
            Assert.Equal(colors.Darkness, ind.IndScrolls[1].color);
            Assert.Same(ind.OnInd, ind.IndScrolls[0].sprite);
            Assert.Same(ind.OffInd, ind.IndScrolls[1].sprite);
            ind.Scroll.value = 1f;
            Assert.Same(ind.OffInd, ind.IndScrolls[0].sprite);
            Assert.Same(ind.OnInd, ind.IndScrolls[1].sprite);
            ind.Scroll.value = 0.5f;
            Assert.Same(ind.OffInd, ind.IndScrolls[1].sprite);

            // Each lighting setter fades the parts out over about 0.5 s to the chosen colour with
            // zero alpha.
            ind.Set_ElementLightingDarkness();
            Host.Run(0.5f);
            Assert.Equal(new Color(0.2f, 0.2f, 0.3f, 0f), ind.ScrollBar.color);
            ind.Set_ElementLightingWhite();
            Host.Run(0.5f);
            Assert.Equal(new Color(0.9f, 0.9f, 0.9f, 0f), ind.Handle.color);
            ind.Set_ElementLightingBlack();
            Host.Run(0.5f);
            Assert.Equal(new Color(0f, 0f, 0f, 0f), ind.IndScrolls[0].color);
        }
    }
}
