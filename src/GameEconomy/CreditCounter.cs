/*
 * Shows a credit amount in a UI Text as a plain integer; WalletManager sends the value after each
 * change.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameEconomy
{
    public class CreditCounter : MonoBehaviour
    {
        [Header("Credits Counter")]
        public Text text;

        public void UpdateCredits(int credits)
        {
            text.text = credits.ToString();
        }
    }
}
