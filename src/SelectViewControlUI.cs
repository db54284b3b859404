/*
 * Updates the agent selection screen for the character AgentSelectCtrl is showing: its name
 * sprite, profile image, status indicator, fault boxes, action buttons and, for locked characters,
 * the unlock price. Two coroutines stagger the menu in and out using the first two entries of
 * FlexTimes.List, switching the buttons' interactable state and the status display in turn;
 * activation ends by calling RestoreHideCharacters. SetCharactersDataUI is reached through
 * UpdateDisplayedAgentData, which also refreshes the name, or through
 * UpdateAgentDataDisplayedByPurchase, which leaves the name alone. All display changes go through
 * StatusPlayer, NamePlayer and UnlockBtn.
 */
using CharacterActivities;
using CharacterActivities.AgentSelectionUI;
using CharacterActivities.CharacterData;
using TelneTec;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SelectViewControlUI : MonoBehaviour
{
    [Header("Data")]
    public AgentSelectionControl AgentSelectCtrl;
    public PlayerDataContainerCharacters CharactersData;

    [Header("Scripts Objects")]
    public StatusDisplayedCharacterUI StatusPlayer;
    public CharacterNameContainer NamePlayer;
    public UnlockNewCharacterBtn UnlockBtn;

    [Header("UI Elements")]
    public Sprite StatusNotSelected;
    public Sprite StatusSelected;

    [Space]
    public Button AgentListBtn;
    public Button AgentViewBtn;

    [Space]
    public Button NextAgent_Btn;
    public Button LastAgent_Btn;

    [Space]
    public ListTimesForFlexMenus FlexTimes;

    /// <summary>
    /// Puts the menu straight into its hidden state with no delays: list and view buttons off,
    /// status display hidden, name hidden. The next and last buttons are left as they are.
    /// </summary>
    public void SetMenuDefaultState()
    {
        AgentListBtn.interactable = false;
        AgentViewBtn.interactable = false;
        StatusPlayer.gameObject.SetActive(false);
        SetCharactersName(false, null);
    }

    /// <summary>
    /// Starts the staggered hide in RemovalMenuSequence_Corr and returns at once.
    /// </summary>
    public void RemovalMenuSequence()
    {
        
        StartCoroutine("RemovalMenuSequence_Corr");
    }

    /// <summary>
    /// Hides in the reverse order of MenuActivationSequence_Corr: navigation first, then the list
    /// and view buttons after List[1], then the status and name after List[0]. FlexTimes.List needs
    /// at least two entries; with List = {0.2, 0.3} the status disappears 0.5 s after the call.
    /// </summary>
    IEnumerator RemovalMenuSequence_Corr()
    {
        NextAgent_Btn.interactable = false;
        LastAgent_Btn.interactable = false;
        yield return new WaitForSeconds(FlexTimes.List[1]);
        AgentListBtn.interactable = false;
        AgentViewBtn.interactable = false;
        yield return new WaitForSeconds(FlexTimes.List[0]);
        StatusPlayer.gameObject.SetActive(false);
        SetCharactersName(false, null);
    }

    public void MenuActivationSequence()
    {
        StartCoroutine("MenuActivationSequence_Corr");
    }

    /// <summary>
    /// Shows the menu step by step: status after List[0], list and view buttons after another
    /// List[0], navigation after List[1]. With List = {0.2, 0.3} navigation becomes usable 0.7 s
    /// after the call, and only then are hidden characters restored.
    /// </summary>
    IEnumerator MenuActivationSequence_Corr()
    {
        yield return new WaitForSeconds(FlexTimes.List[0]);
        StatusPlayer.gameObject.SetActive(true);
        yield return new WaitForSeconds(FlexTimes.List[0]);
        AgentListBtn.interactable = true;
        AgentViewBtn.interactable = true;
        yield return new WaitForSeconds(FlexTimes.List[1]);
        NextAgent_Btn.interactable = true;
        LastAgent_Btn.interactable = true;
        AgentSelectCtrl.RestoreHideCharacters();

    }

    /// <summary>
    /// Used when the displayed agent changes, so the name sprite is refreshed along with the
    /// status.
    /// </summary>
    public void UpdateDisplayedAgentData()
    {
        SetCharactersDataUI(true);
    }

    /// <summary>
    /// Used after a purchase: the status, fault boxes and buttons are rebuilt, but the name sprite
    /// is not set again.
    /// </summary>
    public void UpdateAgentDataDisplayedByPurchase()
    {
        SetCharactersDataUI(false);
    }
    /// <summary>
    /// Every branch follows the same pattern for its character. An available character gets the
    /// indicator enabled and either the Selected sprite and state, when it equals
    /// CharactersData.SelectedPlayerCharacter, or the NotSelected sprite and Available state. An
    /// unavailable one gets the indicator disabled, a null status sprite, the Locked state and a
    /// refreshed unlock price. A VisualizedCharacter outside the five checked values changes
    /// nothing.
    /// </summary>
    public void SetCharactersDataUI(bool UpdateNameCharacter)
    {
        if (AgentSelectCtrl.VisualizedCharacter == ListCharactersUse.Bite)
        {
            // The name is set before the availability check, so it is refreshed for locked
            // characters too.
            if (UpdateNameCharacter)
                SetCharactersName(true, CharactersData.Characters.Bite.VisualElements.CharacterName);
            if (CharactersData.Characters.Bite.Available == true)
            {
                StatusPlayer.StatusInd.enabled = true;
                // Compares the player's selected character with this entry to choose between the
                // Selected and Available looks.
                if(CharactersData.SelectedPlayerCharacter == CharactersData.Characters.Bite)
                {
                    StatusPlayer.SetProfileImage(CharactersData.Characters.Bite.VisualElements.CharacterProfile, StatusSelected);
                    StatusPlayer.SetFaultBoxes(StateFaultBoxes.Selected);
                    StatusPlayer.SetActionButtons(StateFaultBoxes.Selected);
                }
                else
                {
                    StatusPlayer.SetProfileImage(CharactersData.Characters.Bite.VisualElements.CharacterProfile, StatusNotSelected);
                    StatusPlayer.SetFaultBoxes(StateFaultBoxes.Available);
                    StatusPlayer.SetActionButtons(StateFaultBoxes.Available);
                }

            }
            else
            {
                // For a locked character the status indicator is turned off and its sprite is
                // cleared with null; UnlockBtn then shows the price for VisualizedCharacter.
                StatusPlayer.StatusInd.enabled = false;
                StatusPlayer.SetProfileImage(CharactersData.Characters.Bite.VisualElements.CharacterProfile, null);
                StatusPlayer.SetFaultBoxes(StateFaultBoxes.Locked);
                StatusPlayer.SetActionButtons(StateFaultBoxes.Locked);
                UnlockBtn.UpdateData(AgentSelectCtrl.VisualizedCharacter);
            }
        }
        else if(AgentSelectCtrl.VisualizedCharacter == ListCharactersUse.Dargy)
        {
            if (UpdateNameCharacter)
                SetCharactersName(true, CharactersData.Characters.Dargy.VisualElements.CharacterName);
            if (CharactersData.Characters.Dargy.Available == true)
            {
                StatusPlayer.StatusInd.enabled = true;
                if (CharactersData.SelectedPlayerCharacter == CharactersData.Characters.Dargy)
                {
                    StatusPlayer.SetProfileImage(CharactersData.Characters.Dargy.VisualElements.CharacterProfile, StatusSelected);
                    StatusPlayer.SetFaultBoxes(StateFaultBoxes.Selected);
                    StatusPlayer.SetActionButtons(StateFaultBoxes.Selected);
                }
                else
                {
                    StatusPlayer.SetProfileImage(CharactersData.Characters.Dargy.VisualElements.CharacterProfile, StatusNotSelected);
                    StatusPlayer.SetFaultBoxes(StateFaultBoxes.Available);
                    StatusPlayer.SetActionButtons(StateFaultBoxes.Available);
                }

            }
            else
            {
                StatusPlayer.StatusInd.enabled = false;
                StatusPlayer.SetProfileImage(CharactersData.Characters.Dargy.VisualElements.CharacterProfile, null);
                StatusPlayer.SetFaultBoxes(StateFaultBoxes.Locked);
                StatusPlayer.SetActionButtons(StateFaultBoxes.Locked);
                UnlockBtn.UpdateData(AgentSelectCtrl.VisualizedCharacter);
            }
        }
        else if (AgentSelectCtrl.VisualizedCharacter == ListCharactersUse.Lilith)
        {
            if (UpdateNameCharacter)
                SetCharactersName(true, CharactersData.Characters.Lilith.VisualElements.CharacterName);
            if (CharactersData.Characters.Lilith.Available == true)
            {
                StatusPlayer.StatusInd.enabled = true;
                if (CharactersData.SelectedPlayerCharacter == CharactersData.Characters.Lilith)
                {
                    StatusPlayer.SetProfileImage(CharactersData.Characters.Lilith.VisualElements.CharacterProfile, StatusSelected);
                    StatusPlayer.SetFaultBoxes(StateFaultBoxes.Selected);
                    StatusPlayer.SetActionButtons(StateFaultBoxes.Selected);
                }
                else
                {
                    StatusPlayer.SetProfileImage(CharactersData.Characters.Lilith.VisualElements.CharacterProfile, StatusNotSelected);
                    StatusPlayer.SetFaultBoxes(StateFaultBoxes.Available);
                    StatusPlayer.SetActionButtons(StateFaultBoxes.Available);
                }

            }
            else
            {
                StatusPlayer.StatusInd.enabled = false;
                StatusPlayer.SetProfileImage(CharactersData.Characters.Lilith.VisualElements.CharacterProfile, null);
                StatusPlayer.SetFaultBoxes(StateFaultBoxes.Locked);
                StatusPlayer.SetActionButtons(StateFaultBoxes.Locked);
                UnlockBtn.UpdateData(AgentSelectCtrl.VisualizedCharacter);
            }
        }
        else if (AgentSelectCtrl.VisualizedCharacter == ListCharactersUse.MrLeo)
        {
            if (UpdateNameCharacter)
                SetCharactersName(true, CharactersData.Characters.MrLeo.VisualElements.CharacterName);
            if (CharactersData.Characters.MrLeo.Available == true)
            {
                StatusPlayer.StatusInd.enabled = true;
                if (CharactersData.SelectedPlayerCharacter == CharactersData.Characters.MrLeo)
                {
                    StatusPlayer.SetProfileImage(CharactersData.Characters.MrLeo.VisualElements.CharacterProfile, StatusSelected);
                    StatusPlayer.SetFaultBoxes(StateFaultBoxes.Selected);
                    StatusPlayer.SetActionButtons(StateFaultBoxes.Selected);
                }
                else
                {
                    StatusPlayer.SetProfileImage(CharactersData.Characters.MrLeo.VisualElements.CharacterProfile, StatusNotSelected);
                    StatusPlayer.SetFaultBoxes(StateFaultBoxes.Available);
                    StatusPlayer.SetActionButtons(StateFaultBoxes.Available);
                }

            }
            else
            {
                StatusPlayer.StatusInd.enabled = false;
                StatusPlayer.SetProfileImage(CharactersData.Characters.MrLeo.VisualElements.CharacterProfile, null);
                StatusPlayer.SetFaultBoxes(StateFaultBoxes.Locked);
                StatusPlayer.SetActionButtons(StateFaultBoxes.Locked);
                UnlockBtn.UpdateData(AgentSelectCtrl.VisualizedCharacter);
            }
        }
        else if (AgentSelectCtrl.VisualizedCharacter == ListCharactersUse.Owen)
        {
            if (UpdateNameCharacter)
                SetCharactersName(true, CharactersData.Characters.Owen.VisualElements.CharacterName);
            if (CharactersData.Characters.Owen.Available == true)
            {
                StatusPlayer.StatusInd.enabled = true;
                if (CharactersData.SelectedPlayerCharacter == CharactersData.Characters.Owen)
                {
                    StatusPlayer.SetProfileImage(CharactersData.Characters.Owen.VisualElements.CharacterProfile, StatusSelected);
                    StatusPlayer.SetFaultBoxes(StateFaultBoxes.Selected);
                    StatusPlayer.SetActionButtons(StateFaultBoxes.Selected);
                }
                else
                {
                    StatusPlayer.SetProfileImage(CharactersData.Characters.Owen.VisualElements.CharacterProfile, StatusNotSelected);
                    StatusPlayer.SetFaultBoxes(StateFaultBoxes.Available);
                    StatusPlayer.SetActionButtons(StateFaultBoxes.Available);
                }

            }
            else
            {
                StatusPlayer.StatusInd.enabled = false;
                StatusPlayer.SetProfileImage(CharactersData.Characters.Owen.VisualElements.CharacterProfile, null);
                StatusPlayer.SetFaultBoxes(StateFaultBoxes.Locked);
                StatusPlayer.SetActionButtons(StateFaultBoxes.Locked);
                UnlockBtn.UpdateData(AgentSelectCtrl.VisualizedCharacter);
            }
        }
    }

    /// <summary>
    /// With Active false the name object is only hidden and Name is ignored, so callers that hide
    /// it pass null.
    /// </summary>
    public void SetCharactersName(bool Active, Sprite Name)
    {
        if(Active == true)
        {
            // Turning the object off before the sprite change and back on afterwards makes it go
            // through disable and enable every time a name is set, even if it was already showing.
            NamePlayer.gameObject.SetActive(false);
            NamePlayer.SetImageCharacterName(Name);
            NamePlayer.gameObject.SetActive(true);
        }
        else
        {
            NamePlayer.gameObject.SetActive(false);
        }
    }

}
