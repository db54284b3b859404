/*
 * Tracks in-level progress for the level number held in levelSettings. Each ProgressLauncherLevel
 * call adds IncPartialProgress to a partial counter and animates the panel's FloatingAdvance. When
 * the counter reaches 1, it records a new stage in the module, which saves to disk, and then
 * refreshes the panel. Awake loads or creates the module's save file and keeps the starting
 * progress, which CheckProgressTunnel compares against so that OnFinishLevel fires only when the
 * level becomes complete during this session. LoadNextLevel advances the level number and raises
 * NextLevel, or raises FinalSequence on the module's last level.
 */
using GameplayBasics;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace BookLevels
{
    public class LevelProgressSystem : MonoBehaviour
    {
        [Header("Data Scripts")]
        public LevelEnvironmentSettings levelSettings;
        public LevelProgressPanelCtrl progressPanel;
        public BaseGameplayEvents gameplayEvents;

        [Header("Objects")]
        public AudioSource NewStage;
        public AudioSource PartialProgresAudio;

        [Header("UI")]
        public Image PartialProgressBar;
        [Space(10)]
        public float currentProgress;
        [Space(10)]
        public float PartialProgress;
        [Range(0f, 1f)] public float IncPartialProgress;

        [Header("Load Next Level")]
        public bool testing;

        public UnityEvent OnFinishLevel;
        public UnityEvent NextLevel;
        public UnityEvent FinalSequence;

        [HideInInspector] public float OnStartProgress;

        private void Awake()
        {
            // Must run before GetProgress so the module's profiles hold saved data rather than
            // asset defaults.
            levelSettings.CurrentModule.CheckSavedFile();
            OnStartProgress = GetProgress();
        }

        // Start is called before the first frame update
        public void Start()
        {
            currentProgress = GetProgress();
            progressPanel.FloatingAdvance = 0f;

            // Calls needed per stage: level 1 takes one call (1), levels 2–3 take two calls (0.5),
            // and higher levels take four calls (0.25); a level number below 1 keeps the inspector
            // value.
            if (levelSettings.levelNumber == 1)
                IncPartialProgress = 1f;
            else if (levelSettings.levelNumber == 2 || levelSettings.levelNumber == 3)
                IncPartialProgress = 0.5f;
            else if (levelSettings.levelNumber > 3)
                IncPartialProgress = 0.25f;

            // A level that is already complete shows a full bar from the start.
            if (currentProgress >= 1)
            {
                StartCoroutine(_PartialProgressBar(0f, 1));
            }
        }

        public bool CheckProgressTunnel()
        {
            // In testing mode every call finishes the level, whatever the progress.
            if (!testing)
            {
                // For example, starting at 0.8 and now at 1 fires OnFinishLevel; a level that
                // started at 1 never fires it here.
                if (OnStartProgress != 1 && GetProgress() == 1)
                {
                    OnFinishLevel.Invoke();
                    return true;
                }
                else return false;
            }
            else
            {
                // Testing
                OnFinishLevel.Invoke();
                return true;
            }
        }

        public void LoadNextLevel()
        {
            // Compares against the number of the last profile, not the count of profiles, and
            // increments the shared settings' level number in place.
            if (levelSettings.levelNumber != levelSettings.CurrentModule.GetNumberLastLevel())
            {
                levelSettings.levelNumber += 1;
                NextLevel.Invoke();
            }
            else
            {
                LoadFinalSequence();
            }
        }

        public void LoadFinalSequence()
        {
            FinalSequence.Invoke();
        }

        /// <summary>
        /// Función para detectar el progreso parcial iniciado y en ejecución.
        /// </summary>
        public void ProgressLauncherLevel()
        {
            // For example, with an increment of 0.25 and a partial progress of 0.5, the bar
            // animates from 0.5 to 0.75.
            float NextPartialProgress = PartialProgress + IncPartialProgress;

            // On a complete level the bar is held full without animating.
            if (GetProgress() != 1)
            {
                StartCoroutine(_PartialProgressBar(PartialProgress, NextPartialProgress));
            }
            else
            {
                // Estado en 'completo'.
                progressPanel.FloatingAdvance = 1f;
            }

            PartialProgress += IncPartialProgress;

            // When the counter reaches 1, it resets and the stage is committed; for level 2 at 0.5
            // per call, this happens on every second call. The stage is recorded before
            // UpdateProgressData so the panel and the completion check run after it.
            if (PartialProgress >= 1f)
            {
                PartialProgress = 0f;
                SetNewProgress();
                UpdateProgressData();
                currentProgress = GetProgress();
            }
        }

        /// <summary>
        /// Advances by 2 × Difference per second, so any span takes about half a second; the last
        /// frame can overshoot `to` slightly.
        /// </summary>
        IEnumerator _PartialProgressBar(float from, float to)
        {
            PartialProgresAudio.Play();
            float Difference = to - from;
            while (from < to)
            {
                from += Difference * Time.deltaTime * 2f;
                progressPanel.FloatingAdvance = from;
                yield return null;
            }
            // A bar that filled up on a level that is still incomplete is emptied for the next
            // stage. For example, going from 0.75 to 1 commits a stage, currentProgress becomes
            // 0.4, and the bar resets to 0.
            if (progressPanel.FloatingAdvance >= 1f && currentProgress < 1f)
            {
                progressPanel.FloatingAdvance = 0f;
            }
        }

        /// <summary>
        /// Modificar los datos del progreso del nivel.
        /// </summary>
        public void SetNewProgress()
        {
            NewStage.Play();
            levelSettings.CurrentModule.NewProgressInLevel(levelSettings.levelNumber);
        }

        /// <summary>
        /// Actualizar los estados de los datos del progreso del nivel y el 'panel progreso'.
        /// </summary>
        public void UpdateProgressData()
        {
            // Si el panel esta inactivo lo activa.
            if (!progressPanel.gameObject.activeSelf)
            {
                progressPanel.gameObject.SetActive(true);
            }

            progressPanel.LoadProgress();
            levelSettings.CurrentModule.LevelIsComplete(levelSettings.levelNumber);
        }

        /// <summary>
        /// Returns 0 when no profile in the module has the current level number.
        /// </summary>
        public float GetProgress()
        {
            Debug.Log("levelSettings.CurrentModule.GetLevelProgress() : " + levelSettings.CurrentModule.GetLevelProgress(levelSettings.levelNumber).ToString());
            return levelSettings.CurrentModule.GetLevelProgress(levelSettings.levelNumber);
        }
    }
}
