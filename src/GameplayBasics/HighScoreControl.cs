/*
 * Compares a run's score with the stored best for the current level and shows the result.
 * CalculateHighScore reads both values into fields and saves the new score when it is higher, and
 * ShowScores then fills the texts from those fields, so it must run after CalculateHighScore. A
 * new best also brings up a ribbon after TimeEvent seconds, and Remove plays the closing
 * animations.
 */
using Flex;
using GameSettings;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace GameplayBasics
{
    public class HighScoreControl : MonoBehaviour
    {
        [Header("High Score Data")]
        public Text CurrentScore;
        public Text HighScore;
        public ListTranslations HighScoreText;   

        [Space]
        [Range(0, 1)]
        public float TimeEvent;
        public GameObject HighScoreRibbon;
        public SimpleFlexAnimation HighScoreRibbonAnim;

        [Space]
        public SimpleFlexAnimation ThisMenu;

        public LevelEnvironmentSettings LevelSettings;
        public GameStatisticsCtrl gameStatisticsCtrl;
        public GameSettingsCtrl gamesettings;

        public UnityEvent OnRemove;

        int newScore;
        int current;
        public void CalculateHighScore()
        {
            newScore = gameStatisticsCtrl.Score;
            // current keeps the best score from before any save, so SetNewScore can still tell a
            // new record from an old one.
            current = LevelSettings.CurrentModule.GetScoreLevel(LevelSettings.levelNumber);

            // Only a strictly higher score is stored; a tie keeps the old record and shows no
            // ribbon.
            if(newScore > current)
            {
                LevelSettings.CurrentModule.SetScoreLevel(LevelSettings.levelNumber, newScore);
                Debug.Log("New High Score : " + newScore);
            }
            else
            {
                Debug.Log("High Score : " + current + " - Score : " + newScore);
            }
        }

        public void ShowScores()
        {
            SetNewScore(newScore);
        }
        void SetNewScore(int newScore)
        {
            if (newScore <= current)
            {
                HighScoreRibbon.SetActive(false);
                CurrentScore.text = newScore.ToString();
                HighScore.text = SetTextHighScore(HighScoreText, current);
            }
            else if(newScore > current)
            {
                CurrentScore.text = newScore.ToString();
                HighScore.text = SetTextHighScore(HighScoreText, newScore);
                // The ribbon delay counts scaled time, so it does not advance while timeScale is
                // 0.
                StartCoroutine("_ActiveRibbon");
            }
        }
        IEnumerator _ActiveRibbon()
        {
            yield return new WaitForSeconds(TimeEvent);
            HighScoreRibbon.SetActive(true);
        }

        /// <summary>
        /// Llamado por el Evento "OnClickSecondContinue"
        /// </summary>
        public void Remove()
        {
            // The ribbon gets its closing animation only if it was shown.
            if (HighScoreRibbon.activeSelf)
            {
                HighScoreRibbonAnim.PlayClosingAnimation();
            }
            ThisMenu.PlayClosingAnimation();
        }

        public string SetTextHighScore(ListTranslations text, int score)
        {
            // The label and the number are joined without a separator, so any space must be part
            // of the translated text.
            return text.GetText(gamesettings.languageSettings.Current) + score.ToString();
        }
    }
}
