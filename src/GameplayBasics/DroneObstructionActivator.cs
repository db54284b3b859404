/*
 * Hides every obstruction drone each time this object is enabled. When a player-tagged collider
 * enters the trigger, it re-enables each drone and starts its flight toward its target.
 */
using UnityEngine;

namespace GameplayBasics
{
    /// <summary>
    /// Manejo de la activación de los drones obstaculizadores.
    /// </summary>
    public class DroneObstructionActivator : MonoBehaviour
    {
        public DroneObstructionCtrl[] DronesObj = new DroneObstructionCtrl[] { };

        [Header("Drones Obstruction")]
        public string PlayerTag;

        private void OnEnable()
        {
            SetDefaultOptions();
        }

        private void OnTriggerEnter(Collider other)
        {
            if (other.tag == PlayerTag)
            {
                for (int i = 0; i < DronesObj.Length; i++)
                {
                    // Enabling the drone first runs its own OnEnable, which moves it back to its
                    // base position before ActiveDrone starts the flight.
                    DronesObj[i].gameObject.SetActive(true);
                    DronesObj[i].ActiveDrone();
                }
            }
        }

        public void SetDefaultOptions()
        {
            for (int i = 0; i < DronesObj.Length; i++)
            {
                DronesObj[i].gameObject.SetActive(false);
            }
        }
    }

}
