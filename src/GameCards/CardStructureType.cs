/*
 * Defines the card model. It names the card kinds, the sprite sets for each card presentation and
 * the level settings for boosters and boost skills. It also holds the saved state of each card:
 * either a count with an active flag, or a current state level.
 */
using UnityEngine;

namespace GameCards
{
    public enum ListCardTypes
    {
        /// <summary>
        /// The numbering differs from CardSystem.TypesCards: Weapon is 0 here and 1 there, and
        /// Ticket is 1 here and 3 there. Values must not be cast between the two enums.
        /// </summary>
        Weapon = 0, Ticket = 1, Expansion = 2,
        BoostSkill = 3, Booster = 4,
    }

    public enum CardTypeData { CantCard = 0, CardImprove = 1 }

    [System.Serializable]
    public struct VisualElementsCardsWithBoostSkill
    {
        public Sprite CardImage;
        public Sprite CardImageSmall;
        public Sprite CardTypeIcon;
        public Sprite ActivityIndicatorImage;
    }
    [System.Serializable]
    public struct VisualElementsCardsWithBooster
    {
        public Sprite CardImage;
        public Sprite CardTypeIcon;
        public Sprite ActivityIndicatorImage;
    }
    [System.Serializable]
    public struct VisualElementsCardsWithButton
    {
        public Sprite CardImage;
        public Sprite CardImageSmall;
        public Sprite CardTypeIcon;
        public Sprite ButtonImage;
    }
    [System.Serializable]
    public struct VisualElementsCardsWithSmallCard
    {
        public Sprite CardImage;
        public Sprite CardImageSmall;
        public Sprite CardTypeIcon;
    }

    [System.Serializable]
    public struct ProgressCardBooster
    {
        /// <summary>
        /// ProgressCardBoostSkill has the same fields, but the two are separate types, so one
        /// cannot be assigned to the other.
        /// </summary>
        public int Levels;
        public int InitialStatusLevel;
        public float DurationActivityTimeByState;
        public int Multiply1;
        public int Multiply2;
    }
    [System.Serializable]
    public struct ProgressCardBoostSkill
    {
        public int Levels;
        public int InitialStatusLevel;
        public float DurationActivityTimeByState;
        public int Multiply1;
        public int Multiply2;
    }

    public enum typeMenuInCardView { CardInfo = 0, CantCards = 1, ImproveCards = 2 }

    [System.Serializable]
    public struct WeaponCardData
    {
        public int Cant;
        public bool Active;
    }
    [System.Serializable]
    public struct DetonatorCardData
    {
        public int Cant;
        public bool Active;
    }
    [System.Serializable]
    public struct TicketsCardData
    {
        public int Cant;
        public bool Active;
    }
    [System.Serializable]
    public struct BoostersCardData
    {
        /// <summary>
        /// Unlike BoostSkillsCardData, this struct has no Active flag and keeps only the state
        /// level.
        /// </summary>
        public int ActualState;
    }
    [System.Serializable]
    public struct BoostSkillsCardData
    {
        public int ActualState;
        public bool Active;
    }
}
