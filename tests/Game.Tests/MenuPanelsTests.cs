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
        static (GameObject obj, Animator anim) Animated(string name, GameObject parent)
        {
            var anim = Make<Animator>(name, parent);
            return (anim.gameObject, anim);
        }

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
            var canvas = Off("Canvas");
            var tower = Make<FlexBridgeTowerCtrl>("Flex", canvas);
            tower.TitleBarCtrl = TitleBar(gs, canvas);
            tower.TitleBarObj = tower.TitleBarCtrl.gameObject;
            tower.TitleBarCtrl.BackButton.onClick.AddListener(tower.ButtonActionBack);
            tower.ShadowsCtrl = Make<ShadowsControl>("Shadows", canvas);
            (tower.ShadowsCtrl.BackgroundShadow.GameObj, tower.ShadowsCtrl.BackgroundShadow.Anim) = Animated("Background", canvas);
            (tower.ShadowsCtrl.SideShadows.GameObj, tower.ShadowsCtrl.SideShadows.Anim) = Animated("Sides", canvas);
            tower.ShadowsCtrl.BackgroundShadow.RemoveAnim = "Quit";
            tower.ShadowsCtrl.BackgroundShadow.TimeToRemove = 0.3f;
            tower.EffectsCtrl = Make<ImageEffectsControl>("Camera", canvas);
            tower.EffectsCtrl.Blur = tower.EffectsCtrl.gameObject.AddComponent<BlurOptimized>();
            tower.PopUps = Off("PopUps", canvas);
            tower.FadeScreenA = Child("FadeA", canvas);
            tower.FadeScreenB = Off("FadeB", canvas);
            var home = Menu(tower, canvas, ListMenusWithinFlex.InitialMenu);
            var modes = Menu(tower, canvas, ListMenusWithinFlex.GameModes);
            modes.MenuObject.ShowTopBar = modes.MenuObject.UseTitle = modes.MenuObject.UseBlur = true;
            modes.MenuObject.TitleText = Tr("Game modes", "Modos de juego");
            modes.MenuObject.UseShadow = UseShadowBackMenu.Background;
            var e = tower.ElementsLandscape;
            e.InitialMenu = new StandardMenuStructure { Menu = ListMenusWithinFlex.InitialMenu, Module = home, MenuObj = home.gameObject };
            e.GameModes = new StandardMenuStructure { Menu = ListMenusWithinFlex.GameModes, Module = modes, MenuObj = modes.gameObject };
            e.ChaptersBox.MenuObj = Child("Chapters", canvas);
            e.SelectAgent.MenuObj = Child("SelectAgent", canvas);
            e.AgentList.MenuObj = Child("AgentList", canvas);
            e.AgentView.MenuObj = Child("AgentView", canvas);
            var play = Make<Button>("Play", home.gameObject);
            play.onClick.AddListener(() => home.OnRemoveMenuAndActivate(modes.gameObject));
            canvas.SetActive(true);

            Assert.True(home.gameObject.activeSelf && tower.FadeScreenB.activeSelf && tower.PopUps.activeSelf);
            Assert.False(modes.gameObject.activeSelf || e.ChaptersBox.MenuObj.activeSelf || tower.FadeScreenA.activeSelf);
            Assert.False(tower.TitleBarObj.activeSelf || tower.ShadowsCtrl.BackgroundShadow.GameObj.activeSelf);
            Assert.False(tower.EffectsCtrl.Blur.enabled);

            Host.Run(0.4f);
            play.Click();
            Host.Run(0.45f);
            Assert.True(home.gameObject.activeSelf);
            Host.Run(0.1f);
            Assert.False(home.gameObject.activeSelf);
            Assert.True(modes.gameObject.activeSelf && tower.TitleBarObj.activeSelf && tower.ShadowsCtrl.BackgroundShadow.GameObj.activeSelf);
            Assert.True(tower.EffectsCtrl.Blur.enabled);
            Assert.Equal("Game modes", tower.TitleBarCtrl.TextTitleText.text);

            // Back is refused until the menu has finished opening.
            tower.TitleBarCtrl.BackButton.Click();
            Host.Run(0.6f);
            Assert.True(modes.gameObject.activeSelf);
            tower.TitleBarCtrl.BackButton.Click();
            Host.Run(0.45f);
            Assert.True(modes.gameObject.activeSelf);
            Host.Run(0.1f);
            Assert.False(modes.gameObject.activeSelf);
            Assert.True(home.gameObject.activeSelf);
            Assert.False(tower.EffectsCtrl.Blur.enabled);
            Assert.True(tower.ShadowsCtrl.BackgroundShadow.Anim.GetBool("Quit"));
            Assert.True(tower.TitleBarCtrl.TextTitleAnim.GetBool("Quit"));
            Assert.False(tower.TitleBarCtrl.BackButton.interactable);
            Host.Run(0.55f);
            Assert.False(tower.TitleBarObj.activeSelf || tower.ShadowsCtrl.BackgroundShadow.GameObj.activeSelf);
        }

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
            box.Shadow.OnSides.Obj.SetActive(false);
            box.Shadow.Background.Obj.SetActive(false);
            box.Blur = Make<BlurOptimized>("Camera", canvas);
            box.TitleBarCtrl = TitleBar(gs, canvas);
            box.topBarObj = box.TitleBarCtrl.gameObject;
            box.topBarObj.SetActive(false);
            var start = Module(box, canvas, "Start");
            var cards = Module(box, canvas, "Cards");
            cards.PreviousMenu = start.gameObject;
            cards.Shadow = TypeShadow.OnSides;
            cards.Blur = true;
            cards.TopBar = TypeTopBar.Standard;
            cards.TitleText = Tr("Cards", "Cartas");
            var log = new List<string>();
            cards.ObjEvents.OnActive.AddListener(() => log.Add("active"));
            cards.ObjEvents.OpeningWithOffset.AddListener(() => log.Add("opened"));
            cards.ObjEvents.OnRemove.AddListener(() => log.Add("remove"));
            box.initialSetup.StartMenu = start.gameObject;
            box.initialSetup.Menus = new[] { cards.gameObject };
            canvas.SetActive(true);

            Assert.True(start.gameObject.activeSelf);
            Assert.False(cards.gameObject.activeSelf);
            Assert.Same(start, box.CurrentModule);

            start.OnRemoveAndOpen(cards.gameObject);
            Host.Run(0.42f);
            Assert.False(start.gameObject.activeSelf);
            Assert.Same(cards, box.CurrentModule);
            Assert.True(box.Shadow.OnSides.Obj.activeSelf && box.Blur.enabled && box.topBarObj.activeSelf);
            Assert.Equal("Cards", box.TitleBarCtrl.TextTitleText.text);
            Assert.Equal(new[] { "active" }, log);
            Host.Run(0.3f);
            Assert.Equal(new[] { "active", "opened" }, log);

            box.BackTo();
            box.BackTo();
            Host.Run(0.42f);
            Assert.Equal(new[] { "active", "opened", "remove" }, log);
            Assert.True(start.gameObject.activeSelf);
            Assert.False(cards.gameObject.activeSelf || box.Blur.enabled);
            Assert.True(box.Shadow.OnSides.Anim.IsTriggerSet("Quit"));
            Host.Run(0.55f);
            Assert.False(box.Shadow.OnSides.Obj.activeSelf || box.topBarObj.activeSelf);
        }
    }
}
