/*
 * Shows the player's current credits in a text and refreshes it whenever the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

namespace GameCards.Economy
{
    public class CoinBoxCtrl : MonoBehaviour
    {
        [Header("Data Elements")]
        public PlayersEconomy economyData;
        public Text CoinsCantText;

        void OnEnable() {
            GetCurrentAmountCoins();
        }
        
        public void GetCurrentAmountCoins() {
            CoinsCantText.text = economyData.GetPlayersCredits().ToString();
        }

        /// <summary>
        /// StartCoroutine runs CurrentCoins up to its yield at once, so the text updates during
        /// this call.
        /// </summary>
        public void _GetCurrentAmountCoins() {
            StartCoroutine("CurrentCoins");
        }

        IEnumerator CurrentCoins() {
            GetCurrentAmountCoins();
            yield return null;
        }
    }
}
