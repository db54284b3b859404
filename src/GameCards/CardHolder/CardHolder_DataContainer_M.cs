/*
 * Keeps the player's stock of the holdable cards (BlastAttack and Cheating) in a JSON file under
 * the persistent data folder and mirrors it in CardsHolderData. CheckSavedFile is the entry point:
 * it makes the folder, then loads the file or seeds it from the store's initial amounts. It then
 * does the same for the local holder's own file. Save and Load are public wrappers over the
 * private file routines.
 */
using System.IO;
using UnityEngine;
using GameCards.CardStore;
using GeneralClasses;

namespace GameCards.CardHolder
{
    [CreateAssetMenu(menuName = "Card Store/Card Holder Data Container")]
    public class CardHolderDataContainer : ScriptableObject
    {
        [Header("Card Holder - Cards Data")]
        public CardHolderSaveFormat CardsHolderData;

        [Header("Data")]
        public LocalPlayerCardHolder CardHolderLocal;
        public CardStoreDataContainer CardStoreData;

        [Header("File Data")]
        public SettingsDataFilePath DataPath;

        public void CheckSavedFile() {
            // The folder comes from DataPath.Path, while the files use GetFullPath; the folder
            // must exist before the first WriteAllText.
            if(!Directory.Exists(Application.persistentDataPath + DataPath.Path)) {
                Directory.CreateDirectory(Application.persistentDataPath + DataPath.Path);
            }

            if((File.Exists(Application.persistentDataPath + DataPath.GetFullPath()))) {
                LoadHolderData();
            }
            else {
                SetCardHolderData_InitialConfig();
            }

            if((File.Exists(Application.persistentDataPath + CardHolderLocal.DataPath.GetFullPath()))) {
                CardHolderLocal.LoadSlotScreenOne();
            }
            else {
                CardHolderLocal.SetInitialConfig();
            }
        }

        /// <summary>
        /// Seeds AvailableForUse from each store profile's InitialAmount and writes the file at
        /// once, so the next CheckSavedFile takes the load branch.
        /// </summary>
        public void SetCardHolderData_InitialConfig() {
            CardsHolderData.BlastAttack.AvailableForUse = CardStoreData.BlastAttack.InitialAmount;
            CardsHolderData.Cheating.AvailableForUse = CardStoreData.Cheating.InitialAmount;

            SaveHolderData();
        }

        public void Save() {
            SaveHolderData();
        }
        
        /// <summary>
        /// Copies both entries into a fresh format object and overwrites the whole file with its
        /// JSON.
        /// </summary>
        private void SaveHolderData() {
            CardHolderSaveFormat SaveData = new CardHolderSaveFormat();
            
            SaveData.BlastAttack = CardsHolderData.BlastAttack;
            SaveData.Cheating = CardsHolderData.Cheating;

            File.WriteAllText(Application.persistentDataPath + DataPath.GetFullPath(), JsonUtility.ToJson(SaveData));
        }

        public void Load() {
            LoadHolderData();
        }

        /// <summary>
        /// A missing file, or JSON that parses to null, leaves CardsHolderData as it was.
        /// </summary>
        private void LoadHolderData() {
            if(File.Exists(Application.persistentDataPath + DataPath.GetFullPath())) {
                CardHolderSaveFormat SaveData = JsonUtility.FromJson<CardHolderSaveFormat>(
                    File.ReadAllText(Application.persistentDataPath + DataPath.GetFullPath())
                );

                if(SaveData != null) {
                    CardsHolderData.BlastAttack = SaveData.BlastAttack;
                    CardsHolderData.Cheating = SaveData.Cheating;
                }
            }
        }
    }

    [System.Serializable]
    public class CardHolderSaveFormat {
        public CumulativeCardDataWeaponType BlastAttack;
        public CumulativeCardDataDetonatorType Cheating;
    }
}
