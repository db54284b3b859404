/*
 * Writes score and coin counts as integer text into two UI Text fields. Nothing is stored, so each
 * call simply replaces the shown value.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameplayBasics
{
    public class GameStatisticsUI : MonoBehaviour
    {
        [Header("Score")]
        public Text ScoreCounter;

        [Header("Coins")]
        public Text CoinsCounter;

        public void SetScore(int Score)
        {
            ScoreCounter.text = Score.ToString();
        }

        public void SetCoins(int Coins)
        {
            CoinsCounter.text = Coins.ToString();
        }
    }
}
