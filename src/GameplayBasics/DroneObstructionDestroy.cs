/*
 * When a player-tagged collider touches this trigger, tells the linked obstruction drone to play a
 * destroy animation chosen at random.
 */
using UnityEngine;

namespace GameplayBasics
{
    /// <summary>
    /// Ejecuta la explosión del drone embestido.
    /// </summary>
    public class DroneObstructionDestroy : MonoBehaviour
    {
        [Header("Drones Destroy")]
        public DroneObstructionCtrl droneObs;

        public string PlayerTag;

        void OnTriggerEnter(Collider other)
        {
            if (other.tag == PlayerTag)
            {
                // The integer form of Random.Range excludes its upper bound, so the index is 1 or
                // 2.
                droneObs.DestroyBoing(Random.Range(1, 3));
            }
        }
    }
}
