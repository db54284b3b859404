/*
 * Holds the UI data for choosing and viewing agents. The navigation panel pairs each section
 * button with an indicator object. A list entry ties a ListCharactersUse value to its button, an
 * active indicator and an optional separator. The enums name the view sections, a box's state and
 * the camera positions.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace CharacterActivities.AgentSelectionUI
{
    [Serializable]
    public struct AgentViewNavigationPanel
    {
        /// <summary>
        /// The three button and indicator pairs match the three SectionsAgentsView members, Info,
        /// Cards and Skins.
        /// </summary>
        public Button Info;
        public GameObject InfoInd;
        public Button Cards;
        public GameObject CardsInd;
        public Button Skins;
        public GameObject SkinsInd;
    }

    [Serializable]
    public struct SeparatorInListAgents
    {
        [Header("Separator in the List of Agents")]
        public bool Use;
        public GameObject Sep_Object;
        public Animator Sep_Anim;
        public string Sep_QuitAnim;
    }

    public enum SectionsAgentsView { Info = 0, Cards = 1, Skins = 2, }

    [Serializable]
    public struct CharacterViewCard
    {
        [Header("Card Data")]
        public CharacterActivities.CharacterData.ListCharactersUse CharacterCard;

        public Button Card;
        public GameObject ActiveInd;
        public SeparatorInListAgents Separator;
    }

    public enum StateFaultBoxes { Selected = 0, Available = 1, Locked = 2, }

    public enum PositionsControlActionsCamera { Center = 0, Left = 1, Right = 2, }
}
