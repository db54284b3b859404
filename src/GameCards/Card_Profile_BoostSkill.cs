using System.IO;
using UnityEngine;
using GameCards.Economy;
using GameCards.CardStore;

namespace GameCards
{
    /// <summary>
    /// Tarjeta de tipo mejora
    /// </summary>
    [CreateAssetMenu(fileName = "New Card Profile (BoostSkill)", menuName = "Card Store/Card Profile/BoostSkill")]
    public class CardProfileBoostSkillType : ScriptableObject
    {
        [Header("Properties of the Card")]
        [SerializeField] protected string nameCard;
        [SerializeField] protected string typeOfCard;
        public VisualElementsCardsWithBoostSkill VisualElements;
        
        [Space(10)]
        [SerializeField]
        protected bool enabledByDefault;

        [Header("Precio Base de la Tarjeta")]
        public PriceStructure BasePrice;

        [Tooltip("Se multiplica por el nuevo rango de la mejora de la tarjeta. (2, 3 ,4, etc.)")] 
        public int baseIncrease;

        [Header("Card Description")]
        public ListTranslations CardDescription1;

        [Header("Funciones de Progreso de la Tarjeta")]
        public ProgressCardBoostSkill BoostSkillState;

        [Header("Card Data File")]
        [SerializeField]
        protected string dataFile;
        [SerializeField] private CardStoreDataContainer CardStore;
        
        [Space(10)]
        [Header("Card Data")]
        public BoostSkillsCardData SavedData;

        [Header("Card Capabilities")]
        public CardObjects CardObjects = new CardObjects();
        
        public string NameCard { get { return this.nameCard; } }

        public string TypeCard { get { return this.typeOfCard; } }

        public bool EnabledByDefault { get { return this.enabledByDefault; } }

        public int Price { 
            get { 
                int total = 0;
                int increase = this.baseIncrease * this.SavedData.ActualState;
                
                //Suma del Precio con el Aumento de la misma.
                total = this.BasePrice.MainPrice + increase;
                Debug.Log("Price :" + total.ToString()+" (increase :" + increase + ")(BasePrice.MainPrice  :" + this.BasePrice.MainPrice + ")");
                return total;
            } 
        }

        public string DataFile { get { return this.dataFile; } }
        
        /// <summary>
        /// Devuelve el tiempo que la tarjeta esta activa dependiendo de su estado.
        /// </summary>
        /// <returns></returns>
        public float ActiveCardDuration()
        {
            int state = this.SavedData.ActualState + 1;
            
            if (this.SavedData.ActualState > 0)
            {
                return this.BoostSkillState.DurationActivityTimeByState * state;
            }
            else
            {
                return this.BoostSkillState.DurationActivityTimeByState;
            }
        }
        
        /// <summary>
        /// Guarda los datos de la tarjeta al final de la partida cuando esta es participativa en el juego.
        /// </summary>
        public void SaveData(string ActiveCard)
        {
            if (this.NameCard == ActiveCard)
            {
                if (ActiveCard == CardStore.CardActive.SpeedUp)
                {
                    SaveSpeedUpData();
                }
            }
        }
        
        /// <summary>
        /// Carga los datos de la tarjeta al principio de la partida cuando esta es participativa en el juego.
        /// </summary>
        public void LoadData(string ActiveCard)
        {
            if (this.NameCard == ActiveCard) 
            {
                if (ActiveCard == CardStore.CardActive.SpeedUp)
                {
                    LoadSpeedUpData();
                }
            }
        }
        
        /// <summary>
        /// Habilita los Datos de la Tarjeta.
        /// </summary>
        public void UnlockCard()
        {
            LoadData(this.NameCard);

            if (this.SavedData.Active == false)
            {
                this.SavedData.Active = true;
                SaveSpeedUpData();
            }
        }
        
        /// <summary>
        /// Devuelve si la tarjeta esta Bloqueada.
        /// </summary>
        /// <returns></returns>
        public bool IsCardBlocked()
        {
            LoadData(this.NameCard);
            
            if (this.SavedData.Active == true)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        
        /// <summary>
        /// Establece los datos iniciales para la creacion del archivo en donde se guardaran los datos a futuro de la tarjeta.
        /// </summary>
        public void SetInitialData(bool Valida) 
        {
            if (Valida)
            {
                if (!File.Exists(Application.persistentDataPath + CardStore.DataPathCards + DataFile)) 
                {
                    SavedData.Active = EnabledByDefault;
                    SavedData.ActualState = BoostSkillState.InitialStatusLevel;
                }
                else 
                {
                    Debug.LogError("Los datos iniciales de (" + NameCard + ") ya han sido creados."
                               + "\nApplication.persistentDataPath"+CardStore.DataPathCards+DataFile
                               + "\nLos Datos NO se Sobreescribiran");
                }
            }
        }
        
        /// <summary>
        /// Verifica si existe o no el archivo de guardado.
        /// </summary>
        /// <returns></returns>
        public bool CheckFileCard() 
        {
            bool estatus = false;

            if (File.Exists(Application.persistentDataPath + CardStore.DataPathCards + DataFile))
            {
                estatus = true;
            }
            else
            {
                estatus = false;
            }
            
            return estatus;
            
        }

        #region Save-Load (Special Cards)

        /// <summary>
        /// Guarda los datos de la tarjeta de tipo SpeedUp
        /// </summary>
        private void SaveSpeedUpData() 
        {
            SpeedUpDataSave data = new SpeedUpDataSave();
            data.CardData = this.SavedData;
            
            File.WriteAllText(Application.persistentDataPath + CardStore.DataPathCards + DataFile, JsonUtility.ToJson(data));
        }

        /// <summary>
        /// Carga los datos de la tarjeta de tipo SpeedUp
        /// </summary>
        private void LoadSpeedUpData() 
        {
            if (File.Exists(Application.persistentDataPath + CardStore.DataPathCards + DataFile)) 
            {
                SpeedUpDataSave data = null;

                try
                {
                    data = JsonUtility.FromJson<SpeedUpDataSave>(File.ReadAllText(Application.persistentDataPath + CardStore.DataPathCards + DataFile));
                }
                catch (System.ArgumentException)
                {
                    Debug.LogWarning("Los datos de (" + NameCard + ") no se pudieron leer.");
                }
            
                if (data != null)
                {
                    this.SavedData = data.CardData;
                }
            }
        }

        #endregion
        
    }

    /// <summary>
    /// Estructura para guardar datos de la tarjeta de tipo SpeedUp
    /// </summary>
    [System.Serializable]
    class SpeedUpDataSave
    {
        public BoostSkillsCardData CardData;
    }
}
