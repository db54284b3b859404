/*
 * Price asset with a base price and a fixed increase per step; code can set the base only while it
 * is still zero.
 */
using UnityEngine;

namespace GameEconomy
{
    [CreateAssetMenu(fileName = "Price Format", menuName = "Modules/Game Economy/Price Format")]
    public class PriceFormat : ScriptableObject
    {
        [Header("Prices")]
        [SerializeField] private int basePrice;
        [SerializeField] private int priceIncrease;
        public int Price
        {
            get => basePrice;
            set
            {
                if (basePrice == 0)
                {
                    basePrice = value;
                }
            }
        }

        /// <summary>
        /// Adds priceIncrease once per step: base 100, increase 25 and multiple 3 give 175, while
        /// zero or negative multiples return the base alone.
        /// </summary>
        public int PriceWithIncrease(int multiple)
        {
            int result = Price;
            if (multiple > 0)
            {
                int resultIncrease = priceIncrease * multiple;
                result += resultIncrease;
            }
            return result;
        }
    }
}
