using System.IO;
using UnityEngine;
using GameCards.Economy; 
using GameCards.CardStore; 


namespace GameCards
{
    [CreateAssetMenu(fileName = "New Card Profile (Booster)", menuName = "Card Store/Card Profile/Booster")]
    public class CardProfileBoosterType : ScriptableObject
    {
        [Header("Properties of the Card")]
        [SerializeField] protected string nameCard;
        [SerializeField] protected string typeOfCard;
        public VisualElementsCardsWithBooster VisualElements;
        
        [Header("Precio Base de la Tarjeta")]
        public PriceStructure BasePrice;
        [Tooltip("Se multiplica por el nuevo rango de la mejora de la tarjeta. (2, 3 ,4, etc.)")] public int baseIncrease;


        [Header("Card Description")]
        public ListTranslations CardDescription1;

        [Header("Funciones de Progreso de la Tarjeta")]
        public ProgressCardBooster BoosterState;

        [Header("Card Data File")]
        [SerializeField] protected string dataFile;
        [SerializeField] private CardStoreDataContainer CardStore;

        [Header("Card Capabilities")]
        public CardObjects CardObjects = new CardObjects();


        [Space(10f)] [Header("Card Data")] 
        public BoostersCardData SavedData; 

     
        /// <summary>
        /// Retorna el nombre de la tarjeta
        /// </summary>
        public string NameCard
        {
            get { return nameCard; }
        }

        /// <summary>
        /// Retorna el tipo de la tarjeta
        /// </summary>
        public string TypeCard
        {
            get { return typeOfCard; }
        }

        /// <summary>
        /// Retorna el precio actual para la tarjeta actual
        /// </summary>
        public int Price
        {
            get
            {
                int PriceTotal = 0;
                int increase;

                increase = baseIncrease * SavedData.ActualState;
                PriceTotal = BasePrice.MainPrice + increase;
                Debug.Log("Price :" + PriceTotal + " (increase :" + increase + ")" + "(BasePrice.MainPrice  :" + BasePrice.MainPrice + ")");

                return PriceTotal;
            }
        }

        /// <summary>
        /// Retorna el nombre del archivo de datos
        /// </summary>
        public string DataFile
        {
            get { return dataFile; }
        }


        /// <summary>
        /// Retorna el tiempo de duración de la tarjeta
        /// </summary>
        /// <returns></returns>
        public float ActiveCardDuration()
        {
            int State;

            State = SavedData.ActualState + 1;
            if (SavedData.ActualState > 0)
            {
                return BoosterState.DurationActivityTimeByState * State;
            }
            else
            {
                return BoosterState.DurationActivityTimeByState;
            }
            
            
        }

        /// <summary>
        /// Guarda los datos de la tarjeta actual si esta es la que está establecida al
        /// momento de entrar a la compra.
        /// </summary>
        public void SaveData(string ActiveCard)
        {
            if (NameCard == ActiveCard)
            {
                if (ActiveCard == CardStore.CardActive.ScoreBoost)
                {
                    SaveScoreBoostData();
                }
                else if (ActiveCard == CardStore.CardActive.x2Coins)
                {
                    SaveX2CoinsData();
                }
            }
        }

        /// <summary>
        /// Carga los datos de la tarjeta actual si esta es la que está establecida al
        /// momento de entrar a la compra.
        /// </summary>
        public void LoadData(string ActiveCard)
        {
            if (NameCard == ActiveCard)
            {
                if (ActiveCard == CardStore.CardActive.ScoreBoost)
                {
                    LoadSocreBoostData();
                }
                else if (ActiveCard == CardStore.CardActive.x2Coins)
                {
                    LoadX2CoinsData();
                }
            }
        }

        /// <summary>
        /// Carga y establece los datos iniciales de la tarjeta, necesitan ser sobre escritos por las tarjetas que hereden de este padre.
        /// </summary>
        public void SetInitialData(bool Valida)
        {
            if (Valida == true)
            {
                if (File.Exists(Application.persistentDataPath + CardStore.DataPathCards + DataFile) == false)
                {
                    SavedData.ActualState = BoosterState.InitialStatusLevel;
                }
                else
                {
                    Debug.LogError("Los datos iniciales de (" + NameCard + ") ya han sido creados.\n" +
                                   "Application.persistentDataPath"
                                   + CardStore.DataPathCards + DataFile + "\n" +
                                   "Los Datos NO se Sobreescribiran");
                }
            }
        }


        /// <summary>
		/// Checkea si el archivo de datos existe.
		/// </summary>
		/// <returns><c>true</c>, if card was checked, <c>false</c> otherwise.</returns>
		public bool CheckFileCard()
		{
			bool StateFile = false;

            if (File.Exists(Application.persistentDataPath + CardStore.DataPathCards + DataFile) == true)
			{
				StateFile = true;
			} 
			else 
			{
				StateFile = false;
			}
			return StateFile;
		}


		/// <summary>
		/// Guarda los datos de la tarjeta en cuestion.
		/// </summary>
		void SaveScoreBoostData() 
        {
			ScoreBoostDataSave data = new ScoreBoostDataSave();
			data.CardData = SavedData;

            File.WriteAllText(Application.persistentDataPath + CardStore.DataPathCards + DataFile, JsonUtility.ToJson(data));
        }

		/// <summary>
		/// Carga los estados de la tarjeta
		/// </summary>
		void LoadSocreBoostData() 
        {
        	if(File.Exists(Application.persistentDataPath + CardStore.DataPathCards + DataFile) == true)
        	{    
				try
				{
					ScoreBoostDataSave data = JsonUtility.FromJson<ScoreBoostDataSave>(File.ReadAllText(Application.persistentDataPath + CardStore.DataPathCards + DataFile));
					if (data != null)
					{
						SavedData = data.CardData;
					}
				}
				catch (System.ArgumentException)
				{
					// Archivo con formato no legible: se conservan los datos actuales.
				}
		    }
    	} 
 
		/// <summary>
		/// Guarda los datos de la tarjeta en cuestion.
		/// </summary>
		void SaveX2CoinsData()
		{
			x2CoinsDataSave data = new x2CoinsDataSave();
			data.CardData = SavedData; 
  
			File.WriteAllText(Application.persistentDataPath + CardStore.DataPathCards + DataFile, JsonUtility.ToJson(data));
		}

		/// <summary>
		/// Carga los estados de la tarjeta
		/// </summary>
		void LoadX2CoinsData()
		{
			if(File.Exists(Application.persistentDataPath + CardStore.DataPathCards + DataFile) == true)
			{    
				try
				{
					x2CoinsDataSave data = JsonUtility.FromJson<x2CoinsDataSave>(File.ReadAllText(Application.persistentDataPath + CardStore.DataPathCards + DataFile));
					if (data != null)
					{
						SavedData = data.CardData;
					}
				}
				catch (System.ArgumentException)
				{
					// Archivo con formato no legible: se conservan los datos actuales.
				}
			}
		}
    }

    // Al poseer la clase serializable se inicializa las funciones de forma centrada en esta
    // dejando de ser publica , al tiempo tener rol publico por la clase
	[System.Serializable]
	class ScoreBoostDataSave
	{
        public BoostersCardData CardData;
    }

	[System.Serializable]
	class x2CoinsDataSave
	{
        public BoostersCardData CardData; 
    }
}
