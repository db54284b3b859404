/*
 * Asset tracking progress across a fixed group of five levels and persisting it as JSON under
 * Application.persistentDataPath. SetInitialModuleData creates the folder and a first save file.
 * Load_AllData reads that file back into each level's Progress and Interaction. The Save methods
 * update one level, picked by LevelID, and rewrite the whole module file. Stage counts feed
 * ObtainGeneralProgress, which sets a fractional progress value. A level's first completion moves
 * CurrentLevelProgressID and can mark the module finished. LevelID is compared against slots 1 to
 * 5 in order, so the first match wins.
 */
using UnityEngine;
using Chapters;

using System;
using System.IO;

namespace GameModes.Levels {
    [CreateAssetMenu(menuName = "Levels Data/Module Levels/Type A")]
    public class ModuleLevelsTypeA : ScriptableObject {
		[Header("Propiedades del Modulo de Niveles")]
		public NarrativeChapterProfile Chapter;
		[Space(10)]
		public bool ModuleFinished;
		/// <summary>
		/// Set only by SetCurrentLevelProgressModule on a level's first completion, and saved and
		/// loaded with the module. Get_CurrentLevelProgressID does not read it.
		/// </summary>
		public int CurrentLevelProgressID;

		[Header("Objetos del Grupo de Niveles")]
		public LevelDataProfileTypeA LevelObject1;
		public LevelDataProfileTypeA LevelObject2;
		public LevelDataProfileTypeA LevelObject3;
		public LevelDataProfileTypeA LevelObject4;
		public LevelDataProfileTypeA LevelObject5;

		[Header("Propiedades del UI")]
		public ModuleLevelTypeA_UIData DataUI;
        
        [Header("Data Path")]
		[SerializeField] private string DataPath;
		[SerializeField] private string DataFile;

		[Space(10)]
		[SerializeField] private string validationKey;
		public string ValidationKey { get { return validationKey; } }

        /// <summary>
        /// Checks slots from 5 down to 1 and returns the LevelID of the highest-numbered unlocked
        /// slot. For example, with slots 1–3 unlocked it returns LevelObject3.LevelID. With none
        /// unlocked it returns 0.
        /// </summary>
        public int Get_CurrentLevelProgressID () {
            int CurrentLevel = 0;

            if (LevelObject5.Progress.Unlocked) {
                CurrentLevel = LevelObject5.LevelID;
            } else if (LevelObject4.Progress.Unlocked) {
                CurrentLevel = LevelObject4.LevelID;
            } else if (LevelObject3.Progress.Unlocked) {
                CurrentLevel = LevelObject3.LevelID;
            } else if (LevelObject2.Progress.Unlocked) {
                CurrentLevel = LevelObject2.LevelID;
            } else if (LevelObject1.Progress.Unlocked) {
                CurrentLevel = LevelObject1.LevelID;
            }

            return CurrentLevel;
        }

        //================================= FUNCION PARA VALIDACION DE DATA ================================================
        public void SetInitialModuleData (bool Valida) {
            // Both checks run on every call, but the save-file branch acts only when no save file
            // exists yet, so repeat calls change nothing once the file is written.
            if (!Directory.Exists(Application.persistentDataPath + DataPath)) {
                Directory.CreateDirectory(Application.persistentDataPath + DataPath);
            }

            if (!File.Exists(Application.persistentDataPath + DataPath + DataFile)) {
                // Only the first slot gets its runtime unlocked state seeded from its design-time
                // Unlocked value. The other slots are saved with whatever Progress they currently
                // hold.
                LevelObject1.Progress.Unlocked = LevelObject1.Unlocked;

                SaveModuleData();
                PlayerPrefs.SetInt(ValidationKey, 1);
            }
        }
        //---------------------------------------------------------------------------------------------------------------
        
        //============================ CAMBIO DE PROGRESO EN ESTE MODULO DE NIVELES =======================================
        public void SetCurrentLevelProgressModule (int LevelID) {
			// Does not save by itself. Every caller in this file saves right after calling it.
			// Nothing here ever sets ModuleFinished back to false.
			CurrentLevelProgressID = LevelID;

            if (LevelID == LevelObject5.LevelID) {
                ModuleFinished = true;
            }
		}
        //---------------------------------------------------------------------------------------------------------------

