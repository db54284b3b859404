/*
 * Shows a character's name as a sprite by assigning it to one Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterNameContainer : MonoBehaviour
{
    [Header("UI Objects")]
    public Image CharacterName;

    public void SetImageCharacterName(Sprite Name)
    {
        CharacterName.sprite = Name;
    }
}
