/*
 * The engine's part of the first screen, which Unity would take from the scene and asset files
 * (not written here): the assets the startup uses, in their plainest working form, and the
 * startup object whose ExecutorEventsWhenStarting.OnStart calls the startup methods that nothing
 * else calls. Build() only creates and wires; the host's loop (Host.Step/Run) starts it.
 */
using BookLevels;
using CharacterActivities;
using CharacterActivities.CharacterData;
using GameCards;
using GameCards.CardHolder;
using GameCards.CardStore;
using GameCards.Economy;
using GameEconomy;
using GameSettings;
using Language;
using UnityEngine;

namespace Example
{
    public sealed class FirstScreen
    {
        public GameSettingsCtrl Settings;
        public LanguageObject Language;
        public LanguageControl LanguageControl;
        public PlayersEconomy Economy;
        public CardStoreDataContainer Cards;
        public CardHolderDataContainer Holder;
        public ModuleLevelsBook Levels;
        public PlayerDataContainerCharacters Agents;
        public WalletManager WalletManager;
        public ExecutorEventsWhenStarting Executor;

        public static readonly string[] AgentNames = { "Bite", "Dargy", "Lilith", "MrLeo", "Owen" };
        public const int InitialCredits = 500;

        public static FirstScreen Build()
        {
            var s = new FirstScreen();

            // Settings and language.
            s.Language = New<LanguageObject>("Language Object");
            FilePath(s.Language, "DataFile", "/Language", "/Language");
            s.Settings = New<GameSettingsCtrl>("GameSettings");
            s.Settings.languageObject = s.Language;
            s.Settings.languageSettings.languageObject = s.Language;
            FilePath(s.Settings.languageSettings, "DataFile", "/Settings", "/LanguageSettings");
            FilePath(s.Settings.basicSettings, "DataFile", "/Settings", "/BasicSettings");
            s.Settings.basicSettings.InitialData1.Music = true;
            s.Settings.basicSettings.InitialData1.NoiseEffect = true;

            // Player's credits (JSON file) and the wallet (binary file).
            s.Economy = New<PlayersEconomy>("Player's Economy");
            Set(s.Economy, "initialGlobalCreditsPlayer", InitialCredits);
            Set(s.Economy, "DataPath", "/Economy");
            Set(s.Economy, "DataFile", "/PlayerCredits.json");
            var wallet = New<Wallet>("Wallet");
            wallet.InitialCredits = InitialCredits;
            FilePath(wallet, "DataFile", "/Wallet", "/Credits");

            // Card store: one profile per store card, named as CardActive names them.
            s.Cards = New<CardStoreDataContainer>("Card Store Data Container");
            Set(s.Cards, "dataPathCards", "/Cards");
            s.Cards.CardActive = new ActiveCardsInStore
            {
                BlastAttack = "BlastAttack", Cheating = "Cheating", KeepPlaying = "KeepPlaying",
                SpeedUp = "SpeedUp", ScoreBoost = "ScoreBoost", x2Coins = "x2Coins"
            };
            s.Cards.BlastAttack = Card<CardProfileWeaponType>(s.Cards, "BlastAttack", 100, true, 3);
            s.Cards.Cheating = Card<CardProfileDetonatorType>(s.Cards, "Cheating", 150, false, 2);
            s.Cards.KeepPlaying = Card<CardProfileTicketType>(s.Cards, "KeepPlaying", 200, true, 1);
            s.Cards.SpeedUp = Card<CardProfileBoostSkillType>(s.Cards, "SpeedUp", 250, false, -1);
            s.Cards.ScoreBoost = Card<CardProfileBoosterType>(s.Cards, "ScoreBoost", 120, false, -1);
            s.Cards.x2Coins = Card<CardProfileBoosterType>(s.Cards, "x2Coins", 120, false, -1);

            // Card holder and its screen slots.
            s.Holder = New<CardHolderDataContainer>("Card Holder Data Container");
            var local = New<LocalPlayerCardHolder>("Local Player Card Holder");
            s.Holder.CardStoreData = local.CardStoreData = s.Cards;
            s.Holder.CardHolderLocal = local;
            local.CardHolderData = s.Holder;
            FilePath(s.Holder, "DataPath", "/CardHolder", "/Holder");
            FilePath(local, "DataPath", "/CardHolder", "/ScreenOne");

            // Book of levels: five levels, the first one open.
            s.Levels = New<ModuleLevelsBook>("Module Levels Book");
            s.Levels.Levels = new SimpleBookLevelProfile[5];
            for (int i = 0; i < 5; i++)
            {
                var level = New<SimpleBookLevelProfile>("Level " + (i + 1));
                level.levelNumber = i + 1;
                level.MaxSpeedLevel = 20;
                level.DefaultProgress.Active = i == 0;
                s.Levels.Levels[i] = level;
            }
            FilePath(s.Levels, "DataPath", "/BookLevels", "/Progress");
            FilePath(s.Levels, "DataPath_BS", "/BookLevels", "/BasicStatistics");

            // Agents: five profiles, Dargy available from the start and the default one.
            s.Agents = New<PlayerDataContainerCharacters>("Player Data Container Characters");
            var agents = new MonstersCharacterProfile[AgentNames.Length];
            for (int i = 0; i < agents.Length; i++)
            {
                agents[i] = New<MonstersCharacterProfile>(AgentNames[i]);
                agents[i].Name = AgentNames[i];
                agents[i].ActiveByDefault = i == 1;
                agents[i].PriceToUnlock = Price(1000);
            }
            s.Agents.Characters.Bite = agents[0];
            s.Agents.Characters.Dargy = agents[1];
            s.Agents.Characters.Lilith = agents[2];
            s.Agents.Characters.MrLeo = agents[3];
            s.Agents.Characters.Owen = agents[4];
            s.Agents.DefaultPlayerCharacter = agents[1];

            // The startup object, loaded inactive and wired as the scene holds it, then activated.
            var go = new GameObject("Startup");
            go.SetActive(false);
            s.Executor = go.AddComponent<ExecutorEventsWhenStarting>();
            s.LanguageControl = go.AddComponent<LanguageControl>();
            s.LanguageControl.languageObject = s.Language;
            s.WalletManager = go.AddComponent<WalletManager>();
            s.WalletManager.wallet = wallet;
            s.Executor.OnStart.AddListener(s.Settings.CheckAtStartup);
            s.Executor.OnStart.AddListener(s.LanguageControl.LoadData);
            s.Executor.OnStart.AddListener(s.Economy.LoadPlayersCredits);
            s.Executor.OnStart.AddListener(s.Cards.LoadAllCardsData);
            s.Executor.OnStart.AddListener(s.Holder.CheckSavedFile);
            s.Executor.OnStart.AddListener(s.Levels.CheckSavedFile);
            s.Executor.OnStart.AddListener(s.Agents.LoadCharacterData);
            go.SetActive(true);
            return s;
        }

        static T New<T>(string name) where T : ScriptableObject
        {
            var asset = ScriptableObject.CreateInstance<T>();
            asset.name = name;
            return asset;
        }

        static void Set(object target, string field, object value) => Host.SetField(target, field, value);

        static void FilePath(object target, string field, string path, string fileName)
        {
            Set(target, field + ".path", path);
            Set(target, field + ".fileName", fileName);
        }

        static PriceStructure Price(int credits)
        {
            var price = New<PriceStructure>("Price " + credits);
            Set(price, "mainPrice", credits);
            return price;
        }

        // A card profile: its name, file, store and price; count cards also get an initial amount
        // and whether they are enabled by default (initialAmount < 0: a card without a count).
        static T Card<T>(CardStoreDataContainer store, string name, int price, bool enabled, int initialAmount) where T : ScriptableObject
        {
            var card = New<T>(name);
            Set(card, "nameCard", name);
            Set(card, "dataFile", "/" + name + ".json");
            Set(card, "CardStore", store);
            Set(card, "BasePrice", Price(price));
            if (enabled) Set(card, "enabledByDefault", true);
            if (initialAmount >= 0) Set(card, "initialAmount", initialAmount);
            return card;
        }
    }
}