		//====================================== GUARDAR CAMBIOS > PROGRESO DE NIVELES =================================
		//============================================== NUEVOS OBJETIVOS ==================================================
        public void SaveDataLevelCurrentProgressState (int LevelID, int NewCurrentState) {
            
			// All five branches follow the same rules, differing only in which slot they touch.
			// Before a level is Finished, stages are tracked in CurrentProgressStages. After that,
			// replays are tracked in CurrentProgressStagesOverlapped and full replays are counted
			// in TimesFinished. A NewCurrentState above StagesProgress, or a LevelID matching no
			// slot, changes and saves nothing.
			if (LevelID == LevelObject1.LevelID) {
                if (!LevelObject1.Progress.Finished) {
                    // Partial first-run progress. For example, with StagesProgress 5 and state 3,
                    // it stores 3, sets GeneralProgress to 0.6 and saves, while Finished stays
                    // false.
                    if (NewCurrentState < LevelObject1.StagesProgress) {
                        LevelObject1.Progress.CurrentProgressStages = NewCurrentState;

                        ObtainGeneralProgress (LevelObject1.LevelID, LevelObject1.StagesProgress,
                            LevelObject1.Progress.CurrentProgressStages);

                        SaveModuleData();
                    } else if (NewCurrentState == LevelObject1.StagesProgress) {
                        LevelObject1.Progress.CurrentProgressStages = NewCurrentState;
                        LevelObject1.Progress.Finished = true;

                        ObtainGeneralProgress (LevelObject1.LevelID, LevelObject1.StagesProgress,
                            LevelObject1.Progress.CurrentProgressStages);

                        // TimesFinished is still 0 on the first completion, so that is when the
                        // module's current level moves to this one. TimesFinished is not
                        // incremented here, only when a later replay completes.
                        if (LevelObject1.Progress.TimesFinished == 0) {
                            SetCurrentLevelProgressModule (LevelID);
                        }

                        SaveModuleData();
                    }
                } else {
                    // Replays write only the overlapped counter. This keeps the first-run stage
                    // count and GeneralProgress fixed after completion.
                    if (LevelObject1.Progress.CurrentProgressStagesOverlapped < LevelObject1.StagesProgress) {
                        if (NewCurrentState < LevelObject1.StagesProgress) {
                            LevelObject1.Progress.CurrentProgressStagesOverlapped = NewCurrentState;

                            SaveModuleData();
                        } else if (NewCurrentState == LevelObject1.StagesProgress) {
                            // A completed replay resets the overlapped counter to 0, so the next
                            // replay starts from zero, and adds one to TimesFinished. For example,
                            // a first completion followed by two full replays leaves TimesFinished
                            // at 2.
                            LevelObject1.Progress.CurrentProgressStagesOverlapped = 0;
                            LevelObject1.Progress.TimesFinished ++;

                            SaveModuleData();
                        }
                    }
                }
			}
            
            else if (LevelID == LevelObject2.LevelID) {
                // Same rules as the first slot, applied to LevelObject2.
                if (!LevelObject2.Progress.Finished) {
                    if (NewCurrentState < LevelObject2.StagesProgress) {
                        LevelObject2.Progress.CurrentProgressStages = NewCurrentState;

                        ObtainGeneralProgress (LevelObject2.LevelID, LevelObject2.StagesProgress,
                            LevelObject2.Progress.CurrentProgressStages);

                        SaveModuleData();
                    } else if (NewCurrentState == LevelObject2.StagesProgress) {
                        LevelObject2.Progress.CurrentProgressStages = NewCurrentState;
                        LevelObject2.Progress.Finished = true;

                        ObtainGeneralProgress (LevelObject2.LevelID, LevelObject2.StagesProgress,
                            LevelObject2.Progress.CurrentProgressStages);
                        
                        if (LevelObject2.Progress.TimesFinished == 0) {
                            SetCurrentLevelProgressModule (LevelID);
                        }

                        SaveModuleData();
                    }
                } else {
                    if (LevelObject2.Progress.CurrentProgressStagesOverlapped < LevelObject2.StagesProgress) {
                        if (NewCurrentState < LevelObject2.StagesProgress) {
                            LevelObject2.Progress.CurrentProgressStagesOverlapped = NewCurrentState;

                            SaveModuleData();
                        } else if (NewCurrentState == LevelObject2.StagesProgress) {
                            LevelObject2.Progress.CurrentProgressStagesOverlapped = 0;
                            LevelObject2.Progress.TimesFinished ++;

                            SaveModuleData();
                        }
                    }
                }

			} else if (LevelID == LevelObject3.LevelID) {
				// Same rules as the first slot, applied to LevelObject3.
				if (!LevelObject3.Progress.Finished) {
                    if (NewCurrentState < LevelObject3.StagesProgress) {
                        LevelObject3.Progress.CurrentProgressStages = NewCurrentState;

                        ObtainGeneralProgress (LevelObject3.LevelID, LevelObject3.StagesProgress,
                            LevelObject3.Progress.CurrentProgressStages);

                        SaveModuleData();
                    } else if (NewCurrentState == LevelObject3.StagesProgress) {
                        LevelObject3.Progress.CurrentProgressStages = NewCurrentState;
                        LevelObject3.Progress.Finished = true;

                        ObtainGeneralProgress (LevelObject3.LevelID, LevelObject3.StagesProgress,
                            LevelObject3.Progress.CurrentProgressStages);
                        
                        if (LevelObject3.Progress.TimesFinished == 0) {
                            SetCurrentLevelProgressModule (LevelID);
                        }

                        SaveModuleData();
                    }
                } else {
                    if (LevelObject3.Progress.CurrentProgressStagesOverlapped < LevelObject3.StagesProgress) {
                        if (NewCurrentState < LevelObject3.StagesProgress) {
                            LevelObject3.Progress.CurrentProgressStagesOverlapped = NewCurrentState;

                            SaveModuleData();
                        } else if (NewCurrentState == LevelObject3.StagesProgress) {
                            LevelObject3.Progress.CurrentProgressStagesOverlapped = 0;
                            LevelObject3.Progress.TimesFinished ++;

                            SaveModuleData();
                        }
                    }
                }

			} else if (LevelID == LevelObject4.LevelID) {
                // Same rules as the first slot, applied to LevelObject4.
                if (!LevelObject4.Progress.Finished) {
                    if (NewCurrentState < LevelObject4.StagesProgress) {
                        LevelObject4.Progress.CurrentProgressStages = NewCurrentState;

                        ObtainGeneralProgress (LevelObject4.LevelID, LevelObject4.StagesProgress,
                            LevelObject4.Progress.CurrentProgressStages);

                        SaveModuleData();
                    } else if (NewCurrentState == LevelObject4.StagesProgress) {
                        LevelObject4.Progress.CurrentProgressStages = NewCurrentState;
                        LevelObject4.Progress.Finished = true;

                        ObtainGeneralProgress (LevelObject4.LevelID, LevelObject4.StagesProgress,
                            LevelObject4.Progress.CurrentProgressStages);
                        
                        if (LevelObject4.Progress.TimesFinished == 0) {
                            SetCurrentLevelProgressModule (LevelID);
                        }

                        SaveModuleData();
                    }
                } else {
                    if (LevelObject4.Progress.CurrentProgressStagesOverlapped < LevelObject4.StagesProgress) {
                        if (NewCurrentState < LevelObject4.StagesProgress) {
                            LevelObject4.Progress.CurrentProgressStagesOverlapped = NewCurrentState;

                            SaveModuleData();
                        } else if (NewCurrentState == LevelObject4.StagesProgress) {
                            LevelObject4.Progress.CurrentProgressStagesOverlapped = 0;
                            LevelObject4.Progress.TimesFinished ++;

                            SaveModuleData();
                        }
                    }
                }

			} else if (LevelID == LevelObject5.LevelID) {
                if (!LevelObject5.Progress.Finished) {
                    if (NewCurrentState < LevelObject5.StagesProgress) {
                        LevelObject5.Progress.CurrentProgressStages = NewCurrentState;

                        ObtainGeneralProgress (LevelObject5.LevelID, LevelObject5.StagesProgress,
                            LevelObject5.Progress.CurrentProgressStages);

                        SaveModuleData();
                    } else if (NewCurrentState == LevelObject5.StagesProgress) {
                        LevelObject5.Progress.CurrentProgressStages = NewCurrentState;
                        LevelObject5.Progress.Finished = true;

                        ObtainGeneralProgress (LevelObject5.LevelID, LevelObject5.StagesProgress,
                            LevelObject5.Progress.CurrentProgressStages);
                        
                        // The last slot's first completion passes its own ID to
                        // SetCurrentLevelProgressModule, which is where ModuleFinished becomes
                        // true.
                        if (LevelObject5.Progress.TimesFinished == 0) {
                            SetCurrentLevelProgressModule (LevelID);
                        }

                        SaveModuleData();
                    }
                } else {
                    if (LevelObject5.Progress.CurrentProgressStagesOverlapped < LevelObject5.StagesProgress) {
                        if (NewCurrentState < LevelObject5.StagesProgress) {
                            LevelObject5.Progress.CurrentProgressStagesOverlapped = NewCurrentState;

                            SaveModuleData();
                        } else if (NewCurrentState == LevelObject5.StagesProgress) {
                            LevelObject5.Progress.CurrentProgressStagesOverlapped = 0;
                            LevelObject5.Progress.TimesFinished ++;

                            SaveModuleData();
                        }
                    }
                }
			}
		}
		//---------------------------------------------------------------------------------------------------------------
        public void ObtainGeneralProgress (int LevelID, int StagesProgress, int CurrentStates) {
            float ObtainRealProgress = 0;

            if (StagesProgress == 5) {
                if (CurrentStates == 5) {
                    ObtainRealProgress = 1f;
                } else if (CurrentStates == 4) {
                    ObtainRealProgress = 0.8f;
                } else if (CurrentStates == 3) {
                    ObtainRealProgress = 0.6f;
                } else if (CurrentStates == 2) {
                    ObtainRealProgress = 0.4f;
                } else if (CurrentStates == 1) {
                    ObtainRealProgress = 0.2f;
                }
            } else if (StagesProgress == 1) {
                ObtainRealProgress = 1f;
            }

            if (LevelID == LevelObject1.LevelID) {
                LevelObject1.Progress.GeneralProgress = ObtainRealProgress;
            } else if (LevelID == LevelObject2.LevelID) {
                LevelObject2.Progress.GeneralProgress = ObtainRealProgress;
            } else if (LevelID == LevelObject3.LevelID) {
                LevelObject3.Progress.GeneralProgress = ObtainRealProgress;
            } else if (LevelID == LevelObject4.LevelID) {
                LevelObject4.Progress.GeneralProgress = ObtainRealProgress;
            } else if (LevelID == LevelObject5.LevelID) {
                LevelObject5.Progress.GeneralProgress = ObtainRealProgress;
            }
        }

