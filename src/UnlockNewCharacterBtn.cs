/*
 * Shows the unlock price for the character being viewed and passes unlock clicks on to AgentCtrl.
 */
using CharacterActivities;
using CharacterData = CharacterActivities.CharacterData;
using CharacterActivities.AgentSelectionUI;
using GameCards.Economy;
using UnityEngine;
using UnityEngine.UI;

public class UnlockNewCharacterBtn : MonoBehaviour
{  
    [Header("Data")]
    public AgentSelectionControl AgentCtrl;
    public PlayersEconomy PlayerEconomy;
    public CharacterData.PlayerDataContainerCharacters CharactersData;

    [Header("UI")]
    public Text ShowPrice;

    /// <summary>
    /// The click handler only forwards to AgentCtrl.UnlockCharacter; no price or funds check
    /// happens in this class.
    /// </summary>
    public void UnlockNewCharacter_Click()
    {
        AgentCtrl.UnlockCharacter();
    }
    /// <summary>
    /// Bite, Lilith, MrLeo and Owen each map to their own MainPrice; any other value leaves the
    /// ShowPrice text as it was.
    /// </summary>
    public void UpdateData(CharacterData.ListCharactersUse Character)
    {
        if (Character == CharacterData.ListCharactersUse.Bite)
        {
            SetShowPrice(CharactersData.Characters.Bite.PriceToUnlock.MainPrice);
        }
        if (Character == CharacterData.ListCharactersUse.Lilith)
        {
            SetShowPrice(CharactersData.Characters.Lilith.PriceToUnlock.MainPrice);
        }
        if (Character == CharacterData.ListCharactersUse.MrLeo)
        {
            SetShowPrice(CharactersData.Characters.MrLeo.PriceToUnlock.MainPrice);
        }
        if (Character == CharacterData.ListCharactersUse.Owen)
        {
            SetShowPrice(CharactersData.Characters.Owen.PriceToUnlock.MainPrice);
        }
    }
    /// <summary>
    /// Writes the price as a plain integer string, so 1500 becomes "1500", with no currency sign or
    /// digit grouping.
    /// </summary>
    public void SetShowPrice(int Price)
    {
        ShowPrice.text = Price.ToString();
    }
}
