/*
 * Holds the player's coin balance and keeps it in a binary file under the persistent data path,
 * rewriting the file after every change. OpenFile must be called before use: it loads an existing
 * file, or on the first run creates the folder and starts from InitialCredits. The balance field
 * is not serialized, so its value comes only from the file or InitialCredits.
 */
using UnityEngine;
using System.IO;
using GeneralClasses;

namespace GameEconomy
{
    [CreateAssetMenu(fileName = "Wallet", menuName = "Modules/Game Economy/Wallet")]
    public class Wallet : ScriptableObject
    {
        [Header("Datos Iniciales")]
        public int InitialCredits;
        [SerializeField] private SettingsDataFilePath DataFile;
        private int credits;
        public int Credits { get => credits; }

        //Wallet Manager
        public void AddCredits(int creditsToAdd)
        {
            // There are no range checks: a negative amount lowers the balance, and int overflow
            // wraps around under unchecked arithmetic.
            credits += creditsToAdd;
            Save();
        }

        /// <summary>
        /// This method does not check the balance, so callers check PurchaseAvailable first, as
        /// WalletManager does.
        /// </summary>
        public void SubtractCredits(int subCredits)
        {
            credits -= subCredits;
            Save();
        }

        public bool PurchaseAvailable(int cost)
        {
            // A cost equal to the balance is accepted and leaves zero.
            if (cost <= Credits)
            {
                return true;
            }
            return false;
        }

        //Archivo de trabajo para el 'Wallet'
        public void OpenFile()
        {
            if (Directory.Exists(Application.persistentDataPath + DataFile.Path))
            {
                if (File.Exists(Application.persistentDataPath + DataFile.GetFullPath()))
                {
                    Load();
                }
                else
                {
                    credits = InitialCredits;
                    Save();
                }
            }
            else
            {
                Directory.CreateDirectory(Application.persistentDataPath + DataFile.Path);
                credits = InitialCredits;
                Save();
            }
        }

        private void Save()
        {
            FileStream file = File.Create(Application.persistentDataPath + DataFile.GetFullPath());
            CreditContainer container = new CreditContainer(Credits);

            // Saved as a single 4-byte int, which Load reads back with ReadInt32.
            BinaryWriter writer = new BinaryWriter(file);
            writer.Write(container.Credits);
            writer.Close();
        }

        private void Load()
        {
            if (File.Exists(Application.persistentDataPath + DataFile.GetFullPath()))
            {
                FileStream file = File.Open(Application.persistentDataPath + DataFile.GetFullPath(), FileMode.Open);
                using BinaryReader reader = new BinaryReader(file);
                CreditContainer container = new CreditContainer(reader.ReadInt32());
                reader.Close();

                credits = container.Credits;
            }
        }
    }

    /// <summary>
    /// Read-only wrapper for the saved balance, passed between the field and the binary reader and
    /// writer.
    /// </summary>
    [System.Serializable]
    public class CreditContainer
    {
        public readonly int Credits;

        public CreditContainer(int credits)
        {
            this.Credits = credits;
        }
    }
}
