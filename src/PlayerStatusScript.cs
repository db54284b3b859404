/*
 * Shows the player's health bar and pause button. Enabling fills the bar from LifePlayer and
 * unlocks pause; hiding locks pause and raises the quit flag. RemovePlayerLife records a hit: the
 * low-life bar keeps the value from before the hit while the main bar jumps to the new life.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerStatusScript : MonoBehaviour
{
    [Header("UI & Obj")]
    public Button PausePlayerBtn;
    public Image LifeBarProgress;
    public GameObject LowLifeBarObj;
    public LowLifeScreenIndScript LowLifeBarS;  //Asignado en runtime

    [Header("Values")]
    public float LifePlayer;
    [Header("Animation")]
    public Animator PlayerStatusAnim;
    public string AnimQuit;

    private void Awake()
    {
        LowLifeBarObj.SetActive(false);
    }

    private void OnEnable()
    {
        LifeBarProgress.fillAmount = LifePlayer;
        PausePlayerBtn.interactable = true;
    }
    public void HidingPlayerStatus()
    {
        PausePlayerBtn.interactable = false;
        PlayerStatusAnim.SetBool(AnimQuit, true);
    }


    public void PlayerStatusRemoveObj()
    {
        gameObject.SetActive(false);
    }

    public void RemovePlayerLife(float Life)
    {
        // Reads LifePlayer before it is overwritten. For example, going from 1 to 0.8, this bar
        // shows 1 while the main bar shows 0.8.
        LowLifeBarS.SetLifeBarProgress(LifePlayer);
        LowLifeBarObj.SetActive(true);
        LifePlayer=Life;
        LifeBarProgress.fillAmount = LifePlayer;
    }
}
