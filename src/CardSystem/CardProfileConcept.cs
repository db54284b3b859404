/*
 * Card profile asset with a card's name, type, sprites and description but no price or use
 * settings. Code can set the name or type only while the name is empty or the type is none, so a
 * value set in the Inspector is never replaced.
 */
using UnityEngine;

namespace CardSystem
{
    [CreateAssetMenu(fileName = "Card Profile", menuName = "Modules/Game Cards/Profile")]
    public class CardProfileConcept : ScriptableObject
    {
        [Header("Global Properties")]
        [SerializeField] private string cardName;
        [SerializeField] private TypesCards type;
        public GraphicElements graphicElements;
        public Descriptions description;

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
    }
}
