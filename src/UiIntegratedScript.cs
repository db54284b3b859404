/*
 * Coordinates the in-game interface pieces. Awake resets life to full on this script, the player
 * aspects and the status bar, then hides every panel. Enabling shows the status and level panels
 * again. Score, coin and game-over calls are forwarded to the child scripts. Each damage method
 * subtracts an amount from LifePlayer and passes the result to the status bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiIntegratedScript : MonoBehaviour
{
    [Header("Player Status")]
    public GameObject PlayerStatusObj;
    public PlayerStatusScript PlayerStatusS;    //Asignado en runtime

    [Space(10)]
    public float LifePlayer;    //asignado en runtime
    public AspectsPlayerInGamePlay AspectsPlayer;   //Asignado run Remitente
    public AmountsRemovePlayersLife SetRemovePlayerLife;    //Asignado en runtime

    [Header("Aspects Of Level")]
    public GameObject AspectsOfLevel;
    public AspectsOfLevelScript AspectsOfLevelS;    //Asignado en runtime

    [Header("Card Control Bar")]
    public GameObject CardControlBar;

    [Header("Booster Bar")]
    public GameObject BoosterBar;


    public void Awake()
    {
        // Life uses a 0–1 scale that the status bar applies directly as an image fill, so 1 is a
        // full bar.
        AspectsPlayer.LifePlayer = 1;
        LifePlayer = 1;
        PlayerStatusS.LifePlayer =LifePlayer;
        PlayerStatusObj.SetActive(false);
        AspectsOfLevel.SetActive(false);
        CardControlBar.SetActive(false);
        BoosterBar.SetActive(false);
    }


    private void OnEnable()
    {
        // Awake runs before the first OnEnable, so on first activation the panels are hidden and
        // then shown again at once.
        PlayerStatusObj.SetActive(true);
        AspectsOfLevel.SetActive(true);
    }

    public void UpdateScore()
    {
        AspectsOfLevelS.IncreasingSscore();
    }


    public void AddNewCoin()
    {
        AspectsOfLevelS.NewCoin();
    }

    public void GameOverSecuencias()
    {
        PlayerStatusS.HidingPlayerStatus(); 
        AspectsOfLevelS.GameOverActive();  
    }

    public void RemoveLifeByImpact()
    {
        // No lower bound: with life 0.1 and Impact 0.25, LifePlayer becomes -0.15, while the
        // clamped bar simply shows empty.
        LifePlayer -= SetRemovePlayerLife.Impact;
        PlayerStatusS.RemovePlayerLife(LifePlayer);

    }

    public void RemoveLifeByClosedArea()
    {
        LifePlayer -=  SetRemovePlayerLife.ClosedArea;
        PlayerStatusS.RemovePlayerLife(LifePlayer);
    }

    public void RemoveLifeByGameOver()
    {
        // Game over sets life to exactly zero instead of subtracting, whatever its current value.
        LifePlayer = 0;
        PlayerStatusS.RemovePlayerLife(LifePlayer);
        
    }

}
