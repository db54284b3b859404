/*
 * Holds one module's level profiles as an asset and stores their state in two JSON files under
 * persistentDataPath: one for progress records and one for score statistics, each an array in the
 * same order as Levels. CheckSavedFile must run before progress is read. If a progress file
 * exists, it loads both files and unlocks each level that follows a completed one; otherwise it
 * resets every profile to its defaults and writes both files. Lookups by level number scan the
 * array for matching numbers, while the unlock pass and the last-level checks go by array
 * position.
 */
using GeneralClasses;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

namespace BookLevels
{
    [CreateAssetMenu(menuName = "Modules/Book of Levels/Module")]
    public class ModuleLevelsBook : ScriptableObject
    {
        [Header("Module Levels")]
        public SimpleBookLevelProfile[] Levels = new SimpleBookLevelProfile[5];
        public SettingsDataFilePath DataPath;
        public SettingsDataFilePath DataPath_BS;

        /// <summary>
        /// Returns the first match, or 0 when no profile has that number.
        /// </summary>
        public int GetMaxSpeedLevel(int level)
        {
            for (int i = 0; i < Levels.Length; i++)
            {
                if (Levels[i].levelNumber == level)
                {
                    return Levels[i].MaxSpeedLevel;
                }
            }
            return 0;
        }

        /// <summary>
        /// Takes the last element by position, so Levels must not be empty.
        /// </summary>
        public int GetNumberLastLevel()
        {
            return Levels[Levels.Length - 1].levelNumber;
        }

        /// <summary>
        /// Returns the first match's score, or 0 when no profile has that number.
        /// </summary>
        public int GetScoreLevel(int level)
        {
            for (int i = 0; i < Levels.Length; i++)
            {
                if (Levels[i].levelNumber == level)
                {
                    return Levels[i].BasicStatistics.Score;
                }
            }
            return 0;
        }

        /// <summary>
        /// Updates every profile with that number, then rewrites the statistics file even when none
        /// matched.
        /// </summary>
        public void SetScoreLevel(int level, int newScore)
        {
            for (int i = 0; i < Levels.Length; i++)
            {
                if (Levels[i].levelNumber == level)
                {
                    Levels[i].BasicStatistics.Score = newScore;
                }
            }
            SaveModuleData_BasicStatistics();
        }

        /// <summary>
        /// Keeps scanning after a match, so the last profile with that number wins; returns 0 when
        /// none matches.
        /// </summary>
        public float GetLevelProgress(int level)
        {
            float Progress = 0f;
            for (int i = 0; i < Levels.Length; i++)
            {
                if (Levels[i].levelNumber == level)
                {
                    Progress = Levels[i].GetLevelProgress();
                }
            }
            return Progress;
        }

        /// <summary>
        /// Each matching profile advances by one stage, and the progress file is written afterwards
        /// regardless.
        /// </summary>
        public void NewProgressInLevel(int level)
        {
            string LogPrefix = "SetNewLevelStatus() : ";
            string ProgressPreview = "";

            for (int i = 0; i < Levels.Length; i++)
            {
                if (Levels[i].levelNumber == level)
                {
                    ProgressPreview = Levels[i].GetLevelProgress().ToString();
                    Levels[i].SetNewLevelStatus();
                    Debug.Log(LogPrefix + ProgressPreview + ", To: New Progress : " + Levels[i].GetLevelProgress().ToString());
                }
            }

            SaveModuleData();
            Debug.Log("SaveModuleData();");
        }

