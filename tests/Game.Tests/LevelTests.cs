/*
 * Exercises the level modules end to end inside the TestWorld host: the book module's menu,
 * progress files and best scores, the chapter module's saved data and menu, and the story pages
 * and comic. Each test builds its scene objects and assets by hand, often keeping objects inactive
 * until every reference is wired so that Awake and OnEnable see a complete setup. It then advances
 * simulated time with Host.Run or Host.Step and checks the state the components leave behind.
 * Saved progress written through one module asset is read back by a fresh asset to show the files
 * round-trip. Each test ends by checking that the log holds no errors or exceptions.
 */
using BookLevels;
using GameModes.Levels;
using GameplayBasics;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Inherits the builders used throughout: Make and Asset create components and assets, Set
    /// assigns fields by name path, Host drives simulated time, and ReadFile reads saved data.
    /// </summary>
    public class LevelTests : TestWorld
    {
        // The book module asset as the project holds it: five level profiles (level 1 open by
        // default; level 1 done in one stage, the others in five), progress and best-score files.
        static ModuleLevelsBook Book(LevelEnvironmentSettings environment)
        {
            var book = Asset<ModuleLevelsBook>();
            for (int i = 0; i < 5; i++)
            {
                var level = Asset<SimpleBookLevelProfile>();
                level.levelNumber = i + 1;
                level.DefaultProgress.Active = i == 0;
                // Level 1 gets the single-stage status, so one progress step finishes it. Levels
                // 2–5 need five steps each, which is why one step on level 2 later reads as a 0.2
                // fill.
                level.ProgressStatus = i == 0 ? SimpleBookLevelProfile.LevelStatusSize.State1 : SimpleBookLevelProfile.LevelStatusSize.States5;
                // Each level gets a distinct speed value, from 20 for level 1 up to 24 for level
                // 5. The menu test expects 21 after opening level 2.
                level.MaxSpeedLevel = 20 + i;
                level.SceneOpen = Asset<SceneOpeningFormat>();
                // Scene names Level1 to Level5 are the scenes the loader is expected to make
                // active when a card opens that level.
                Set(level.SceneOpen, "sceneName", "Level" + (i + 1));
                book.Levels[i] = level;
            }
            // The module joins path and file name; the test reads the results back as
            // /Levels/Book.AM for progress and /Levels/BookScores.AM for best scores.
            Set(book, "DataPath.path", "/Levels");
            Set(book, "DataPath.fileName", "/Book");
            Set(book, "DataPath_BS.path", "/Levels");
            Set(book, "DataPath_BS.fileName", "/BookScores");
            // The environment asset is shared with the menu and run components, so their choices
            // of level number, module and speed can be checked on it.
            book.levelEnvironment = environment;
            return book;
        }

        // A fault inside a lifecycle message or coroutine is logged by the engine, not thrown.
        static void NoErrors() => Assert.DoesNotContain(Debug.Messages, m => m.type == LogType.Error || m.type == LogType.Exception);

        [Fact]
        public void L1_BookMenuShowsLocksAndProgressAndOpensAnActiveLevel()
        {
            var environment = Asset<LevelEnvironmentSettings>();
            var book = Book(environment);
            book.CheckSavedFile();
            book.NewProgressInLevel(1);      // level 1 done (one stage)
            book.CheckSavedFile();           // next start: level 2 opens
            book.NewProgressInLevel(2);      // one of five stages of level 2

            // The loading screen starts hidden and is expected to show only when an unlocked card
            // is pressed.
            var loading = Make<LoadingScreenControl>("Loading");
            loading.gameObject.SetActive(false);
            var menu = Make<GroupLevelButtons>("BookMenu");
            menu.ModuleLevels = book;
            menu.TimeLat = 0.05f;
            menu.TimeCurrentLevel = 100f;
            menu.ContView = Make<ScrollRect>("View", menu.gameObject);
            // The scroll view needs a content transform; its anchored x is what the menu moves to
            // reach the current level's card.
            menu.ContView.content = new GameObject("Content").AddComponent<RectTransform>();
            // One audio source serves all four menu sounds, since the assertions check only the
            // cards' own sources.
            menu.AudioOpenMenu = menu.AudioCloseMenu = menu.AudioCard = menu.AudioCloseCard = Make<AudioSource>();
            menu.LevelsObj = new ButtonLevelsObj[5];
            menu.ContViewPositions = new Vector3[5];
            for (int i = 0; i < 5; i++)
            {
                var card = Make<ButtonLevelDataControl>("Level" + (i + 1), menu.gameObject);
                card.number = Make<Text>(null, card.gameObject);
                card.ProgressImage = Make<Image>(null, card.gameObject);
                card.levelImage = Make<Image>(null, card.gameObject);
                card.progresObj = new GameObject("Progress");
                card.levelLockedObj = new GameObject("Lock");
                card.levelLocked = new Sprite(); card.levelActive = new Sprite(); card.levelComplete = new Sprite();
                card.AudioLocked = Make<AudioSource>(); card.AudioActive = Make<AudioSource>();
                card.ModuleLevels = book;
                card.loadingScreen = loading;
                var button = card.gameObject.AddComponent<Button>();
                // Buttons start non-interactable. The opened menu is expected to enable all five,
                // locked ones included, whose press then only plays a sound.
                button.interactable = false;
                // A card press goes straight to OnPress, which chooses between the locked sound
                // and opening the level.
                button.onClick.AddListener(card.OnPress);
                menu.LevelsObj[i] = new ButtonLevelsObj { DataCtrl = card, button = button, buttonAnim = card.gameObject.AddComponent<Animator>() };
                // Scroll targets step 300 units left per card: level 1 at 0, level 2 at -300 and
                // level 5 at -1200.
                menu.ContViewPositions[i] = new Vector3(-300 * i, 0, 0);
            }

            // Opening the panel starts the menu's timed sequence. Two simulated seconds let every
            // card update and the scroll settle.
            menu.ActivePanel();
            Host.Run(2f);

            ButtonLevelDataControl Card(int n) => menu.LevelsObj[n - 1].DataCtrl;
            // Each card shows its level number as text, for example "3" on the third card.
            Assert.Equal("3", Card(3).number.text);
            Assert.Same(Card(1).levelComplete, Card(1).levelImage.sprite);
            Assert.False(Card(1).progresObj.activeSelf);
            Assert.Same(Card(2).levelActive, Card(2).levelImage.sprite);
            // Level 2 has five stages and one was recorded, so its bar fills to 1/5 = 0.2.
            Assert.Equal(0.2f, Card(2).ProgressImage.fillAmount, 3);
            Assert.False(Card(2).levelLockedObj.activeSelf);
            Assert.Same(Card(3).levelLocked, Card(3).levelImage.sprite);
            Assert.True(Card(3).levelLockedObj.activeSelf);
            Assert.All(menu.LevelsObj, l => Assert.True(l.button.interactable));
            // The view scrolls to the current level (2) and highlights its card.
            Assert.Equal(-300f, menu.ContView.content.anchoredPosition3D.x);
            // Index 1 holds level 2, the current level, so its animator gets the Highlighted
            // trigger.
            Assert.True(menu.LevelsObj[1].buttonAnim.IsTriggerSet("Highlighted"));

            menu.LevelsObj[2].button.Click();             // locked: only a sound
            Assert.Single(Card(3).AudioLocked.Played);
            Assert.False(loading.gameObject.activeSelf);

            menu.LevelsObj[1].button.Click();             // open level 2
            Assert.Single(Card(2).AudioActive.Played);
            // Opening level 2 hands its number, the book module and its speed (20 + 1 = 21) to the
            // shared environment before the scene loads.
            Assert.Equal(2, environment.levelNumber);
            Assert.Same(book, environment.CurrentModule);
            Assert.Equal(21, environment.MaxSpeedLevel());
            Assert.True(loading.gameObject.activeSelf);
            // The loading screen switches scenes after about two seconds, and 2.2 s covers that
            // wait.
            Host.Run(2.2f);
            Assert.Equal("Level2", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
            NoErrors();
        }

        [Fact]
        public void L2_RunProgressCompletesALevelSavesBestScoreAndOpensTheNext()
        {
            var environment = Asset<LevelEnvironmentSettings>();
            // The chooser selects level 1 of the book in the environment, which the run components
            // below read.
            var chooser = Make<SetModuleInLevelSettings>();
            chooser.CurrentLevel = Book(environment);
            chooser.LevelSettings = environment;
            chooser.SetModule();                           // game mode chosen: level 1 of the book
            Assert.Equal(1, environment.levelNumber);

            // The run scene: progress system, progress panel, high score and the lap's tunnel.
            var panel = Make<LevelProgressPanelCtrl>("ProgressPanel");
            panel.levelSettings = environment;
            panel.pointA = new GameObject("A"); panel.pointB = new GameObject("B"); panel.pointC = new GameObject("C");
            panel.pointD = new GameObject("D"); panel.pointE = new GameObject("E");
            panel.PlateInProgress = new GameObject("InProgress"); panel.PlateComplete = new GameObject("Complete");
            panel.FloatingAdvanceImg = Make<Image>(null, panel.gameObject);
            var events = Make<BaseGameplayEvents>();
            var run = new GameObject("Progress");
            // The progress object stays inactive until its references are set, because its Awake
            // creates the module's files.
            run.SetActive(false);
            var progress = run.AddComponent<LevelProgressSystem>();
            progress.levelSettings = environment;
            progress.progressPanel = panel;
            progress.gameplayEvents = events;
            progress.NewStage = Make<AudioSource>(); progress.PartialProgresAudio = Make<AudioSource>();
            // These counters record how often the finish and next-level events fire.
            int finished = 0, next = 0;
            progress.OnFinishLevel.AddListener(() => finished++);
            progress.NextLevel.AddListener(() => next++);
            var tunnel = Make<TunnelPortControllerCollider>("Tunnel");
            // The tunnel reacts only to colliders tagged Player, which is the tag given to the box
            // below.
            tunnel.levelProgress = progress; tunnel.gameplayEvents = events; tunnel.PlayerTag = "Player";
            var player = Make<BoxCollider>("Player").gameObject;
            player.tag = "Player";
            run.SetActive(true);                           // Awake: the module's files are created
            // One short step lets enable-time setup finish before the files are read.
            Host.Step(0.02f);
            // Freshly created progress has five entries, with only the first active and every
            // state at 0.
            Assert.Equal("{\"Progress\":[{\"Active\":true,\"state\":0},{\"Active\":false,\"state\":0},{\"Active\":false,\"state\":0},{\"Active\":false,\"state\":0},{\"Active\":false,\"state\":0}]}",
                ReadFile("/Levels/Book.AM"));
            // Level 1 has a single stage, so one progress step is worth the whole level: 1.
            Assert.Equal(1f, progress.IncPartialProgress);

            progress.ProgressLauncherLevel();              // the lap's event: level 1 has one stage
            Host.Run(1f);
            Assert.Single(progress.NewStage.Played);
            // The saved state for level 1 moves from 0 to 1, its full stage count.
            Assert.Contains("{\"Active\":true,\"state\":1}", ReadFile("/Levels/Book.AM"));
            // The last marker E and the complete plate appear, and the floating bar is full.
            Assert.True(panel.pointE.activeSelf);
            Assert.True(panel.PlateComplete.activeSelf);
            Assert.Equal(1f, panel.FloatingAdvanceImg.fillAmount);

            // Entering the tunnel after the level is complete raises OnFinishLevel once and marks
            // gameplay as Finished.
            Host.Trigger("OnTriggerEnter", tunnel.gameObject, player);
            Assert.Equal(1, finished);
            Assert.Equal(StateGameplay.Finished, events.CurrentState);

            var stats = Make<GameStatisticsCtrl>();
            // Sets the run's score to 340 before the best score is computed.
            Set(stats, "score", 340);
            var high = Make<HighScoreControl>();
            high.LevelSettings = environment; high.gameStatisticsCtrl = stats;
            // The best score lands in the first of five slots because the environment's level is
            // 1.
            high.CalculateHighScore();
            Assert.Equal("{\"BasicStatistics\":[{\"score\":340},{\"score\":0},{\"score\":0},{\"score\":0},{\"score\":0}]}",
                ReadFile("/Levels/BookScores.AM"));

            // Loading the next level advances the environment to level 2 and fires NextLevel once.
            progress.LoadNextLevel();
            Assert.Equal(2, environment.levelNumber);
            Assert.Equal(1, next);

            // Next start: a fresh module asset loads both files and opens level 2.
            var again = Book(environment);
            // The new asset reads both files. Level 2 is unlocked after level 1 was finished,
            // level 3 stays locked, and GetScoreLevel (counted from 1) returns the 340 saved for
            // level 1.
            again.CheckSavedFile();
            Assert.True(again.Levels[1].GetLevelActive());
            Assert.False(again.Levels[2].GetLevelActive());
            Assert.Equal(340, again.GetScoreLevel(1));
            NoErrors();
        }

        // The chapter module asset: five type A level profiles (level 1 unlocked initially, five stages each).
        static ModuleLevelsTypeA Chapter()
        {
            var module = Asset<ModuleLevelsTypeA>();
            var levels = new LevelDataProfileTypeA[5];
            for (int i = 0; i < 5; i++)
            {
                levels[i] = Asset<LevelDataProfileTypeA>();
                // Fields are set by name: levels 1–5 get IDs 1–5, only level 1 is unlocked, and
                // each has five stages.
                Set(levels[i], "levelID", i + 1);
                Set(levels[i], "unlocked", i == 0);
                Set(levels[i], "stagesProgress", 5);
                // Chapter0_Level1 to Chapter0_Level5 are the scenes a card's LoadScene is expected
                // to open.
                levels[i].SceneThatHouses = "Chapter0_Level" + (i + 1);
            }
            (module.LevelObject1, module.LevelObject2, module.LevelObject3, module.LevelObject4, module.LevelObject5) = (levels[0], levels[1], levels[2], levels[3], levels[4]);
            // Panel positions step 400 units left per level, so the current level 2 selects -400.
            module.DataUI.panelPositions = new[] { new Vector3(0, 0, 0), new Vector3(-400, 0, 0), new Vector3(-800, 0, 0), new Vector3(-1200, 0, 0), new Vector3(-1600, 0, 0) };
            Set(module, "DataPath", "/Chapters");
            Set(module, "DataFile", "/Chapter0.AM");
            // After the first-start setup, the test expects PlayerPrefs under this key to read 1.
            Set(module, "validationKey", "Chapter0");
            return module;
        }

        [Fact]
        public void L3_ChapterMenuShowsSavedProgressAndOpensTheCurrentLevel()
        {
            var first = Chapter();
            first.SetInitialModuleData(true);             // first start: the data file
            Assert.Equal(1, PlayerPrefs.GetInt("Chapter0"));
            first.SaveDataLevelCurrentProgressState(1, 5);   // level 1 finished
            first.SaveDataLevelUnlocked(2, true);
            first.SaveDataLevelCurrentProgressState(2, 2);   // two of five stages of level 2
            first.SaveDataLevelCurrentProgressState(1, 5);   // level 1 played through again
            // A fresh module asset plays the part of the next app start and loads what the first
            // asset saved.
            var module = Chapter();
            module.Load_AllData();                        // next start
            // Right after loading, the current level is still 1; level 2 becomes current only once
            // the menu opens.
            Assert.Equal(1, module.CurrentLevelProgressID);
            // Level 1 was saved as finished twice, yet it reads one finish after loading.
            Assert.Equal(1, module.LevelObject1.Progress.TimesFinished);

            // The tower's loading screen and the chapter box with its (hidden) level menu.
            var loading = Make<LoadingScreenControl>("Loading");
            loading.gameObject.SetActive(false);
            var towerObj = new GameObject("Tower");
            // The tower is activated only after TestingFlex and its loading screen are set.
            towerObj.SetActive(false);
            var tower = towerObj.AddComponent<TelneTec.FlexBridgeTowerCtrl>();
            tower.TestingFlex = true;
            tower.LoadingSceneCtrl = loading; tower.LoadingSceneObj = loading.gameObject;
            towerObj.SetActive(true);
            var menuObj = new GameObject("ChapterLevels");
            // The menu object stays inactive while its components and cards are wired.
            menuObj.SetActive(false);
            var menu = menuObj.AddComponent<ModuleLevelsTypeA_Ctrl>();
            menu.ModuleData = module;
            menu.ContView = Make<ScrollRect>("View", menuObj);
            menu.ContView.content = new GameObject("Content").AddComponent<RectTransform>();
            menu.AudioOpenMenu = menu.AudioCloseMenu = menu.OpenCardSound = menu.CloseCardSound = Make<AudioSource>();
            menu.Times.Tiempos = new[] { 0.05f, 100f, 0.05f };
            var cards = new LevelMenuDataCtrl[5];
            var buttons = new Button[5];
            for (int i = 0; i < 5; i++)
            {
                var card = cards[i] = Make<LevelMenuDataCtrl>("Level" + (i + 1), menuObj);
                // Each card takes the level profile that matches its index.
                card.LevelData = new[] { module.LevelObject1, module.LevelObject2, module.LevelObject3, module.LevelObject4, module.LevelObject5 }[i];
                card.LevelsModule = module;
                card.ImageLevel = Make<Image>(null, card.gameObject);
                card.InactiveLevel = new Sprite(); card.ActiveLevel = new Sprite(); card.FinishedLevel = new Sprite();
                card.LevelNumber = Make<Text>(null, card.gameObject);
                card.LevelBlocked = new GameObject("Blocked");
                card.ProgressObj = new GameObject("Progress");
                card.ProgressLevel = Make<Image>("Bar", card.ProgressObj);
                card.AudioGoLevel = Make<AudioSource>(); card.AudioNotAvailable = Make<AudioSource>();
                card.FlexTower = tower;
                card.gameObject.AddComponent<Animator>();
                buttons[i] = card.gameObject.AddComponent<Button>();
                // Each click runs the card's sound step first and then its scene load, because
                // UnityEvent listeners fire in the order they were added.
                buttons[i].onClick.AddListener(card.AudioEvents);
                buttons[i].onClick.AddListener(card.LoadScene);
            }
            (menu.LevelBtn_1, menu.LevelBtn_2, menu.LevelBtn_3, menu.LevelBtn_4, menu.LevelBtn_5) = (buttons[0], buttons[1], buttons[2], buttons[3], buttons[4]);
            var box = Make<ChaptersBoxMenuControl>("ChaptersBox");
            box.Chapter_0.Object_ModuleTypeA = menuObj;
            box.Chapter_0.MenuAnim = box.gameObject.AddComponent<Animator>();
            box.Chapter_0.QuitMenuAnim = "Quit";

            box.AssignChapterData();                       // the chapter's tap opens its level menu
            menu.ActivateButtonsLevels();                  // the menu's opening events
            // Positions the scroll content on the current level's panel, which is -400 for level
            // 2.
            menu.SetPositionByLevel();
            Host.Run(1f);

            Assert.Equal(2, module.CurrentLevelProgressID);   // the saved unlock makes level 2 current
            Assert.Equal(-400f, menu.ContView.content.anchoredPosition3D.x);
            Assert.True(buttons[1].GetComponent<Animator>().IsTriggerSet("Highlighted"));
            Assert.All(buttons, b => Assert.True(b.interactable));
            Assert.Equal("1", cards[0].LevelNumber.text);
            // Finished level 1 shows the finished sprite, level 2 the active one, and level 3 the
            // inactive sprite with its blocked overlay.
            Assert.Same(cards[0].FinishedLevel, cards[0].ImageLevel.sprite);
            Assert.Same(cards[1].ActiveLevel, cards[1].ImageLevel.sprite);
            // Two of level 2's five stages were saved, so its bar fills to 2/5 = 0.4.
            Assert.Equal(0.4f, cards[1].ProgressLevel.fillAmount, 3);
            Assert.False(cards[1].LevelBlocked.activeSelf);
            Assert.Same(cards[2].InactiveLevel, cards[2].ImageLevel.sprite);
            Assert.True(cards[2].LevelBlocked.activeSelf);

            buttons[2].Click();                            // locked level: refused with its sound
            Assert.Single(cards[2].AudioNotAvailable.Played);
            Assert.False(loading.gameObject.activeSelf);

            // Opening level 2 plays its go sound. Removing the chapter menu sets the box
            // animator's bool named by QuitMenuAnim.
            buttons[1].Click();
            box.RemoveChapterMenu();
            Assert.Single(cards[1].AudioGoLevel.Played);
            Assert.True(box.Chapter_0.MenuAnim.GetBool("Quit"));
            // After the tower's loading-screen wait, the chapter scene for level 2 is active.
            Host.Run(2.2f);
            Assert.Equal("Chapter0_Level2", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
            NoErrors();
        }

        [Fact]
        public void L4_StoryPagesTurnAndEndTheVolumeAndTheComicAdvances()
        {
            // The story scene: two pages (one closed by its panel events, one by a flex animation),
            // the navigation buttons and the end-of-volume button that loads the next scene.
            var root = new GameObject("Story");
            // The story root stays inactive until pages and buttons are set, so the scene-open
            // step sees all of them.
            root.SetActive(false);
            var story = root.AddComponent<BookLevels.Pages.PagesEventController>();
            Button NewButton(string name) => Make<Button>(name, root);
            story.NextBtn = NewButton("Next"); story.LastBtn = NewButton("Last"); story.EndVolumeBtn = NewButton("End");
            int opened = 0;
            story.OnActiveScene.AddListener(() => opened++);
            var panelPage = new GameObject("Page0");
            panelPage.transform.SetParent(root.transform, false);
            var panel = panelPage.AddComponent<TelneTec.ControlPanelEvents>();
            // Page 0 closes through its panel events: 0.1 s before closing plus 0.2 s of closing.
            panel.TimeBeforeClosing = 0.1f; panel.ClosingTime = 0.2f;
            var flexPage = new GameObject("Page1");
            flexPage.transform.SetParent(root.transform, false);
            var flex = flexPage.AddComponent<Flex.SimpleFlexAnimation>();
            flex.Anim = flexPage.AddComponent<Animator>();
            // Page 1 closes through its flex animation, which sets the Quit trigger and removes
            // the page after 0.3 s.
            Set(flex, "timeRemove", 0.3f);
            Set(flex, "ParameterQuit", "Quit");
            story.pages = new[] { panelPage.AddComponent<BookLevels.Pages.ControlPageObject>(), flexPage.AddComponent<BookLevels.Pages.ControlPageObject>() };
            // Each page links back to the controller and gets a 0.5 s page duration.
            foreach (var page in story.pages) { page.pagesEventCtrl = story; page.DurationPage = 0.5f; }
            var ending = Make<BookLevels.Pages.LoadSceneEndPages>();
            ending.FadeScreenA = new GameObject("Fade");
            ending.FadeScreenA.SetActive(false);
            // The end-of-volume loader waits 0.5 s before switching scenes.
            ending.timeoutLoading = 0.5f;
            var nextScene = Asset<SceneOpeningFormat>();
            Set(nextScene, "sceneName", "Level1");
            story.NextBtn.onClick.AddListener(story.Set_NextPage);
            story.LastBtn.onClick.AddListener(story.Set_PreviousPage);
            story.EndVolumeBtn.onClick.AddListener(() => ending.LoadLevel(nextScene));

            root.SetActive(true);                          // the scene opens on page 0
            // After 0.7 s the open event has fired once, and only Next is usable on the first
            // page.
            Host.Run(0.7f);
            Assert.Equal(1, opened);
            Assert.True(panelPage.activeSelf);
            Assert.False(flexPage.activeSelf);
            Assert.False(story.EndVolumeBtn.gameObject.activeSelf);
            Assert.True(story.NextBtn.interactable);
            Assert.False(story.LastBtn.interactable);

            story.NextBtn.Click();                         // page 0 closes (0.3 s), page 1 shows
            // Next is disabled immediately, during the page change.
            Assert.False(story.NextBtn.interactable);
            Host.Run(0.9f);
            Assert.False(panelPage.activeSelf);
            Assert.Same(story.pages[1], story.currentPage);
            Assert.False(story.NextBtn.interactable);      // last page: the volume can end
            Assert.True(story.LastBtn.interactable);
            Assert.True(story.EndVolumeBtn.gameObject.activeSelf && story.EndVolumeBtn.interactable);

            story.LastBtn.Click();                         // back: page 1 plays its closing animation
            Assert.True(flex.Anim.IsTriggerSet("Quit"));
            Host.Run(0.9f);
            Assert.False(flexPage.activeSelf);
            Assert.True(panelPage.activeSelf);
            // Leaving the last page hides the end button again.
            Assert.False(story.EndVolumeBtn.gameObject.activeSelf);

            story.NextBtn.Click();
            Host.Run(0.9f);
            // Back on the last page, End shows the fade and loads the next scene; 0.6 s covers the
            // 0.5 s timeout.
            story.EndVolumeBtn.Click();
            Host.Run(0.6f);
            Assert.True(ending.FadeScreenA.activeSelf);
            Assert.Equal("Level1", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);

            // The comic: a tap removes the current page's vignettes and opens the next page,
            // whose vignettes and texts appear one by one.
            var comic = Make<ComicPagesControl>();
            PageActivationComic ComicPage(string name, bool active)
            {
                var go = new GameObject(name);
                go.SetActive(false);
                var page = go.AddComponent<PageActivationComic>();
                // Each page has two vignettes with animators and one text. TimeToActive supplies
                // 0.2 and 0.3 s for their reveals.
                page.VinetasComic = new[] { Make<Animator>("V1", go).gameObject, Make<Animator>("V2", go).gameObject };
                page.TExtos = new[] { new GameObject("T1") };
                page.ifText = true;
                page.TimeToActive = new[] { 0.2f, 0.3f };
                // Page objects start inactive so that activation starts their reveal; only the
                // first page is turned on here.
                go.SetActive(active);
                return page;
            }
            comic.Page_0 = ComicPage("Comic0", true);
            comic.Page_1 = ComicPage("Comic1", false);
            comic.Page_0.NextPage = comic.Page_1.gameObject;
            comic.Page_1.NextPage = new GameObject("End");
            // Vignettes start hidden. By 0.25 s the first shows and the second does not; by 0.55 s
            // both show.
            Assert.False(comic.Page_0.VinetasComic[0].activeSelf);
            Host.Run(0.25f);
            Assert.True(comic.Page_0.VinetasComic[0].activeSelf);
            Assert.False(comic.Page_0.VinetasComic[1].activeSelf);
            Host.Run(0.3f);
            Assert.True(comic.Page_0.VinetasComic[1].activeSelf);

            comic.Click();
            // A tap sets the Quit bool on the current page's vignette animators, checked here on
            // the second vignette.
            Assert.True(comic.Page_0.VinetasComic[1].GetComponent<Animator>().GetBool("Quit"));
            // After 0.3 s, page 0 and its vignettes are off and page 1 is active.
            Host.Run(0.3f);
            Assert.False(comic.Page_0.gameObject.activeSelf);
            Assert.False(comic.Page_0.VinetasComic[0].activeSelf);
            Assert.True(comic.Page_1.gameObject.activeSelf);
            // Page 1 repeats the reveal and ends with its last vignette and its text shown.
            Host.Run(1.1f);
            Assert.True(comic.Page_1.VinetasComic[1].activeSelf);
            Assert.True(comic.Page_1.TExtos[0].activeSelf);
            NoErrors();
        }
    }
}
