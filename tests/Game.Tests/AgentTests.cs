/*
 * Drives the agent selection screen through its public members. Build assembles the screen's
 * objects while they are inactive, fills in the references an inspector would, and attaches the
 * event listeners. Only then does it activate the root, so the game's start-up code sees a
 * complete screen; Open then runs the menu's opening sequence. Each test presses buttons with
 * Click, advances time with Host.Step or Host.Run, and checks stage objects, UI state, saved files
 * and PlayerPrefs. Where a test calls Host.Reset partway through, it then builds fresh assets that
 * must read back what the first part saved.
 */
using System.IO;
using CharacterActivities;
using CharacterActivities.AgentSelection;
using CharacterActivities.AgentSelectionUI;
using CharacterActivities.CharacterData;
using GameCards.Economy;
using GameSettings;
using Language;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class AgentTests : TestWorld
    {
        /// <summary>
        /// Names and Prices are parallel arrays indexed like ListCharactersUse: casting index i to
        /// that enum gives the same agent. So Names[2] is Lilith, and it costs Prices[2] = 300.
        /// </summary>
        static readonly string[] Names = { "Bite", "Dargy", "Lilith", "MrLeo", "Owen" };
        /// <summary>
        /// Only the first two agents cost nothing, and CharactersAsset makes exactly these two
        /// available by default (i &lt; 2).
        /// </summary>
        static readonly int[] Prices = { 0, 0, 300, 600, 1000 };

        // The agent selection screen's objects as the scene holds them, wired as its inspector would.
        sealed class Screen
        {
            public PlayerDataContainerCharacters Data;
            public PlayersEconomy Economy;
            public LanguageObject Lang;
            public AgentSelectionControl Ctrl;
            public SelectViewControlUI View;
            public StatusDisplayedCharacterUI Status;
            public UnlockNewCharacterBtn Unlock;
            /// <summary>
            /// One stage object per agent, in Names order; Build gives each a Hips child placed at
            /// x = index.
            /// </summary>
            public GameObject[] Stage = new GameObject[5];
            public Transform Camera, Center, Left, Right, Shadow;
        }

        /// <summary>
        /// Returns an inactive object, so components added to it do not start until the test has
        /// wired their references and calls SetActive(true).
        /// </summary>
        static GameObject Off(string name, GameObject parent = null)
        {
            var go = new GameObject(name);
            go.SetActive(false);
            if (parent != null) go.transform.SetParent(parent.transform, false);
            return go;
        }

        /// <summary>
        /// The object gets a RectTransform before T is added. The layout group counts only
        /// RectTransform children, and the tests cast these transforms to RectTransform to set or
        /// read sizeDelta.
        /// </summary>
        static T Ui<T>(string name, GameObject parent = null) where T : Component
        {
            var go = new GameObject(name);
            go.AddComponent<RectTransform>();
            if (parent != null) go.transform.SetParent(parent.transform, false);
            return go.AddComponent<T>();
        }

        /// <summary>
        /// A translation asset holding the English and Spanish text that the language setting picks
        /// between.
        /// </summary>
        static ListTranslations Words(string en, string es)
        {
            var t = Asset<ListTranslations>();
            t.EnglishText = en; t.SpanishText = es;
            return t;
        }

        /// <summary>
        /// Set writes each profile into the Characters field named after the agent, which is how
        /// the tests reach s.Data.Characters.Dargy. defaultAgent only chooses
        /// DefaultPlayerCharacter; the first test checks that a saved primary agent takes
        /// precedence over it.
        /// </summary>
        static PlayerDataContainerCharacters CharactersAsset(string defaultAgent = "Dargy")
        {
            var data = Asset<PlayerDataContainerCharacters>();
            var list = data.Characters;
            for (int i = 0; i < 5; i++)
            {
                var p = Asset<MonstersCharacterProfile>();
                p.Name = Names[i];
                p.ActiveByDefault = i < 2;
                p.VisualElements.CharacterName = new Sprite { name = Names[i] + " name" };
                p.VisualElements.CharacterProfile = new Sprite { name = Names[i] + " face" };
                p.PriceToUnlock = Asset<PriceStructure>();
                Set(p.PriceToUnlock, "mainPrice", Prices[i]);
                p.AgentClassText = Words("Agent", "Agente");
                p.SquadAndService = Words(Names[i] + " squad", "Escuadra " + Names[i]);
                // The 60- and 100-character descriptions produce the three- and four-line box
                // heights asserted in the agent view test.
                p.ClassDescription = Words(new string('e', 60), new string('s', 100));
                p.BasicDescriptionCharacter = Words("Brave", "Valiente");
                Set(list, Names[i], p);
                if (Names[i] == defaultAgent) data.DefaultPlayerCharacter = p;
            }
            return data;
        }

        /// <summary>
        /// Credits start at 500 unless a test passes another amount. The economy's settings are set
        /// by field name before SetInitialPlayerCredits, and the language file is opened before any
        /// screen object exists.
        /// </summary>
        Screen Build(int credits = 500)
        {
            var s = new Screen { Data = CharactersAsset(), Economy = Asset<PlayersEconomy>(), Lang = Asset<LanguageObject>() };
            Set(s.Economy, "initialGlobalCreditsPlayer", credits);
            Set(s.Economy, "DataPath", "/Economy");
            Set(s.Economy, "DataFile", "/Credits.json");
            s.Economy.SetInitialPlayerCredits();
            Set(s.Lang, "DataFile.path", "/Language");
            Set(s.Lang, "DataFile.fileName", "/Lang");
            s.Lang.OpenFile();

            // The controller's root stays inactive until the end of Build. The first test shows
            // that this activation by itself writes the agent files and the PlayerPrefs validation
            // key.
            var root = Off("AgentSelection");
            s.Ctrl = root.AddComponent<AgentSelectionControl>();
            s.Ctrl.CharactersData = s.Data;
            s.Ctrl.PlayerEconomy = s.Economy;
            s.Ctrl.FlexTimes.List = new[] { 0.2f, 0.3f };
            s.Camera = new GameObject("Camera").transform;
            s.Center = new GameObject("Center").transform;
            // Left and Right sit apart from Center, which stays at the origin. The camera starts
            // at (9, 9, 9), so the browsing test can tell it was moved to the centre.
            s.Left = new GameObject("Left").transform; s.Left.position = new Vector3(-4, 1, 0);
            s.Right = new GameObject("Right").transform; s.Right.position = new Vector3(5, 1, 0);
            s.Camera.position = new Vector3(9, 9, 9);
            // With a MoveTime of 0.5, a side move is still under way after 0.25 s and finished
            // after 0.75 s; the browsing test checks both points.
            s.Ctrl.CameraCtrl = new ControlCameraActions { CameraObject = s.Camera, Center = s.Center, Left = s.Left, Right = s.Right, MoveTime_Left = 0.5f, MoveTime_Right = 0.5f, RepeatLatency = 0.02f };
            s.Ctrl.ShadowCtrl = Off("Shadow").AddComponent<ShadowPlayerSA>();
            s.Shadow = s.Ctrl.ShadowCtrl.transform;
            s.Ctrl.CharactersOnStage = new CharacterContainerObjectAgentSelection[5];
            for (int i = 0; i < 5; i++)
            {
                s.Stage[i] = new GameObject(Names[i]);
                var hips = new GameObject("Hips").transform;
                hips.SetParent(s.Stage[i].transform);
                // Each agent's hips sit at x = index, so the shadow's position shows which agent
                // it follows; for example, Lilith's hips are at (2, 0, 0).
                hips.position = new Vector3(i, 0, 0);
                // Used is the loop index cast to ListCharactersUse, which matches the Names order.
                s.Ctrl.CharactersOnStage[i] = new CharacterContainerObjectAgentSelection { IndexNumber = i, Used = (ListCharactersUse)i, Object = s.Stage[i], Hips = hips };
            }

            var ui = new GameObject("AgentSelectionUI");
            s.View = ui.AddComponent<SelectViewControlUI>();
            s.View.AgentSelectCtrl = s.Ctrl;
            s.View.CharactersData = s.Data;
            s.View.FlexTimes.List = new[] { 0.1f, 0.1f };
            s.View.StatusSelected = new Sprite { name = "selected" };
            s.View.StatusNotSelected = new Sprite { name = "not selected" };
            // Set assigns each button to the view field whose name is the same as the button's.
            foreach (var b in new[] { "AgentListBtn", "AgentViewBtn", "NextAgent_Btn", "LastAgent_Btn" }) Set(s.View, b, Ui<Button>(b, ui));
            s.View.NamePlayer = Ui<CharacterNameContainer>("Name", ui);
            s.View.NamePlayer.CharacterName = Ui<Image>("NameImage", s.View.NamePlayer.gameObject);
            s.Status = s.View.StatusPlayer = Ui<StatusDisplayedCharacterUI>("Status", ui);
            var st = s.Status.gameObject;
            s.Status.AgentStatusObj = Ui<Image>("AgentStatus", st).gameObject;
            s.Status.AgentStatus = s.Status.AgentStatusObj.GetComponent<Image>();
            s.Status.StatusInd = Ui<Image>("StatusInd", st);
            s.Status.Available_Btn = Ui<Button>("Select", st); s.Status.Available_Obj = s.Status.Available_Btn.gameObject;
            s.Status.Locked_Btn = Ui<Button>("Unlock", st); s.Status.Locked_Obj = s.Status.Locked_Btn.gameObject;
            s.Status.Selected_Obj = new GameObject("SelectedMark");
            s.Status.FaultBoxes_Selected = new GameObject("BoxesSelected");
            s.Status.FaultBoxes_Available = new GameObject("BoxesAvailable");
            s.Status.FaultBoxes_Locked = new GameObject("BoxesLocked");
            s.Unlock = s.View.UnlockBtn = Ui<UnlockNewCharacterBtn>("UnlockPrice", st);
            s.Unlock.AgentCtrl = s.Ctrl; s.Unlock.PlayerEconomy = s.Economy; s.Unlock.CharactersData = s.Data;
            s.Unlock.ShowPrice = Ui<Text>("Price", s.Unlock.gameObject);

            // The inspector's wiring of the screen's events and buttons.
            s.Ctrl.SetInitialData.AddListener(s.View.SetMenuDefaultState);
            // Browsing and selecting refresh the display through the same view method, while a
            // purchase goes through its own method.
            s.Ctrl.charactersUpdateEvents.WhenUpdatingCharacter.AddListener(s.View.UpdateDisplayedAgentData);
            s.Ctrl.charactersUpdateEvents.UpdateDataSelectCharacter.AddListener(s.View.UpdateDisplayedAgentData);
            s.Ctrl.charactersUpdateEvents.UpdateDataUnlockCharacter.AddListener(s.View.UpdateAgentDataDisplayedByPurchase);
            s.View.NextAgent_Btn.onClick.AddListener(s.Ctrl.NextCharacter);
            s.View.LastAgent_Btn.onClick.AddListener(s.Ctrl.PreviousCharacter);
            s.Status.Available_Btn.onClick.AddListener(s.Ctrl.SelectPrimaryCharacter);
            // The locked agent's button calls the unlock component, not the controller.
            s.Status.Locked_Btn.onClick.AddListener(s.Unlock.UnlockNewCharacter_Click);

            // The root is activated only after every listener is attached, so any event raised
            // while the screen starts reaches the view.
            root.SetActive(true);
            return s;
        }

        // The agents' menu opening: the flex module's open event shows the chosen agent and the menu.
        static void Open(Screen s)
        {
            // After the controller and the view are started, Host.Run advances 0.5 s, the sum of
            // the controller's two flex times (0.2 + 0.3).
            s.Ctrl.StartAgentMenu_WithSelectedCharacter();
            s.View.MenuActivationSequence();
            Host.Run(0.5f);
        }

        /// <summary>
        /// The folder the agent data files are written to, under the base class's DataPath.
        /// </summary>
        string Agents => DataPath + "/SquadData";

        static void NoErrors()
        {
            // Collects every Error and Exception entry in the log and fails with their text.
            // Warnings pass, which the sound test relies on.
            var errors = Debug.Messages.FindAll(m => m.type == LogType.Error || m.type == LogType.Exception);
            Assert.True(errors.Count == 0, string.Join("\n", errors.ConvertAll(m => m.message)));
        }

        [Fact]
        public void FirstStartCreatesTheAgentFilesAndTheNextStartLoadsThem()
        {
            var s = Build();
            Assert.True(File.Exists(Agents + "/Primary.AmData"));
            Assert.Contains("Dargy", File.ReadAllText(Agents + "/Primary.AmData"));
            Assert.True(File.Exists(Agents + "/AvailabilityIndex.AmData"));
            // The first start sets the validation key to 1.
            Assert.Equal(1, PlayerPrefs.GetInt(s.Data.ValidationKey));
            Assert.Equal(ListCharactersUse.Dargy, s.Ctrl.SelectedCharacter);
            Assert.Same(s.Data.Characters.Dargy, s.Data.SelectedPlayerCharacter);
            Assert.True(s.Data.Characters.Bite.Available);
            Assert.False(s.Data.Characters.Lilith.Available);
            NoErrors();

            // The next start: the saved agent and availability win over the asset's defaults.
            Host.Reset();
            // This asset defaults to Owen and marks Owen available. The assertions below can pass
            // only if the saved primary agent and the saved availability replace these values.
            var again = CharactersAsset(defaultAgent: "Owen");
            again.Characters.Owen.Available = true;
            again.LoadCharacterData();
            again.DefineSelectedPrimaryCharacter();
            Assert.Equal("Dargy", again.PrimaryCharacter.NameCharacter);
            Assert.Same(again.Characters.Dargy, again.SelectedPlayerCharacter);
            Assert.False(again.Characters.Owen.Available);
            Assert.True(again.Characters.Bite.Available);
        }

        [Fact]
        public void BrowsingShowsEachAgentWithItsStatusAndMovesTheCamera()
        {
            var s = Build();
            var list = Off("AgentsList").AddComponent<AgentsListControl>();
            list.AgentCtrl = s.Ctrl;
            list.ScrollBar = new GameObject("ScrollBar");
            list.Anim = list.gameObject.AddComponent<Animator>();
            list.AudioOpenCards = list.AudioPressCards = list.gameObject.AddComponent<AudioSource>();
            list.CardBtn = new CharacterViewCard[5];
            for (int i = 0; i < 5; i++)
            {
                // A separate copy for each iteration. Without it, the lambda would capture i
                // itself, and every card would call ActiveCharacter_OnStage(5) once the loop had
                // ended.
                int index = i;
                list.CardBtn[i] = new CharacterViewCard { CharacterCard = (ListCharactersUse)i, Card = Ui<Button>(Names[i]), ActiveInd = new GameObject("Ind") };
                list.CardBtn[i].Card.onClick.AddListener(() => list.ActiveCharacter_OnStage(index));
            }
            list.gameObject.SetActive(true);
            Open(s);

            // The chosen agent stands on the stage with its shadow; the menu's buttons come alive.
            Assert.Equal(new[] { false, true, false, false, false }, System.Array.ConvertAll(s.Stage, o => o.activeSelf));
            Assert.True(s.Shadow.gameObject.activeSelf && s.View.NextAgent_Btn.interactable && s.View.AgentViewBtn.interactable);
            Assert.Equal("Dargy name", s.View.NamePlayer.CharacterName.sprite.name);

            // Next from Dargy (index 1) goes to Lilith (index 2). Lilith is locked, so the unlock
            // box shows Prices[2], which is "300".
            s.View.NextAgent_Btn.Click();
            Host.Step(0.02f);
            Assert.Equal(ListCharactersUse.Lilith, s.Ctrl.VisualizedCharacter);
            Assert.True(s.Stage[2].activeSelf && !s.Stage[1].activeSelf);
            Assert.Equal(s.Stage[2].transform.GetChild(0).position, s.Shadow.position);
            Assert.Equal("Lilith name", s.View.NamePlayer.CharacterName.sprite.name);
            Assert.True(s.Status.Locked_Obj.activeSelf && s.Status.FaultBoxes_Locked.activeSelf && !s.Status.Available_Obj.activeSelf);
            Assert.Equal("300", s.Unlock.ShowPrice.text);

            // The first click goes back to Dargy, the selected agent; the second goes to Bite,
            // which is free but not selected.
            s.View.LastAgent_Btn.Click();
            Assert.True(s.Status.Selected_Obj.activeSelf);
            Assert.Equal("selected", s.Status.StatusInd.sprite.name);
            s.View.LastAgent_Btn.Click();
            Assert.Equal(ListCharactersUse.Bite, s.Ctrl.VisualizedCharacter);
            Assert.True(s.Status.Available_Obj.activeSelf && s.Status.Available_Btn.interactable);
            Assert.Equal("not selected", s.Status.StatusInd.sprite.name);
            // Previous from Bite (index 0) wraps to Owen (index 4), and next from Owen wraps back
            // to Bite.
            s.View.LastAgent_Btn.Click();
            Assert.Equal(ListCharactersUse.Owen, s.Ctrl.VisualizedCharacter);
            s.View.NextAgent_Btn.Click();
            Assert.Equal(ListCharactersUse.Bite, s.Ctrl.VisualizedCharacter);

            // The agents' list: its cards come up marking the chosen agent, and a card shows its agent.
            list.ActiveButtons();
            Host.Run(0.3f);
            Assert.True(list.CardBtn[1].ActiveInd.activeSelf && !list.CardBtn[0].ActiveInd.activeSelf);
            // Card 3's listener calls ActiveCharacter_OnStage(3), which puts MrLeo on the stage.
            list.CardBtn[3].Card.Click();
            Assert.Equal(ListCharactersUse.MrLeo, s.Ctrl.VisualizedCharacter);
            Assert.True(s.Stage[3].activeSelf && !s.Stage[0].activeSelf);
            s.View.NextAgent_Btn.Click();
            Assert.Equal(ListCharactersUse.Owen, s.Ctrl.VisualizedCharacter);

            // The camera glides to the side views and back to the centre.
            Assert.Equal(Vector3.zero, s.Camera.position);
            s.Ctrl.Set_RightSideView();
            // After 0.25 s of a 0.5 s move the camera has not yet arrived; the next 0.5 s
            // completes the move.
            Host.Run(0.25f);
            Assert.NotEqual(s.Right.position, s.Camera.position);
            Host.Run(0.5f);
            Assert.Equal(s.Right.position, s.Camera.position);
            s.Ctrl.Set_LeftSideView();
            Host.Run(1f);
            Assert.Equal(s.Left.position, s.Camera.position);
            s.Ctrl.SetCameraPosition_Center();
            Host.Run(1f);
            Assert.Equal(s.Center.position, s.Camera.position);
            NoErrors();
        }

        [Fact]
        public void AgentViewTabsShowTheAgentsInfoInTheCurrentLanguage()
        {
            var s = Build();
            var settings = Asset<GameSettingsCtrl>();
            // The settings asset and its language settings share the screen's language object, so
            // switching the language later changes what the panels show.
            settings.languageObject = settings.languageSettings.languageObject = s.Lang;

            var view = Off("AgentsView").AddComponent<AgentsViewControl>();
            view.AgentCtrl = s.Ctrl;
            view.GameSettings = settings;
            view.AgentsViewAnim.Anim = view.gameObject.AddComponent<Animator>();
            view.FlexTimes.List = new[] { 0.1f, 0.1f, 0.1f };
            view.TitleBarPanel = Ui<Text>("Title");
            view.DataViewRect = Ui<RectMask2D>("DataView");
            // The mask is disabled here so that the later assertion shows the activation sequence
            // turned it on.
            view.DataViewRect.enabled = false;
            view.DataViewObj = view.DataViewRect.gameObject;
            foreach (var tab in new[] { "Info", "Cards", "Skins" })
            {
                // Dotted names reach the tab buttons and indicators inside the NavPanel field.
                Set(view, "NavPanel." + tab, Ui<Button>(tab));
                Set(view, "NavPanel." + tab + "Ind", new GameObject(tab + "Ind"));
            }
            view.NavPanel.Info.onClick.AddListener(view.Set_MenuPanel_Info);
            view.NavPanel.Cards.onClick.AddListener(view.Set_MenuPanel_Card);

            var info = view.AgentInfo = Off("Info").AddComponent<AgentInfoPanelControl>();
            // The panel needs a RectTransform for the ContentRect cast below, and the layout group
            // needs one to measure the panel's children.
            info.gameObject.AddComponent<RectTransform>();
            info.MainObject = info.gameObject;
            info.AgentsCtrl = s.Ctrl;
            info.GameSettings = settings;
            info.TitlePanelCont = Words("Agent info", "Datos del agente");
            info.ContentRect = info.transform as RectTransform;
            info.GroupRect = info.gameObject.AddComponent<VerticalLayoutGroup>();
            info.GroupRect.spacing = 10;
            var header = info.CharacterHeader;
            header.Object = Ui<Image>("Header", info.gameObject).gameObject;
            ((RectTransform)header.Object.transform).sizeDelta = new Vector2(300, 200);
            header.ProfileImage = header.Object.GetComponent<Image>();
            header.NameText = Ui<Text>("Name", header.Object);
            header.ClassText = Ui<Text>("Class", header.Object);
            // Three text boxes are added as children of the panel. Together with the header they
            // are the four children the layout sums, and their three gaps of 10 give the 30.
            foreach (var box in new[] { info.Service, info.ClassDescription, info.BasicDescriptionCharacter })
            {
                box.Content = Ui<Text>("Box", info.gameObject);
                box.Object = box.Content.gameObject;
                box.BoxRect = (RectTransform)box.Object.transform;
            }
            foreach (var name in new[] { "Cards", "Skins" })
            {
                var panel = Off(name).AddComponent<AgentCardsPanelControl>();
                panel.MainObject = panel.gameObject;
                panel.TitlePanelCont = Words(name, name == "Cards" ? "Tarjetas" : "Aspectos");
                // Set places the first panel in AgentCards and the second in AgentSkins.
                Set(view, name == "Cards" ? "AgentCards" : "AgentSkins", panel);
            }
            view.gameObject.SetActive(true);
            s.View.AgentViewBtn.onClick.AddListener(view.ActivationSequence);
            Open(s);

            s.View.AgentViewBtn.Click();
            Host.Run(0.45f);
            Assert.True(view.NavPanel.Cards.interactable && view.NavPanel.InfoInd.activeSelf && view.DataViewObj.activeSelf && view.DataViewRect.enabled);
            Assert.Equal("Agent info", view.TitleBarPanel.text);
            Assert.Equal("Dargy", header.NameText.text);
            Assert.Equal("Agent", header.ClassText.text);
            Assert.Same(s.Data.Characters.Dargy.VisualElements.CharacterProfile, header.ProfileImage.sprite);
            Assert.Equal("Dargy squad", info.Service.Content.text);
            Assert.Equal(216f, info.ClassDescription.BoxRect.sizeDelta.y); // 60 characters: three lines
            // The content height adds the header's 200, 136 each for the one-line service and
            // basic boxes, the description's 216, and 30 of spacing. The asserted box heights grow
            // by 40 per line: 136 for one line, 216 for three, 256 for four.
            Assert.Equal(200 + 136 + 216 + 136 + 30, info.ContentRect.sizeDelta.y);

            view.NavPanel.Cards.Click();
            Assert.True(view.AgentCards.MainObject.activeSelf && !info.MainObject.activeSelf && view.NavPanel.CardsInd.activeSelf);
            Assert.Equal("Cards", view.TitleBarPanel.text);

            // Spanish is chosen, the next agent (Lilith) is shown, and the Info tab is reopened,
            // so every text must come from the new language and the new agent.
            s.Lang.SetNew(Codes.ES);
            s.View.NextAgent_Btn.Click();
            view.NavPanel.Info.Click();
            Host.Run(0.1f);
            Assert.Equal("Datos del agente", view.TitleBarPanel.text);
            Assert.Equal("Lilith", header.NameText.text);
            Assert.Equal("Agente", header.ClassText.text);
            Assert.Equal("Escuadra Lilith", info.Service.Content.text);
            Assert.Equal(256f, info.ClassDescription.BoxRect.sizeDelta.y); // 100 characters: four lines
            Assert.Equal(200 + 136 + 256 + 136 + 30, info.ContentRect.sizeDelta.y);
            Assert.False(view.AgentCards.MainObject.activeSelf);
            NoErrors();
        }

        [Fact]
        public void ChoosingAnAgentSavesItAndTheRunReadsIt()
        {
            var s = Build();
            // Skin 2 on Bite lets the end of the test check that the skin is saved along with the
            // chosen agent.
            s.Data.Characters.Bite.SkinID = 2;
            Open(s);
            // Previous from Dargy is Bite, who is free, so Bite's select button is showing and
            // works.
            s.View.LastAgent_Btn.Click();
            s.Status.Available_Btn.Click();
            Assert.Equal(ListCharactersUse.Bite, s.Ctrl.SelectedCharacter);
            Assert.Same(s.Data.Characters.Bite, s.Data.SelectedPlayerCharacter);
            Assert.True(s.Status.Selected_Obj.activeSelf && !s.Status.Available_Obj.activeSelf);
            // Previous from Bite wraps to Owen, who is locked.
            s.View.LastAgent_Btn.Click();
            s.Status.Available_Btn.Click(); // Owen is locked: there is no select button to tap
            Assert.Equal(ListCharactersUse.Bite, s.Ctrl.SelectedCharacter);

            // The run's scene loads the agents' data and spawns the agent it names.
            Host.Reset();
            var run = CharactersAsset();
            run.LoadCharacterData();
            Assert.Equal("Bite", run.PrimaryCharacter.NameCharacter);
            Assert.Equal(2, run.PrimaryCharacter.SkinID);
            NoErrors();
        }

        [Fact]
        public void UnlockingAnAgentSpendsCreditsAndIsSavedButIsRefusedWhenCreditsAreShort()
        {
            // 500 credits cover Lilith's 300, leaving 200, which is not enough for MrLeo's 600.
            var s = Build(credits: 500);
            Open(s);
            s.View.NextAgent_Btn.Click();
            s.Status.Locked_Btn.Click();
            Assert.Equal(200, s.Economy.PlayerGlobalCredits);
            // The credits file holds the new balance of 200 right after the purchase.
            Assert.Equal("{\"Credtis\":200}", ReadFile("/Economy/Credits.json"));
            Assert.True(s.Data.Characters.Lilith.Available);
            Assert.True(s.Status.Available_Obj.activeSelf && !s.Status.Locked_Obj.activeSelf);

            s.View.NextAgent_Btn.Click();
            Assert.Equal("600", s.Unlock.ShowPrice.text);
            // A refused purchase writes nothing: the file still holds 200, and MrLeo stays locked.
            s.Status.Locked_Btn.Click();
            Assert.Equal("{\"Credtis\":200}", ReadFile("/Economy/Credits.json"));
            Assert.False(s.Data.Characters.MrLeo.Available);
            Assert.True(s.Status.Locked_Obj.activeSelf);

            Host.Reset();
            // A fresh asset must read Lilith's unlock back from the saved data.
            var again = CharactersAsset();
            again.LoadCharacterData();
            Assert.True(again.Characters.Lilith.Available);
            Assert.False(again.Characters.MrLeo.Available);
            NoErrors();
        }

        [Fact]
        public void AgentSoundsPlayOnAnimationEventsAndDodges()
        {
            // Each call makes a new object with its own AudioSource, so each source's Played list
            // is checked separately.
            AudioSource Source() => new GameObject("Source").AddComponent<AudioSource>();
            AudioPlaybackSettings Sound(TypeSoundEmitted type, params AudioClip[] clips)
            {
                var a = Asset<AudioPlaybackSettings>();
                a.TypeSound = type; a.Clip = clips[0]; a.Clips = clips; a.Volume = 0.4f;
                return a;
            }
            AudioClip a1 = new AudioClip(), a2 = new AudioClip(), a3 = new AudioClip();

            // Both sound components sit on one object that starts inactive and is activated once
            // wired. SendMessage to either component reaches every component on that object, which
            // is how PlayerTreadLeft reaches steps.
            var agent = Off("Agent");
            var voices = agent.AddComponent<AudioPlaybackAgentSelection>();
            voices.Voice = Source(); voices.Hit = Source();
            voices.Treads = new[] { Source(), Source() };
            // The second tread of a double step plays 0.3 s after the first.
            voices.DoubleStepTime = new[] { 0.3f };
            var steps = agent.AddComponent<PlayCharacterSound>();
            steps.AudioPlayer = Source();
            steps.Tread = new[] { a1, a2 };
            agent.SetActive(true);

            // The agent's animation events, sent to its object as the animator would send them.
            voices.SendMessage("AudioPlayback", Sound(TypeSoundEmitted.Voice, a1));
            voices.SendMessage("AudioPlayback", Sound(TypeSoundEmitted.Hit, a2));
            Assert.Equal(new[] { a1 }, voices.Voice.Played);
            Assert.Equal(0.4f, voices.Voice.volume);
            Assert.Equal(new[] { a2 }, voices.Hit.Played);
            // With two clips, Treads[0] plays the first clip at once, and Treads[1] plays the
            // second only after Host.Run(0.35f) passes the 0.3 s delay.
            voices.SendMessage("AudioPlayback", Sound(TypeSoundEmitted.DoubleTread, a2, a3));
            Assert.Equal(new[] { a2 }, voices.Treads[0].Played);
            Assert.Empty(voices.Treads[1].Played);
            Host.Run(0.35f);
            Assert.Equal(new[] { a3 }, voices.Treads[1].Played);
            // A double tread given three clips plays nothing new and logs a warning.
            voices.SendMessage("AudioPlayback", Sound(TypeSoundEmitted.DoubleTread, a1, a2, a3));
            Assert.Single(voices.Treads[0].Played);
            Assert.Contains(Debug.Messages, m => m.type == LogType.Warning);

            voices.SendMessage("PlayerTreadLeft");
            Assert.Empty(steps.AudioPlayer.Played); // silent until the run starts
            steps.IsPlayerSoundActive = true;
            voices.SendMessage("PlayerTreadLeft");
            voices.SendMessage("PlayerTreadRight");
            Assert.Equal(new[] { a1, a2 }, steps.AudioPlayer.Played);

            // The runner's dodges play the player's general sounds once the run has started.
            var player = Make<PlayPlayerSound>();
            player.AudioPlayer = Source();
            player.DodgeSlipA1 = a1; player.DodgeSlipA2 = a2; player.DodgeUpSlipA1 = a3; player.DodgeDownSlip = a1;
            player.PlayDodgeSlip();
            Assert.Empty(player.AudioPlayer.Played);
            player.IsPlayerSoundActive = true;
            player.PlayDodgeSlip(); player.PlayDodgeSlip2(); player.PlayDodgeUpSlip(); player.PlayDodgeDownSlip();
            Assert.Equal(new[] { a1, a2, a3, a1 }, player.AudioPlayer.Played);
            NoErrors();
        }
    }
}
