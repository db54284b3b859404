/*
 * Holds one price, set in the Inspector, which MakePurchaseActionWithCredits reads through
 * MainPrice.
 */
using UnityEngine;
using UnityEngine.Events;

namespace GameCards.Economy
{
    [CreateAssetMenu(menuName ="Modules/PlayerEconomy/Price Structure")]
    public class PriceStructure : ScriptableObject
    {
       [SerializeField]private int mainPrice;

        public int MainPrice {
            get {
                return mainPrice;
            }
        }
    }
}
