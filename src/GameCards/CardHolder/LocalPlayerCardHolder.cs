/*
 * Keeps the player's chosen card for each of the two slots in a ScriptableObject asset and mirrors
 * it to a JSON file under the persistent data path. Every change made through SetSlotsScreenOne or
 * SetInitialConfig is written at once. Load and LoadSlotScreenOne read the file back into
 * ScreenOne.
 */
namespace GameCards.CardHolder
{
    using UnityEngine;
    using System.IO;

    [CreateAssetMenu(menuName = "Card Store/Local Player Card Holder")]
    public class LocalPlayerCardHolder : ScriptableObject
    {   
        [Header("Data")]
        public CardStore.CardStoreDataContainer CardStoreData;
        public CardHolderDataContainer CardHolderData;

        [Header("Tarjetero A")]  
        public CardHolderScreen ScreenOne;

        [Space(10)]         
        [Header("Data Path")]
        public GeneralClasses.SettingsDataFilePath DataPath;

        /// <summary>
        /// Slot values other than the two still trigger a save of the unchanged data.
        /// </summary>
        public void SetSlotsScreenOne(SlotsPerScreen Slot, TypeCardSelectedInSlot TypeCard)
        {
            if(Slot == SlotsPerScreen._Slot_1)
            {
                ScreenOne.SlotA = TypeCard;
            }else if(Slot == SlotsPerScreen._Slot_2) {
                ScreenOne.SlotB = TypeCard;
            }

            SaveHolderLocal();
        }

        /// <summary>
        /// Sets the default layout, with BlastAttack in slot A and slot B empty, and saves it
        /// immediately.
        /// </summary>
        public void SetInitialConfig()
        {
            ScreenOne.SlotA = TypeCardSelectedInSlot.BlastAttack;
            ScreenOne.SlotB = TypeCardSelectedInSlot.Empty;

            SaveHolderLocal();
        }

        public void LoadSlotScreenOne()
        {
            LoadHolderLocal();
        }

        private void SaveHolderLocal()
        {
            CardHolderScreen data = new CardHolderScreen();
            data.SlotA = ScreenOne.SlotA;
            data.SlotB = ScreenOne.SlotB;

            // The path is the persistent data path joined as plain text to GetFullPath, so any
            // separator must come from that string. The file is overwritten on each save.
            File.WriteAllText(Application.persistentDataPath + DataPath.GetFullPath(), JsonUtility.ToJson(data));
        }

        public void Load()
        {
            LoadHolderLocal();
        }

        private void LoadHolderLocal()
        {
            // If there is no file, or JsonUtility rejects the file with an ArgumentException,
            // ScreenOne keeps its current values.
            if (File.Exists(Application.persistentDataPath + DataPath.GetFullPath()))
            {
                CardHolderScreen data = null;
                try
                {
                    data = JsonUtility.FromJson<CardHolderScreen>(File.ReadAllText(Application.persistentDataPath + DataPath.GetFullPath()));
                }
                catch (System.ArgumentException)
                {
                }

                if (data != null)
                {
                    ScreenOne.SlotA = data.SlotA;
                    ScreenOne.SlotB = data.SlotB;
                }
            }
        }
    }

    /// <summary>
    /// Serialized shape of the save file, holding one card type per slot.
    /// </summary>
    [System.Serializable]
    public class CardHolderScreen
    {
        [Header("Screen One")]
        public TypeCardSelectedInSlot SlotA;
        public TypeCardSelectedInSlot SlotB;
    }
}
