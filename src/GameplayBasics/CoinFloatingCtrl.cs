/*
 * Spins the coin about its local Y axis in one step every 0.04 s while enabled, and hides the coin
 * when a player-tagged collider enters its trigger.
 */
using System.Collections;
using UnityEngine;

namespace GameplayBasics
{
    /// <summary>
    /// Actividad de floatacion de una moneda.
    /// </summary>
    public class CoinFloatingCtrl : MonoBehaviour
    {
        [Header("Activity Control")]
        public Transform coinPos;

        public string PlayerTag;

        float AngleRotation;

        private void OnEnable()
        {
            // A new step angle between 192 and 200 degrees is picked on each enable, so coins spin
            // at slightly different rates. For example, 195° every 0.04 s is about 4875° per
            // second.
            AngleRotation = Random.Range(192f, 200f);
            StartCoroutine("_Turn");
        }

        IEnumerator _Turn()
        {
            while (true)
            {
                coinPos.Rotate(new Vector3(0, AngleRotation, 0), Space.Self);
                yield return new WaitForSeconds(0.04f);
            }
        }

        private void OnTriggerEnter(Collider other)
        {
            if (other.tag == PlayerTag)
            {
                gameObject.SetActive(false);
            }
        }
        
    }

}
