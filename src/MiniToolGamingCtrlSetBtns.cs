/*
 * Prepares the play controls panel. Depending on IsGameOver, it shows either the replay or the
 * play button, hides the other and unlocks every control. AnimQuitControlsPanel locks all four
 * controls without hiding any.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiniToolGamingCtrlSetBtns : MonoBehaviour
{

    [Header("Controles de Game Play")]
    public Button PlayBtn;
    public Button RePlayBtn;
    public Button ExitBtn;
    public Toggle MusicBtn;
    public bool IsGameOver;    //Se actualiza en runtime

    //Desde onEnble del obj 
    public void AnimSetControlsPanel()
    {
        
        // IsGameOver must be set before this runs; true swaps Play for RePlay.
        if (IsGameOver)
        {
            RePlayBtn.gameObject.SetActive(true);
            PlayBtn.gameObject.SetActive(false);
            interactiveBtns();
        }
        else
        {
            PlayBtn.gameObject.SetActive(true);
            RePlayBtn.gameObject.SetActive(false);
            interactiveBtns();

        }
    }

    void interactiveBtns()
    {
        // The hidden button is unlocked too, but cannot be clicked while its object is inactive.
        PlayBtn.interactable = true;
        RePlayBtn.interactable = true;
        ExitBtn.interactable = true;
        MusicBtn.interactable = true;
    }

    //Por evento en el Anim
    public void AnimQuitControlsPanel()
    {
        PlayBtn.interactable = false;
        RePlayBtn.interactable = false;
        ExitBtn.interactable = false;
        MusicBtn.interactable = false;
    }


}
