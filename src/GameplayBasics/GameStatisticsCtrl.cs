/*
 * Counts score and coins for a run and pushes each new value to GameStatisticsUI. Score grows in a
 * coroutine loop while updateScore is true, by one or two points per tick depending on the score
 * booster. Coins grow on each AddCoin call and are doubled while the x2 booster runs. Each booster
 * takes its duration from ControlBoosterActions through its Set_DurationCycle method, which must
 * run before the cycle starts.
 */
using GameCards;
using GameSettings;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace GameplayBasics
{
    public class GameStatisticsCtrl : MonoBehaviour
    {
        [Header("General Gameplay Scores")]
        public GameStatisticsUI GSUI;

        [SerializeField]
        int score;
        [Range(0, 0.1f)]
        public float ScoreUpdateLatency;
        public bool updateScore;

        public int Score
        {
            get { return score; }
        }
        public bool UseScoreBoost;
        float BSCycle;

        [Space]
        [Header("General Gameplay Coins")]
        [SerializeField]
        int coins;

        public int Coins
        {
            get { return coins; }
        }

        public bool UseX2Coins;
        float x2Cycle;

        [Header("Level Data")]
        public LevelEnvironmentSettings levelSettings;

        public int HighLevelScore
        {
            get { return levelSettings.CurrentModule.GetScoreLevel(levelSettings.levelNumber); }
        }

        public void IncreaseScore()
        {
            // Each call starts another loop; StopScoreIncrease ends all of them at their next
            // check.
            updateScore = true;
            StartCoroutine("_IncreaseScore");
        }
        public void StopScoreIncrease()
        {

            updateScore = false;
        }
        IEnumerator _IncreaseScore()
        {

            while (updateScore)
            {
                if (!UseScoreBoost)
                {
                    score++;
                }
                else
                {
                    score = score + 2;
                }
                GSUI.SetScore(score);
                // At a latency of 0.05 there are about 20 ticks per second, giving 20 points, or
                // 40 with the boost; a latency of 0 still waits one frame.
                yield return new WaitForSeconds(ScoreUpdateLatency);
            }

        }

        public void Set_DurationCycle_BS(ControlBoosterActions CBA)
        {
            BSCycle = CBA.DurationTime;
        }

        public void BoostScoreCycle()
        {
            // Restarting by name resets the timer: with a duration of 5 taken at 0 s and again at
            // 3 s, the boost lasts until 8 s.
            StopCoroutine("_BoostScoreCycle");
            StartCoroutine("_BoostScoreCycle", BSCycle);
        }
        IEnumerator _BoostScoreCycle(float Cycle)
        {
            Debug.Log("UseScoreBoost = true;");
            UseScoreBoost = true;

            yield return new WaitForSeconds(Cycle);
            Debug.Log("UseScoreBoost = false;");
            UseScoreBoost = false;
        }


        public void AddCoin()
        {
            if (!UseX2Coins)
            {
                coins++;
            }
            else
            {
                coins = coins + 2;
            }
            GSUI.SetCoins(coins);
        }

        public void Set_DurationCycle_x2(ControlBoosterActions CBA)
        {
            x2Cycle = CBA.DurationTime;
        }

        public void x2CoinsCycle()
        {
            StartCoroutine("_x2CoinsCycle", x2Cycle);
        }
        IEnumerator _x2CoinsCycle(float Cycle)
        {
            // While an x2 cycle is running this call does nothing, so a second pickup at 3 s of a
            // 5 s cycle does not extend it past 5 s.
            if (!UseX2Coins)
            {
                UseX2Coins = true;

                yield return new WaitForSeconds(Cycle);
                UseX2Coins = false;

            }

        }
    }
}
