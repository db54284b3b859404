/*
 * Switches one character's status panel between three looks, Available, Selected and Locked, each
 * with its own object, action button and set of fault boxes, and swaps the profile and status
 * sprites.
 */
using CharacterActivities;
using CharacterActivities.AgentSelectionUI;
using UnityEngine;
using UnityEngine.UI;

public class StatusDisplayedCharacterUI : MonoBehaviour
{
	[Header("Agent UI")]
    public GameObject AgentStatusObj;
    public Image AgentStatus;
    public Image StatusInd;

    [Space]
    public GameObject Available_Obj;
    public Button Available_Btn;
    public GameObject Selected_Obj;
    public GameObject Locked_Obj;
    public Button Locked_Btn;

    [Space]
    public GameObject FaultBoxes_Selected;
    public GameObject FaultBoxes_Available;
    public GameObject FaultBoxes_Locked;

    /// <summary>
    /// Available_Obj and Locked_Obj are hidden first; each branch then sets all three objects and
    /// both buttons, so one object is visible and only its button, if it has one, is interactable.
    /// A state other than these three leaves Selected_Obj as it was.
    /// </summary>
    public void SetActionButtons(StateFaultBoxes State)
    {
        Available_Obj.SetActive(false);
        Locked_Obj.SetActive(false);
        if(State == StateFaultBoxes.Available)
        {
            Available_Obj.SetActive(true);
            Available_Btn.interactable = true;

            Selected_Obj.SetActive(false);

            Locked_Obj.SetActive(false);
            Locked_Btn.interactable = false;
        }
        else if(State == StateFaultBoxes.Selected)
        {
            Available_Obj.SetActive(false);
            Available_Btn.interactable = false;

            Selected_Obj.SetActive(true);

            Locked_Obj.SetActive(false);
            Locked_Btn.interactable = false;
        }
        else if(State == StateFaultBoxes.Locked)
        {
            Available_Obj.SetActive(false);
            Available_Btn.interactable = false;

            Selected_Obj.SetActive(false);

            Locked_Obj.SetActive(true);
            Locked_Btn.interactable = true;
        }
    }

    /// <summary>
    /// Status may be null, as the locked case passes it, which leaves the indicator with no sprite.
    /// The holder is switched off around the swap, so it goes through disable and enable again each
    /// time.
    /// </summary>
    public void SetProfileImage(Sprite Profile, Sprite Status)
    {
        AgentStatusObj.SetActive(false);
        AgentStatus.sprite = Profile;
        StatusInd.sprite = Status;
        AgentStatusObj.SetActive(true);
    }

    public void SetFaultBoxes(StateFaultBoxes State)
    {

        // All three boxes are cleared first, so in each branch only the call that activates the
        // matching set actually runs; a state that matches no branch leaves all three hidden.
        FaultBoxes_Selected.SetActive(false);
        FaultBoxes_Available.SetActive(false);
        FaultBoxes_Locked.SetActive(false);
        if (State == StateFaultBoxes.Selected)
        {
            if(FaultBoxes_Selected.activeSelf == false)
                FaultBoxes_Selected.SetActive(true);
            if (FaultBoxes_Available.activeSelf == true)
                FaultBoxes_Available.SetActive(false);
            if (FaultBoxes_Locked.activeSelf == true)
                FaultBoxes_Locked.SetActive(false);
        }
        else if (State == StateFaultBoxes.Available)
        {
            if (FaultBoxes_Selected.activeSelf == true)
                FaultBoxes_Selected.SetActive(false);
            if (FaultBoxes_Available.activeSelf == false)
                FaultBoxes_Available.SetActive(true);
            if (FaultBoxes_Locked.activeSelf == true)
                FaultBoxes_Locked.SetActive(false);
        }
        if (State == StateFaultBoxes.Locked)
        {
            if (FaultBoxes_Selected.activeSelf == true)
                FaultBoxes_Selected.SetActive(false);
            if (FaultBoxes_Available.activeSelf == true)
                FaultBoxes_Available.SetActive(false);
            if (FaultBoxes_Locked.activeSelf == false)
                FaultBoxes_Locked.SetActive(true);
        }
    }
}
