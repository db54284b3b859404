/*
 * Shows the live score and coin count for a level. On enable, both texts are refreshed from the
 * stored values and the progress display is scheduled to appear after TimesLvlDiana.Tiempos[0]
 * seconds. IncreasingSscore starts a loop that adds one point every UpdateScoreTime seconds while
 * UpdateScore stays true, and NewCoin adds coins one at a time. GameOverActive stops the loop and
 * plays the quit animation; AspectsRemoveObj deactivates the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AspectsOfLevelScript : MonoBehaviour
{
    [Header("UI")]
    public Text ScoreText;
    public Text CoinsText;
    [Header("Level Progress - Diana")]
    public GameObject LvlDianaObj;
    public LevelProgressDianaScript LvlDianaScript;     //Asignado en runtime
    public ListOfTimesUIGP TimesLvlDiana;

    [Header("Values")]
    public int ActualScore;
    public int ActualCoins;
    bool x2CoinsActive;
    bool ScoreBoostActive;
    [Space(10)]
    public bool UpdateScore;       //Se actualiza en runtime
    public float UpdateScoreTime;

    [Header("Animation")]
    public Animator AspectsLvlAnim;
    public string AnimQuit;

    private void Awake()
    {
        // Hidden here so it appears only when the delayed coroutine started from OnEnable turns it
        // on.
        LvlDianaObj.SetActive(false);
    }
    private void OnEnable()
    {
        ScoreText.text =ActualScore.ToString();
        CoinsText.text = ActualCoins.ToString();
        ActiveLvlDiana();
    }

    public void IncreasingSscore()
    {
        UpdateScore = true;
        // Each call starts a separate loop, and every running loop adds its own point per
        // interval.
        StartCoroutine("IncreasingSscoreCorr");
    }

    IEnumerator IncreasingSscoreCorr()
    {

        while (UpdateScore)
        {
            // Scaled time: with UpdateScoreTime 0.1 the score rises about ten per second, and it
            // halts while Time.timeScale is zero.
            yield return new WaitForSeconds(UpdateScoreTime);
            ActualScore+=1;
            ScoreText.text =ActualScore.ToString();
        }   
    }

    public void ActiveLvlDiana()
    {
        StartCoroutine("ActiveLvlDianaCorr");
    }

    IEnumerator ActiveLvlDianaCorr()
    {
        yield return new WaitForSeconds(TimesLvlDiana.Tiempos[0]);
        LvlDianaObj.SetActive(true);
    }
    public void NewCoin()
    {
        ActualCoins += 1;
        CoinsText.text = ActualCoins.ToString();
    }

    public void HidingAspectsOfLvl()
    {
        AspectsLvlAnim.SetBool(AnimQuit, true);
    }

    public void AspectsRemoveObj()
    {
        gameObject.SetActive(false);
    }

    public void GameOverActive()
    {
        // Clearing the flag ends the loop at its next check, before the quit animation is
        // triggered.
        UpdateScore = false;
        HidingAspectsOfLvl();
    }
}
