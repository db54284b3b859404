using System.Collections;
using System.Collections.Generic;
using BookLevels;
using GameplayBasics;
using GameCards.CardStore;
using UnityEngine;
using GameCards.Economy;

namespace GameCards
{
    public class AwardCalculator : MonoBehaviour
    {
        [Header("Data")]
        public GameStatisticsCtrl GameStatistics;
        public LevelEnvironmentSettings LevelSettings;
        public LevelProgressSystem levelProgress;
        public CardStoreDataContainer CardsData;
        public AwardsDistributor AwardsDist;
        public PlayersEconomy economy;
        
        public HighScoreControl HighScoreCtrl;

        [Header("Cards Objects")]
        public ReceiverCardsAwards[] CardsObj = new ReceiverCardsAwards[0];

        public int ScoreAwards;

        /// <summary>
        /// Lista de tarjetas Activas
        /// </summary>
        List<ReceiverCardsAwards> ActiveCards = new List<ReceiverCardsAwards>();

        private int AwardsCount;

        #region Calculator

        /// <summary>
        /// Genera el proceso de calculo de premios en cuento a Tarjeta se refiere.
        /// </summary>
        public void CalculateAwards()
        {
            CardsData.LoadAllCardsData();

            SetCoins();

            HighScoreCtrl.CalculateHighScore();
	
            if (CheckScoreAwards())
            {
                if(LevelSettings.levelNumber == 2)
                {
                    SetSpeedUp();
                }			
                if(LevelSettings.levelNumber == 4)
                {					
                    SetCheating(true);
                }		
                SetCheating(false);
                SetKeep();
                SetBlastAttack();
            }
        }

        #endregion

        #region Set and Save Awards
        /// <summary>
        /// Establece el valor de tipo Tarjeta de Mejora
        /// </summary>
        public void SetCheating(bool unlock)
        {
            if (!CardsData.Cheating.SavedData.Active && unlock != false)
            {
                bool CheckLevelProgress = levelProgress.OnStartProgress < levelProgress.GetProgress();
                bool CurrentLevelIsComplete = LevelSettings.CurrentModule.LevelIsComplete(LevelSettings.levelNumber);

                //Se llama la tarjeta correspondiente, para agregarle el valor.
                if (CheckLevelProgress && CurrentLevelIsComplete)
                {
                    ReceiverCardsAwards card = GetCard("Cheating New");

                    AwardsDist.Unlock_Cheating();


                    ActiveCards.Add(card);
                    AwardsCount++;
                }
            }
            else if (!unlock && CardsData.Cheating.SavedData.Active && RandomCard())
            {
                //Se llama la tarjeta correspondiente, para agregarle el valor.
                ReceiverCardsAwards card = GetCard("Cheating");

                ActiveCards.Add(card);

                int amount = CalculatePrizeValue();
                card.SetCant(amount);
                AwardsDist.SaveAward_Cheating(amount);
                AwardsCount++;
            }
        }

        /// <summary>
        /// Establece el valor de tipo Tarjeta de Velocidad
        /// </summary>
        public void SetSpeedUp()
        {
            if (!CardsData.SpeedUp.SavedData.Active)
            {
                bool CheckLevelProgress = levelProgress.OnStartProgress < levelProgress.GetProgress();
                bool CurrentLevelIsComplete = LevelSettings.CurrentModule.LevelIsComplete(LevelSettings.levelNumber);

                //Se llama la tarjeta correspondiente, para agregarle el valor.
                if (CheckLevelProgress && CurrentLevelIsComplete)
                {
                    ReceiverCardsAwards card = GetCard("SpeedUp New");

                    AwardsDist.Unlock_SpeedUp();


                    ActiveCards.Add(card);
                    AwardsCount++;
                }
            }
        }

        /// <summary>
        /// Establece el valor de tipo Tarjeta de Ataque
        /// </summary>
        public void SetBlastAttack()
        {
            if (RandomCard() || AwardsCount < 2)
            {
                //Se llama la tarjeta correspondiente, para agregarle el valor.
                ReceiverCardsAwards card = GetCard("BlastAttack");

                ActiveCards.Add(card);

                int amount = CalculatePrizeValue();
                card.SetCant(amount);
                AwardsDist.SaveAward_BlastAttack(amount);
                AwardsCount++;
            }
        }

