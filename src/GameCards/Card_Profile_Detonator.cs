using System.IO;
using UnityEngine;
using GameCards.Economy;
using GameCards.CardStore;

namespace GameCards
{
    /// <summary>
    /// Tarjeta de tipo Sorpresa
    /// </summary>
    [CreateAssetMenu(fileName = "New Card Profile (Detonator)", menuName = "Card Store/Card Profile/Detonator")]
    public class CardProfileDetonatorType : ScriptableObject
    {
        [Header("Properties of the Card")]
        [SerializeField] protected string nameCard;
        [SerializeField] protected string typeOfCard;
        public VisualElementsCardsWithButton VisualElements;
        
        [Space(10)]
        [SerializeField]
        protected bool enabledByDefault;
        [SerializeField] protected int usesPerCard;

        [SerializeField] protected int initialAmount;

        [Header("Precio Base de la Tarjeta")]
        public PriceStructure BasePrice;

        [Header("Card Description")]
        public ListTranslations CardDescription1;

        [Header("Card Data File")]
        [SerializeField]
        protected string dataFile;
        [SerializeField] private CardStoreDataContainer CardStore;
        
        [Space(10)]
        [Header("Card Data")]
        public DetonatorCardData SavedData;

        [Header("Card Capabilities")]
        public CardObjects CardObjects = new CardObjects();
        
        public string NameCard { get { return this.nameCard; } }

        public string TypeOfCard { get { return this.typeOfCard; } }

        public bool EnabledByDefault { get { return this.enabledByDefault; } }

        public int UsesPerCard { get { return this.usesPerCard; } }

        public int InitialAmount { get { return this.initialAmount; } }
        
        public int Price { get { return this.BasePrice.MainPrice; } }
        
        public string DataFile { get { return this.dataFile; } }
        
        /// <summary>
        /// Guarda los datos de la tarjeta al final de la partida cuando esta es participativa en el juego.
        /// </summary>
        public void SaveData(string ActiveCard)
        {
            if (this.NameCard == ActiveCard)
            {
                if (ActiveCard == CardStore.CardActive.Cheating)
                {
                    SaveCheatingData();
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
                if (ActiveCard == CardStore.CardActive.Cheating)
                {
                    LoadCheatingData();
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
                SaveCheatingData();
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
                    SavedData.Cant = InitialAmount;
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
        /// Guarda los datos de la tarjeta de tipo Cheating
        /// </summary>
        private void SaveCheatingData() 
        {
            CheatingDataSave data = new CheatingDataSave();
            data.CardData = this.SavedData;
            
            File.WriteAllText(Application.persistentDataPath + CardStore.DataPathCards + DataFile, JsonUtility.ToJson(data));
        }

        /// <summary>
        /// Carga los datos de la tarjeta de tipo Cheating
        /// </summary>
        private void LoadCheatingData() 
        {
            if (File.Exists(Application.persistentDataPath + CardStore.DataPathCards + DataFile)) 
            {
                CheatingDataSave data = null;

                try
                {
                    data = JsonUtility.FromJson<CheatingDataSave>(File.ReadAllText(Application.persistentDataPath + CardStore.DataPathCards + DataFile));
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
    /// Estructura para guardar datos de la tarjeta de tipo cheating
    /// </summary>
    [System.Serializable]
    class CheatingDataSave
    {
        public DetonatorCardData CardData;
    }

}