        /// <summary>
        /// Revisar progresos en cada nivel del modulo.
        /// </summary>
        public bool LevelIsComplete(int level)
        {
            for (int i = 0; i < Levels.Length; i++)
            {
                if (Levels[i].levelNumber == level)
                {
                    if (Levels[i].Progress.Complete())
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Modificar el valor de los niveles 'active' dependiendo de sus progresos.
        /// </summary>
        public void CheckProgressOpenLevels()
        {
            // Reloads from disk first, so the unlock pass works on saved progress.
            LoadModuleData();

            // Completion is looked up by level number, but unlocking goes by index: completing
            // level n activates Levels[n]. This needs at least five entries, and completing level
            // 5 unlocks nothing.
            if (LevelIsComplete(1))
                Levels[1].Progress.Active = true;

            if (LevelIsComplete(2))
                Levels[2].Progress.Active = true;

            if (LevelIsComplete(3))
                Levels[3].Progress.Active = true;

            if (LevelIsComplete(4))
                Levels[4].Progress.Active = true;

            // Saves so that the unlocks persist.
            SaveModuleData();
        }

        [Space]
        public LevelEnvironmentSettings levelEnvironment;

        public void SetLevelEnvironment(int NumLevel)
        {
            levelEnvironment.SetNewLevelSettings(NumLevel, this);
        }

        /// <summary>
        /// Only the last element by position decides whether the module is complete.
        /// </summary>
        public bool ModuleLevelsComplete()
        {
            if (Levels[Levels.Length - 1].Progress.Complete())
                return true;
            else
                return false;
        }

        public void CheckSavedFile()
        {
            // Creates the folder named by DataPath.Path. Only the progress file's existence picks
            // between loading and first-run setup; a missing statistics file is tolerated because
            // its loader checks first.
            if (!Directory.Exists(Application.persistentDataPath + DataPath.Path))
            {
                Directory.CreateDirectory(Application.persistentDataPath + DataPath.Path);
            }

            if (File.Exists(Application.persistentDataPath + DataPath.GetFullPath()))
            {
                LoadModuleData();
                LoadModuleData_BasicStatistics();
                CheckProgressOpenLevels();
            }
            else
            {
                // First run: every profile takes its default progress, and both files are created.
                for (int i = 0; i < Levels.Length; i++)
                {
                    Levels[i].SetInitialData();
                }

                SaveModuleData();
                SaveModuleData_BasicStatistics();
            }
        }

        /// <summary>
        /// Guardar los datos de los niveles de este modulo.
        /// </summary>
        private void SaveModuleData()
        {
            // % Data Persistence.
            ProgressSimpleLevelData localProgressSimpleLevelData = new ProgressSimpleLevelData();
            // Sized to Levels and filled in the same order, which is the order the loaders rely
            // on.
            localProgressSimpleLevelData.SetLength(Levels.Length);
            for (int i = 0; i < Levels.Length; i++)
            {
                localProgressSimpleLevelData.Progress[i] = Levels[i].Progress;
            }

            // Overwrites the whole file on each save.
            File.WriteAllText(Application.persistentDataPath + DataPath.GetFullPath(), JsonUtility.ToJson(localProgressSimpleLevelData));
        }

        /// <summary>
        /// Cargar los datos del progreso de los niveles de este modulo.
        /// </summary>
        private void LoadModuleData()
        {
            if (File.Exists(Application.persistentDataPath + DataPath.GetFullPath()))
            {
                // If the text is not valid JSON, JsonUtility throws ArgumentException, and the
                // in-memory profiles are left as they are.
                string json = File.ReadAllText(Application.persistentDataPath + DataPath.GetFullPath());
                ProgressSimpleLevelData localProgressSimpleLevelData;
                try
                {
                    localProgressSimpleLevelData = JsonUtility.FromJson<ProgressSimpleLevelData>(json);
                }
                catch (System.ArgumentException)
                {
                    return;
                }

                if (localProgressSimpleLevelData == null || localProgressSimpleLevelData.Progress == null)
                    return;

                // Replaces each profile's Progress object by position; the saved array needs at
                // least Levels.Length entries, as SaveModuleData writes.
                for (int i = 0; i < Levels.Length; i++)
                {
                    Levels[i].Progress = localProgressSimpleLevelData.Progress[i];
                }
            }
        }

        /// <summary>
        /// Guardar los datos de las estadisticas basicas de cada nivel.
        /// </summary>
        private void SaveModuleData_BasicStatistics()
        {
            // % Data Persistence.
            BasicLevelStatistics1Data localBasicLevelStatistics1Data = new BasicLevelStatistics1Data();
            localBasicLevelStatistics1Data.SetLength(Levels.Length);
            for (int i = 0; i < Levels.Length; i++)
            {
                localBasicLevelStatistics1Data.BasicStatistics[i] = Levels[i].BasicStatistics;
            }

            File.WriteAllText(Application.persistentDataPath + DataPath_BS.GetFullPath(), JsonUtility.ToJson(localBasicLevelStatistics1Data));
        }

        /// <summary>
        /// Cargar los datos de las estadisticas basicos de cada nivel.
        /// </summary>
        private void LoadModuleData_BasicStatistics()
        {
            // Works the same way as LoadModuleData, but for the statistics file.
            if (File.Exists(Application.persistentDataPath + DataPath_BS.GetFullPath()))
            {
                string json = File.ReadAllText(Application.persistentDataPath + DataPath_BS.GetFullPath());
                BasicLevelStatistics1Data localBasicLevelStatistics1Data;
                try
                {
                    localBasicLevelStatistics1Data = JsonUtility.FromJson<BasicLevelStatistics1Data>(json);
                }
                catch (System.ArgumentException)
                {
                    return;
                }

                if (localBasicLevelStatistics1Data == null || localBasicLevelStatistics1Data.BasicStatistics == null)
                    return;

                for (int i = 0; i < Levels.Length; i++)
                {
                    Levels[i].BasicStatistics = localBasicLevelStatistics1Data.BasicStatistics[i];
                }
            }
        }
    }

    /// <summary>
    /// JsonUtility cannot serialize a bare top-level array, so the array is wrapped in this class.
    /// </summary>
    [System.Serializable]
    public class ProgressSimpleLevelData
    {
        public ProgressSimpleLevel[] Progress;

        public void SetLength(int length)
        {
            Progress = new ProgressSimpleLevel[length];
        }
    }

    /// <summary>
    /// A wrapper for the statistics array, for the same reason as ProgressSimpleLevelData.
    /// </summary>
    [System.Serializable]
    public class BasicLevelStatistics1Data
    {
        public BasicLevelStatistics1[] BasicStatistics;

        public void SetLength(int length)
        {
            BasicStatistics = new BasicLevelStatistics1[length];
        }
    }
}
