/*
 * Defines a collectible card asset with a name, a category, images, a description and a price,
 * plus settings for cards used up on use and for cards upgraded in levels. GetCardImage asks
 * Active whether the card is unlocked and picks the full or small sprite, or the locked sprite
 * otherwise. The container classes are read-only snapshots of per-card state, built the same way
 * as the language and wallet code's saved values.
 */
using UnityEngine;

namespace CardSystem
{
    [CreateAssetMenu(fileName = "Card", menuName = "Modules/Card System/Card")]
    public class Card : ScriptableObject
    {
        [Header("Global Properties")]
        [SerializeField] private string cardName;
        [SerializeField] private TypesCards type;
        public GraphicElements GraphicResources;
        public Descriptions Description;

        [Header("Costs")]
        [SerializeField] private GameEconomy.PriceFormat price;
        public SingleUseProperties singleUse;
        public ImprovableProperties improvable;

        /// <summary>
        /// Name and type can be set from code only while they are still empty or none, so a value
        /// given in the Inspector stays.
        /// </summary>
        public string CardName
        {
            get => cardName;
            set
            {
                if (cardName == "")
                {
                    cardName = value;
                }
            }
        }
        public TypesCards Type
        {
            get => type;
            set
            {
                if (type == TypesCards.Undefined)
                {
                    type = value;
                }
            }
        }
        public GameEconomy.PriceFormat Price { get => price; }

        /// <summary>
        /// An unlocked card gets the full or small sprite by size, and any other size gives null; a
        /// locked card gets the Locked sprite whatever the size.
        /// </summary>
        public Sprite GetCardImage(CardSize cardSize)
        {
            Sprite resultedImage = null;
            if(Active())
            {
                switch (cardSize)
                {
                    case CardSize.Ordinary:
                        resultedImage = GraphicResources.Card;
                        break;
                    case CardSize.Small:
                        resultedImage = GraphicResources.SmallCard;
                        break;
                    default: 
                        break;
                }
            }
            else { resultedImage = GraphicResources.Locked; }
            return resultedImage;
        }

        public bool Active()
        {
            return false;
        }

        private TypeUse GetTypeUse()
        {
            if (Type == TypesCards.Boosters) { return TypeUse.Improvable; }
            if (Type == TypesCards.Skills) { return TypeUse.Improvable; }
            if (Type == TypesCards.Expansive) { return TypeUse.SingleUse; }
            if (Type == TypesCards.Ticket) { return TypeUse.SingleUse; }
            if (Type == TypesCards.Weapon) { return TypeUse.SingleUse; }
            Debug.LogError("El tipo de tarjeta no ha sido definido aun.");
            return TypeUse.Undefined;
        }
    }

    /// <summary>
    /// Inspector settings for cards that are used up: the starting and current count, Cardholder,
    /// and the action button's sprite.
    /// </summary>
    [System.Serializable]
    public class SingleUseProperties
    {
        [Header("cards")]
        public int InitialAmount;
        public int CurrentAmount;
        public int Cardholder;
        [Header("UI")]
        public Sprite ButtonAction;
    }
    /// <summary>
    /// Read-only snapshot of a single-use card's state; the two-argument constructor leaves
    /// Cardholder at zero.
    /// </summary>
    [System.Serializable]
    public class SingleUseContainer
    {
        public readonly bool Active;
        public readonly int Amount;
        public readonly int Cardholder;

        public SingleUseContainer(bool active, int amount)
        {
            Active = active;
            Amount = amount;
        }

        /// <summary>
        /// Chains to the two-argument constructor and then also sets Cardholder.
        /// </summary>
        public SingleUseContainer(bool active, int amount, int cardholder) : this(active, amount)
        {
            Active = active;
            Amount = amount;
            Cardholder = cardholder;
        }
    }

    /// <summary>
    /// Inspector settings for upgradable cards: the current level, the highest allowed level, and
    /// the sprite used as an indicator.
    /// </summary>
    [System.Serializable]
    public class ImprovableProperties
    {
        [Header("Card")]
        public int CurrentStatus;
        public int MaximumImprovement;
        [Header("UI")]
        public Sprite Indicator;
    }
    /// <summary>
    /// Read-only snapshot of an upgradable card's active flag and level.
    /// </summary>
    [System.Serializable]
    public class ImprovableContainer
    {
        public readonly bool Active;
        public readonly int Status;

        public ImprovableContainer(bool active, int status)
        {
            Active = active;
            Status = status;
        }
    }

    /// <summary>
    /// The three sprites GetCardImage chooses from: full size, small size and locked.
    /// </summary>
    [System.Serializable]
    public class GraphicElements
    {
        public Sprite Card;
        public Sprite SmallCard;
        public Sprite Locked;
    }
}
