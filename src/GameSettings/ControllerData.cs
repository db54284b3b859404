/*
 * Keeps two groups of player settings in JSON files under Application.persistentDataPath:
 * BasicSettings holds the music and noise-effect flags, and LanguageSettings holds whether the
 * player has made the first language choice and reports the active language. Each group must run
 * InitialCheck first, which either loads its file or writes defaults, and later changes are
 * written with Save. The file path is built by plain concatenation of persistentDataPath,
 * DataFile.Path, FileName and FileExtension, so any separators must already be part of those
 * values.
 */
using UnityEngine;

namespace GameSettings
{
    [System.Serializable]
    public class BasicSettings
    {
        [Header("Basic Settings")]
        [Tooltip("Clase serializable de ajustes básicos version 1 (BasicSettings_1).")]
        public BasicSettings_1 Data1;       
        [Tooltip("Clase serializable de ajustes básicos version 1 (BasicSettings_1).")]
        public BasicSettings_1 InitialData1;

        [SerializeField]
        GeneralClasses.SettingsDataFilePath DataFile;

        /// <summary>
        /// Three cases: a missing directory is created and defaults are copied and saved; a
        /// directory without the file gets defaults saved; an existing file is loaded, so saved
        /// values win over InitialData1.
        /// </summary>
        public void InitialCheck()
        {
            if (!System.IO.Directory.Exists(Application.persistentDataPath + DataFile.Path))
            {
                System.IO.Directory.CreateDirectory(Application.persistentDataPath + DataFile.Path);
                SetInitialData();
                Save();
            }
            else
            {
                if (System.IO.File.Exists(Application.persistentDataPath + DataFile.Path + DataFile.FileName + DataFile.FileExtension))
                    Load();
                else
                {
                    SetInitialData();
                    Save();
                }
            }
        }
        void SetInitialData()
        {
            Data1.Music = InitialData1.Music;
            Data1.NoiseEffect = InitialData1.NoiseEffect;
        }
        /// <summary>
        /// Writes only Music and NoiseEffect into a fresh object and replaces the whole file, then
        /// mirrors NoiseEffect into PlayerPrefs as 1 or 0 so it can be read without the file.
        /// </summary>
        public void Save()
        {
            BasicSettings_1 data = new BasicSettings_1();
            data.Music = Data1.Music;
            data.NoiseEffect = Data1.NoiseEffect;

            System.IO.File.WriteAllText(Application.persistentDataPath + DataFile.Path + DataFile.FileName + DataFile.FileExtension, JsonUtility.ToJson(data));
            PlayerPrefs.SetInt("NoiseEffectEnabled", data.NoiseEffect ? 1 : 0);
        }
        public void Load()
        {
            if (System.IO.File.Exists(Application.persistentDataPath + DataFile.Path + DataFile.FileName + DataFile.FileExtension))
            {
                BasicSettings_1 data = null;
                try
                {
                    // JsonUtility.FromJson raises ArgumentException on malformed JSON; catching it
                    // leaves data null, so Data1 keeps its current values.
                    data = JsonUtility.FromJson<BasicSettings_1>(System.IO.File.ReadAllText(Application.persistentDataPath + DataFile.Path + DataFile.FileName + DataFile.FileExtension));
                }
                catch (System.ArgumentException)
                {
                }

                if (data != null)
                {
                    Data1.Music = data.Music;
                    Data1.NoiseEffect = data.NoiseEffect;
                }
            }
        }
    }


    [System.Serializable]
    public class BasicSettings_1
    {
        public bool Music;     
        public bool NoiseEffect;         
    }

    [System.Serializable]
    public class LanguageSettings
    {
        [Header("Selected Language")]
        [Tooltip("'InitialSelectionPlayer' Indica si el jugador ya selecciono el idioma que usara durante el juego.")]
        public bool InitialSelectionPlayer; 

        [SerializeField]
        GeneralClasses.SettingsDataFilePath DataFile;
       
        [Space]
        public Language.LanguageObject languageObject;

        /// <summary>
        /// A new directory or a missing file writes English as the stored language; an existing
        /// file only restores InitialSelectionPlayer.
        /// </summary>
        public void InitialCheck()
        {
            if (!System.IO.Directory.Exists(Application.persistentDataPath + DataFile.Path))
            {
                System.IO.Directory.CreateDirectory(Application.persistentDataPath + DataFile.Path);
                Save(LanguageCodes.EN);
                InitialSelectionPlayer = false;
            }
            else
            {
                if (System.IO.File.Exists(Application.persistentDataPath + DataFile.Path + DataFile.FileName + DataFile.FileExtension))
                    Load();
                else
                    Save(LanguageCodes.EN);
            }
        }
      
        /// <summary>
        /// Stores the given code together with the current InitialSelectionPlayer value; the code
        /// written is the argument, not languageObject's current language.
        /// </summary>
        public void Save(LanguageCodes Code)
        {
            CurrentLanguage data = new CurrentLanguage();
            data.Current = Code;
            data.InitialSelectionPlayer = InitialSelectionPlayer;

            System.IO.File.WriteAllText(Application.persistentDataPath + DataFile.Path + DataFile.FileName + DataFile.FileExtension, JsonUtility.ToJson(data));
        }
        public void Load()
        {
            if (System.IO.File.Exists(Application.persistentDataPath + DataFile.Path + DataFile.FileName + DataFile.FileExtension))
            {
                CurrentLanguage data = null;
                try
                {
                    data = JsonUtility.FromJson<CurrentLanguage>(System.IO.File.ReadAllText(Application.persistentDataPath + DataFile.Path + DataFile.FileName + DataFile.FileExtension));
                }
                catch (System.ArgumentException)
                {
                }

                if (data != null)
                    InitialSelectionPlayer = data.InitialSelectionPlayer;
            }
        }
        /// <summary>
        /// Maps languageObject's language to LanguageCodes: EN stays EN and every other value
        /// becomes ES.
        /// </summary>
        public LanguageCodes Current
        {
            get { if (languageObject.Current == Language.Codes.EN) return LanguageCodes.EN; else return LanguageCodes.ES; }
        }
    }
}
