using UnityEngine;

namespace GameModes.Levels
{
    /// <summary>
    /// New assets of this type get the default file name shown here and are created from the Levels
    /// Data menu path.
    /// </summary>
    [CreateAssetMenu(fileName = "0 (Level Profile Type A)", menuName = "Levels Data/Level Profile/Type A")]
    public class LevelDataProfileTypeA : ScriptableObject
    {
        #region 1. Variables y Referencias.
        #region 1.A. Table #Iniciales.

        /// <summary>
        /// levelID, unlocked and stagesProgress are serialized private fields. They can be set in
        /// the inspector, but code can only read them through the properties below.
        /// </summary>
        [Header("Propiedades del Nivel")]

        // Numero del nivel.
        [SerializeField]
        private int levelID;

        [Header("Datos Inicales")]

        // Si el nivel esta bloqueado o Desbloqueado.
        [SerializeField]
        private bool unlocked;

        [SerializeField]
        private int stagesProgress;

        #endregion
        #region 1.B. Table #Scene.

        [Header("Scene")]

        // Escena Programa que acompana el nivel.
        public string SceneThatHouses;

        #endregion 
        #region 1.C. Table #Profiles.

        [Header("Datos de Guardado")]

        // Datos sobre el progreso del nivel.
        public LevelProgressDataTypeA Progress;

        public LevelInteractionData Interaction;

        #endregion
        #endregion

        #region 2. Metodos Publicos.

        /// <summary>
        /// Read-only access to the level number. No setter exists, so its value comes from the
        /// asset as saved.
        /// </summary>
        public int  LevelID
        {
            get
            {
                return levelID;
            }
        }

        /// <summary>
        /// Reports the value saved on the asset, which is a separate flag from the Unlocked value
        /// read through Progress.
        /// </summary>
        public bool Unlocked
        {
            get
            {
                return unlocked;
            }
        }

        public int StagesProgress
        {
            get
            {
                return stagesProgress;
            }
        }

        #endregion
    }
}
