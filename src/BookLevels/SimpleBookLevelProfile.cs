/*
 * Each profile asset describes one level: its number, the scene it opens, a speed cap, and two
 * serializable records, Progress and BasicStatistics, that ModuleLevelsBook writes to and reads
 * from disk. Progress.State is additive: any value assigned in (0, 1] is added to the current
 * state, 0 resets it, and anything else only logs an error. A level is complete at a state of at
 * least 1, reached in one stage for State1 or in five stages of 0.2 for States5.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BookLevels
{
    [CreateAssetMenu(menuName = "Modules/Book of Levels/Profile")]
    public class SimpleBookLevelProfile : ScriptableObject
    {
        /*
            Object Scriptable module
            - Numero Nivel
            - Estado
        */
        [Header("Level Data")]
        public int levelNumber;

        public enum LevelStatusSize
        {
            State1,
            States5
        }

        public LevelStatusSize ProgressStatus;
        public ProgressSimpleLevel Progress;
        public BasicLevelStatistics1 BasicStatistics;

        [Header("Default Level Data")]
        public ProgressSimpleLevel DefaultProgress;
        public BasicLevelStatistics1 DefaultBasicLevelStatistics;

        /// <summary>
        /// The range only limits the inspector slider.
        /// </summary>
        [Space(10)]
        [Range(15, 50)] public int MaxSpeedLevel;

        [Header("Scene")]
        public SceneOpeningFormat SceneOpen;


        /// <summary>
        /// Establezca los datos del nivel predeterminados.
        /// </summary>
        public void SetInitialData()
        {
            Progress.Active = DefaultProgress.Active;
            // The setter adds, so the state is zeroed first; otherwise the default would be added
            // to the old state. A default outside (0, 1] then leaves the state at 0.
            Progress.State = 0f;
            Progress.State = DefaultProgress.State;
        }

        public bool GetLevelActive()
        {
            return Progress.Active;
        }

        public float GetLevelProgress()
        {
            return Progress.State;
        }

        /// <summary>
        /// Modificar el valor de 'state' en el progreso del nivel.
        /// </summary>
        public void SetNewLevelStatus()
        {
            // Adds one stage only while the level is incomplete; for example, States5 at 0.4
            // becomes 0.6.
            if (Progress.State < 1f)
            {
                Progress.State = GetSizeProgressStatus();
            }
        }

        /// <summary>
        /// Recibir el valor float del 'Status' asignado en el progreso del nivel.
        /// </summary>
        float GetSizeProgressStatus()
        {
            float ResultValue = 0f;

            switch (ProgressStatus)
            {
                case LevelStatusSize.State1:
                    ResultValue = 1f;
                    break;

                case LevelStatusSize.States5:
                    ResultValue = 0.2f;
                    break;
            }

            return ResultValue;
        }

    }

    [System.Serializable]
    public class ProgressSimpleLevel
    {
        [Header("Progress Simple Level")]
        [Tooltip("The Level is Active")]
        public bool Active;

        [Tooltip("Estado de Progreso del Nivel")]
        [SerializeField] private float state;
        /// <summary>
        /// For example, with state at 0.4, assigning 0.2 gives 0.6, assigning 0 gives 0, and
        /// assigning 1.5 logs an error and leaves it at 0.4.
        /// </summary>
        public float State { get { return state; } set { if (value > 0 && value <= 1f) { state += value; Debug.Log("El estado de progreso del nivel es" + state.ToString()); } else if (value == 0f) state = value; else Debug.LogError("El estado de nivel introducido desborda la capacidad soportada."); } }

        public bool Complete()
        {
            if (state >= 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

    }

    [System.Serializable]
    public class BasicLevelStatistics1
    {
        [Header("Basic Level Statistics")]
        [SerializeField] int score;

        /// <summary>
        /// The setter stores any value, with no range check.
        /// </summary>
        public int Score { get { return score; } set { score = value; } }
    }
}
