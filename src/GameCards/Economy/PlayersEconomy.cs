/*
 * Keeps the player's credit balance in a ScriptableObject and persists it as JSON at
 * persistentDataPath + DataPath + DataFile. Each change through AddNewCredits, MakePurchase or
 * MakePurchaseActionWithCredits writes the file right away. GetPlayersCredits reloads the file on
 * every call, so the shop always reads the saved balance. LoadPlayersCredits seeds the balance
 * from initialGlobalCreditsPlayer when no file exists yet.
 */
using System.IO;
using UnityEngine;

namespace GameCards.Economy
{
    [CreateAssetMenu (menuName ="Modules/PlayerEconomy/Player's Economy")]
    public class PlayersEconomy : ScriptableObject
    {
        [Header("Player's global credits")]
        [SerializeField] private int initialGlobalCreditsPlayer;
        [SerializeField] private int playerGlobalCredits;

        public int InitialGlobalCreditsPlayer {
            get {
                return initialGlobalCreditsPlayer;
            }
        }
        public int PlayerGlobalCredits {
            get {
                return playerGlobalCredits;
            }
        }

        [Header("Data File")]
        [Space(10)]
        [SerializeField] private string DataPath;
        [SerializeField] private string DataFile;
        [SerializeField] private string ValidationKey;

        /// <summary>
        /// No sign or bound check: a negative amount lowers the balance, and large sums can
        /// overflow int.
        /// </summary>
        public void AddNewCredits (int coins) {
            playerGlobalCredits += coins;
            SavePlayerGlobalCreditsData();
        }

        /// <summary>
        /// Same rule as MakePurchase, with the cost taken from the PriceStructure asset.
        /// </summary>
        public void MakePurchaseActionWithCredits (bool PurchaseConfirmation, PriceStructure Price) {
            if(PurchaseConfirmation && Price.MainPrice <= PlayerGlobalCredits) {
                playerGlobalCredits -= Price.MainPrice;

                SavePlayerGlobalCreditsData();
            }
        }
        /// <summary>
        /// Debits only with confirmation and a cost no larger than the balance, so spending every
        /// credit is allowed here; otherwise nothing changes and nothing is saved.
        /// </summary>
        public void MakePurchase (bool PurchaseConfirmation, int Cost) {
            if(PurchaseConfirmation && Cost <= PlayerGlobalCredits) {
                playerGlobalCredits -= Cost;

                SavePlayerGlobalCreditsData();
            }
        }

        /// <summary>
        /// Returns 0, not the in-memory balance, when no save file exists.
        /// </summary>
        public int GetPlayersCredits () {
            if(File.Exists(Application.persistentDataPath + DataPath + DataFile)) {
                LoadPlayerGlobalCreditsData();
                return PlayerGlobalCredits;
            }
            else return 0;
        }
        public int Get_Testing_PlayersCredits () {
            return 0;
        }

        public void LoadPlayersCredits () {
            if(File.Exists(Application.persistentDataPath + DataPath + DataFile)) {
                LoadPlayerGlobalCreditsData();
            }
            else {
                SetInitialPlayerCredits();
            }
        }

        public void SetTestintCredits () {
        }

        public void SetInitialPlayerCredits () {
            // CreateDirectory leaves an existing folder as it is, so running it when the folder is
            // already there changes nothing.
            if(!Directory.Exists(Application.persistentDataPath + DataPath + DataFile)) {
                Directory.CreateDirectory(Application.persistentDataPath + DataPath);
            }

            if(!File.Exists(Application.persistentDataPath + DataPath + DataFile)) {
                playerGlobalCredits = initialGlobalCreditsPlayer;
                SavePlayerGlobalCreditsData();
            }
        }

        private void SavePlayerGlobalCreditsData() {
            PlayerGlobalCreditsData SaveData = new PlayerGlobalCreditsData();
            SaveData.Credtis = PlayerGlobalCredits;

            File.WriteAllText(Application.persistentDataPath + DataPath + DataFile, JsonUtility.ToJson(SaveData));
        }

        private void LoadPlayerGlobalCreditsData() {
            if(File.Exists(Application.persistentDataPath + DataPath + DataFile)) {
                PlayerGlobalCreditsData SaveData = JsonUtility.FromJson<PlayerGlobalCreditsData>(
                    File.ReadAllText(Application.persistentDataPath + DataPath + DataFile)
                );

                // JSON that parses to null keeps the current balance.
                if(SaveData != null)
                    playerGlobalCredits = SaveData.Credtis;
            }
        }
    }

    [System.Serializable]
    class PlayerGlobalCreditsData {
        /// <summary>
        /// JsonUtility matches fields by name, so renaming Credtis stops existing save files from
        /// filling it.
        /// </summary>
        public int Credtis;
    }
}