        //================================= GUARDAR DESBLOQUEO DE LOS NIVELES======================================
		public void SaveDataLevelUnlocked (int LevelID, bool BlockingState) {
			// Sets the Unlocked flag of slots 2 to 5 and saves. Level 1 is not matched here,
			// because its unlocked state is seeded in SetInitialModuleData. BlockingState is
			// stored as given, so false locks a level again. An unmatched ID saves nothing.
			if (LevelID == LevelObject2.LevelID) {
				LevelObject2.Progress.Unlocked = BlockingState;

                SaveModuleData();
			} else if (LevelID == LevelObject3.LevelID) {
				LevelObject3.Progress.Unlocked = BlockingState;

                SaveModuleData();
			} else if (LevelID == LevelObject4.LevelID) {
				LevelObject4.Progress.Unlocked = BlockingState;

                SaveModuleData();
			} else if (LevelID == LevelObject5.LevelID) {
				LevelObject5.Progress.Unlocked = BlockingState;

                SaveModuleData();
			}
		}
		//---------------------------------------------------------------------------------------------------------------
        
        public void Load_AllData () {
            // Kept as the public entry point. All work happens in LoadModuleData.
            LoadModuleData();
		}

        /// <summary>
        /// Builds a snapshot of the module flags and each slot's Progress and Interaction,
        /// serializes it with JsonUtility, and overwrites the file, so every save rewrites all five
        /// levels. File.WriteAllText does not create folders, so SetInitialModuleData must have run
        /// first.
        /// </summary>
        private void SaveModuleData () {
            ModuleLevelDataTypeA moduleLevelData = new ModuleLevelDataTypeA();
            moduleLevelData.CurrentLevelProgressID = CurrentLevelProgressID;
            moduleLevelData.ModuleFinished = ModuleFinished;

            moduleLevelData.LvlObjProgress1 = LevelObject1.Progress;
            moduleLevelData.LvlObjInteraction1 = LevelObject1.Interaction;

            moduleLevelData.LvlObjProgress2 = LevelObject2.Progress;
            moduleLevelData.LvlObjInteraction2 = LevelObject2.Interaction;

            moduleLevelData.LvlObjProgress3 = LevelObject3.Progress;
            moduleLevelData.LvlObjInteraction3 = LevelObject3.Interaction;

            moduleLevelData.LvlObjProgress4 = LevelObject4.Progress;
            moduleLevelData.LvlObjInteraction4 = LevelObject4.Interaction;

            moduleLevelData.LvlObjProgress5 = LevelObject5.Progress;
            moduleLevelData.LvlObjInteraction5 = LevelObject5.Interaction;

            File.WriteAllText(Application.persistentDataPath + DataPath + DataFile, JsonUtility.ToJson(moduleLevelData));
        }

