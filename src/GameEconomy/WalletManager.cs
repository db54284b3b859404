/*
 * Scene component in front of a Wallet asset: it opens the wallet file on Start, applies credit
 * changes and then refreshes every active CreditCounter. A purchase checks the balance, takes off
 * the cost, invokes the caller's PaymentAccepted event and updates the counters; when funds are
 * short nothing changes and false is returned. A price can be a plain int, a PriceFormat's base
 * price, or that base plus a per-step increase.
 */
using UnityEngine;
using UnityEngine.Events;

namespace GameEconomy
{
    public class WalletManager : MonoBehaviour
    {
        [Header("Wallet Manager")]
        public Wallet wallet;
        public CreditCounter[] creditCounters;

        public int GetCredits()
        {
            return wallet.Credits;
        }

        public void AddCredits(int Coins)
        {
            wallet.AddCredits(Coins);
            UpdateCounters();
        }

        public bool MakePurchase(int cost, UnityEvent PaymentAccepted)
        {
            if (wallet.PurchaseAvailable(cost))
            {
                wallet.SubtractCredits(cost);
                PaymentAccepted.Invoke();
                UpdateCounters();
                return true;
            }
            return false;
        }

        public bool MakePurchase(PriceFormat costF, UnityEvent PaymentAccepted)
        {
            if (wallet.PurchaseAvailable(costF.Price))
            {
                wallet.SubtractCredits(costF.Price);
                PaymentAccepted.Invoke();
                UpdateCounters();
                return true;
            }
            return false;
        }

        /// <summary>
        /// With base 100, increase 25 and factor 2 the charge is 150; the price is worked out once
        /// for the check and again for the deduction.
        /// </summary>
        public bool MakePurchase(PriceFormat costF, int IncrementFactor, UnityEvent PaymentAccepted)
        {
            if (wallet.PurchaseAvailable(costF.PriceWithIncrease(IncrementFactor)))
            {
                wallet.SubtractCredits(costF.PriceWithIncrease(IncrementFactor));
                PaymentAccepted.Invoke();
                UpdateCounters();
                return true;
            }
            return false;
        }

        void Start()
        {
            wallet.OpenFile(); //Te asegura que existe el 'Wallet' para el funcionamiento de la moneda del juego.
            UpdateCounters();
        }

        private void UpdateCounters()
        {
            if (creditCounters.Length > 0)
            {
                for (int counter = 0; counter < creditCounters.Length; counter++)
                {
                    // Inactive counters are skipped and keep their old text until an update
                    // arrives after they are shown.
                    if (creditCounters[counter].gameObject.activeSelf == true)
                    {
                        creditCounters[counter].UpdateCredits(GetCredits());
                    }
                }
            }
        }
    }
}
