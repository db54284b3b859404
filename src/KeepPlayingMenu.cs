/*
 * Controls the continue-with-card panel. On enable it writes NumberCards into the text, so the
 * count must be set before the panel is activated. Closing locks the use button and raises the
 * animator's quit flag. ClosingMenuItem, also reached through TimeFinishedSequence, deactivates
 * the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class KeepPlayingMenu : MonoBehaviour
{
    [Header("Recursos")]
    public GameCards.CardProfileTicketType KeepPlayingCard;    //Este asignado en runtime
    [Header("Objects & UI")]
    public Button UseCardBtn;
    public Text NumberCardsText;
    public int NumberCards;         //Se actualiza en runtime
    public GameObject KeepPlayingPanel;
    [Header("Animation")]
    public Animator KeepPlayingPanelAnim;
    public string QuitAnim;

    private void OnEnable()
    {
        NumberCardsText.text = NumberCards.ToString();
    }

    public void UsingCard()
    {
        // Using a card only closes the menu; KeepPlayingCard and NumberCards are left unchanged.
        ClosingMenu();

    }

    public void ActiveKeepButton()
    {
        UseCardBtn.interactable = true;
    }

    public void HideKeepButton()
    {
        UseCardBtn.interactable = false;
    }

    public void ClosingMenu()
    {
        HideKeepButton();
        KeepPlayingPanelAnim.SetBool(QuitAnim,true);
    }

    public void ClosingMenuItem()
    {
        KeepPlayingPanel.SetActive(false);
    }

    public void TimeFinishedSequence()
    {
        ClosingMenuItem();
    }
}