        /// <summary>
        /// Establece el valor de tipo Tarjeta de Embole
        /// </summary>
        public void SetKeep()
        {

            if (RandomCard() || AwardsCount < 3)
            {
                //Se llama la tarjeta correspondiente, para agregarle el valor.
                ReceiverCardsAwards card = GetCard("KeepPlaying");

                ActiveCards.Add(card);

                int amount = CalculatePrizeValue();
                card.SetCant(amount);
                AwardsDist.SaveAward_KeepPlaying(amount);
                AwardsCount++;
            }
        }

        /// <summary>
        /// Establece el valor de tipo Creditos
        /// </summary>
        public void SetCoins()
        {
            int coins = GameStatistics.Coins;			

            //Se llama la tarjeta correspondiente, para agregarle el valor.
            ReceiverCardsAwards card = GetCard("Coins");

            ActiveCards.Add(card);

            SaveCoins(coins);
            card.SetCant(coins);

            Debug.Log("SetCoins() : " + coins);
        }

        /// <summary>
        /// Guarda Creditos en el Economy
        /// </summary>
        public void SaveCoins(int Cant)
        {
            economy.AddNewCredits(Cant);
        }

        #endregion

        #region Validity Functions

        /// <summary>
        /// Comprueba si el jugador paso los puntos minimos para las recompensas.
        /// </summary>
        /// <returns></returns>
        public bool CheckScoreAwards()
        {
            if (GameStatistics.Score > ScoreAwards)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Activa las tarjetas participativas en el juego
        /// </summary>
        public void Active()
        {
            StartCoroutine("_Active");
        }

        /// <summary>
        /// Activa las Tarjetas en secuencia
        /// </summary>
        /// <returns></returns>
        private IEnumerator _Active()
        {
            for (int i = 0; i < ActiveCards.Count; i++)
            {
                ActiveCards[i].gameObject.SetActive(true);
                ActiveCards[i].MainButton.interactable = true;
                yield return null;
            }
        }

        /// <summary>
        /// Remueve las Tarjetas de ser participativas en el juego
        /// </summary>
        public void Remove()
        {
            StartCoroutine("_Remove");
        }

        /// <summary>
        /// Remueve las Tarjetas de ser participativas en Secuencia
        /// </summary>
        /// <returns></returns>
        IEnumerator _Remove()
        {
            for (int i = 0; i < ActiveCards.Count; i++)
            {
                ActiveCards[i].MainButton.interactable = false;
                yield return null;
            }
        }

        #region Other Functions

        /// <summary>
        /// Obtiene el objeto por su nombre
        /// </summary>
        /// <returns></returns>
        ReceiverCardsAwards GetCard(string CardName)
        {
            for (int i = 0; i < CardsObj.Length; i++)
            {
                if (CardsObj[i].CardName == CardName)
                {
                    return CardsObj[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Devuelve un valor si es viable o no
        /// </summary>
        /// <returns></returns>
        bool RandomCard()
        {
            if (Random.Range(0, 10) < 5)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Estable el Valor de las Tarjetas
        /// </summary>
        /// <returns></returns>
        int CalculatePrizeValue()
        {
            const int ScoreRequired = 1200;

            if (GameStatistics.Score > ScoreRequired * 30)
            {
                return Random.Range(10, 16);
            }
            else if (GameStatistics.Score > ScoreRequired * 20)
            {
                return Random.Range(8, 13);
            }
            else if (GameStatistics.Score > ScoreRequired * 15)
            {
                return Random.Range(5, 10);
            }
            else if (GameStatistics.Score > ScoreRequired * 7)
            {
                return Random.Range(4, 8);
            }
            else if (GameStatistics.Score > ScoreRequired * 4)
            {
                return Random.Range(2, 5);
            }
            else if (GameStatistics.Score > ScoreRequired) 
            {
                return Random.Range(1, 3);
            }

            return 0;
        }

        #endregion
    }
}
