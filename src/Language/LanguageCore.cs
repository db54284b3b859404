/*
 * Keeps the player's language and a flag saying whether they have made their first choice, saved
 * as a small binary file under the app's persistent data folder. OpenFile must run first: it loads
 * the file when there is one, and otherwise creates the folder and writes English with the flag
 * cleared. Every change writes the whole state back at once, so the file matches the fields after
 * each setter returns.
 */
using System.IO;
using GeneralClasses;
using UnityEngine;

namespace Language
{
    [CreateAssetMenu(fileName = "Language Object", menuName = "Modules/Language/Language Object")]
    public class LanguageObject : ScriptableObject
    {
        [Header("Language")]
        [Tooltip("Idioma Seleccionado Actualmente")]
        [SerializeField] private Codes current;
        [Tooltip("'InitialSelectionPlayer' Indica si el jugador ya selecciono el idioma que usara durante el juego.")]
        [SerializeField] private bool initialSelection;
        [SerializeField] private SettingsDataFilePath DataFile;

        public Codes Current { get => current; }
        public bool InitialSelection { get => initialSelection; }

        public void SetNew(Codes code)
        {
            current = code;
            Save();
        }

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
                    initialSelection = false;
                    SetNew(Codes.EN);
                }
            }
            else
            {
                Directory.CreateDirectory(Application.persistentDataPath + DataFile.Path);
                initialSelection = false;
                SetNew(Codes.EN);
            }
        }

        public void SaveInitialSelection(Codes code)
        {
            // Reloads from disk first so the saved state is current; after that the flag only ever
            // goes from false to true here.
            Load();
            if (!initialSelection) { initialSelection = true; }
            current = code;
            Save();
        }

        private void Save()
        {
            // File.Create truncates any existing file, so the saved state replaces the old one
            // rather than being appended.
            FileStream file = File.Create(Application.persistentDataPath + DataFile.GetFullPath());
            CurrentLanguage curLanguage = new CurrentLanguage(Current , InitialSelection);

            BinaryWriter writer = new BinaryWriter(file);
            // The layout is a 4-byte int for the language code followed by a 1-byte bool, and Load
            // must read them in that order.
            writer.Write((int)curLanguage.Current);
            writer.Write(curLanguage.InitialSelection);
            writer.Close();
            PlayerPrefs.SetInt("SelectedLanguage", (int)current);
        }

        private void Load()
        {
            // When the file is missing the fields keep their current values.
            if (File.Exists(Application.persistentDataPath + DataFile.GetFullPath()))
            {
                FileStream file = File.Open(Application.persistentDataPath + DataFile.GetFullPath(), FileMode.Open);
                BinaryReader reader = new BinaryReader(file);
                // Arguments are evaluated left to right, so the int is read before the bool,
                // matching the order Save writes them.
                CurrentLanguage curLanguage = new CurrentLanguage((Codes)reader.ReadInt32(), reader.ReadBoolean());
                reader.Close();

                current = curLanguage.Current;
                initialSelection = curLanguage.InitialSelection;
            }
        }
    }
    /// <summary>
    /// Read-only snapshot of the two saved values, passed between the fields and the binary reader
    /// and writer.
    /// </summary>
    [System.Serializable]
    public class CurrentLanguage
    {
        public readonly Codes Current;
        public readonly bool InitialSelection;

        public CurrentLanguage(Codes current, bool initialSelection)
        {
            this.Current = current;
            this.InitialSelection = initialSelection;
        }
    }
}