        /// <summary>
        /// With no save file, the in-memory values are left as they are. Otherwise each slot's
        /// Progress and Interaction are replaced from the file. Level definitions such as LevelID
        /// and StagesProgress are not in the file, so they always come from the assets.
        /// </summary>
        private void LoadModuleData () {
            if (File.Exists(Application.persistentDataPath + DataPath + DataFile)) {
                ModuleLevelDataTypeA moduleLevelData = JsonUtility.FromJson<ModuleLevelDataTypeA>(
                    File.ReadAllText(Application.persistentDataPath + DataPath + DataFile));

                CurrentLevelProgressID = moduleLevelData.CurrentLevelProgressID;
                ModuleFinished = moduleLevelData.ModuleFinished;

                LevelObject1.Progress = moduleLevelData.LvlObjProgress1;
                LevelObject1.Interaction = moduleLevelData.LvlObjInteraction1;

                LevelObject2.Progress = moduleLevelData.LvlObjProgress2;
                LevelObject2.Interaction = moduleLevelData.LvlObjInteraction2;

                LevelObject3.Progress = moduleLevelData.LvlObjProgress3;
                LevelObject3.Interaction = moduleLevelData.LvlObjInteraction3;

                LevelObject4.Progress = moduleLevelData.LvlObjProgress4;
                LevelObject4.Interaction = moduleLevelData.LvlObjInteraction4;

                LevelObject5.Progress = moduleLevelData.LvlObjProgress5;
                LevelObject5.Interaction = moduleLevelData.LvlObjInteraction5;
            }
        }
	}

    /// <summary>
    /// JSON shape of the save file. JsonUtility matches fields by name, so renaming a field here
    /// leaves that value unfilled when older save files are loaded.
    /// </summary>
    [Serializable]
    class ModuleLevelDataTypeA {
        public int CurrentLevelProgressID;
        public bool ModuleFinished;

        public LevelProgressDataTypeA LvlObjProgress1;
        public LevelInteractionData LvlObjInteraction1;

        public LevelProgressDataTypeA LvlObjProgress2;
        public LevelInteractionData LvlObjInteraction2;

        public LevelProgressDataTypeA LvlObjProgress3;
        public LevelInteractionData LvlObjInteraction3;

        public LevelProgressDataTypeA LvlObjProgress4;
        public LevelInteractionData LvlObjInteraction4;

        public LevelProgressDataTypeA LvlObjProgress5;
        public LevelInteractionData LvlObjInteraction5;
    }
}
