/*
 * A serializable group of header elements that shows a character's profile picture, name and class
 * text through SetData.
 */
using UnityEngine;
using UnityEngine.UI;

using TelneTec;


namespace CharacterActivities.AgentSelectionUI
{
    [System.Serializable]
    public class CharacterProfileHeadline
    {
        [Header("Character Header Elements")]
        public GameObject Object;
        public AnimationProperties ObjectAnim;

        public Image ProfileImage;
        public Text NameText;
        public Text ClassText;


        public void SetData(Sprite profile, string Name, string Class)
        {
            ProfileImage.sprite = profile;
            NameText.text = Name;
            ClassText.text = Class;
        }
    }
}
