/*
 * When a player-tagged collider enters this trigger, enables every drone, gives it the player's
 * transform and the timing values, and starts its activation. Each time this object is enabled,
 * every drone is first hidden with both of its flares off, so the section starts from a reset
 * state.
 */
using UnityEngine;

namespace GameplayBasics
{
    /// <summary>
    /// Manejo del drone que interrumpe el juego y activa el modo objetivo.
    /// </summary>
    public class DroneObjectiveActivator : MonoBehaviour
    {
        [Header("Drone Objective")]
        public string PlayerTag;

        [Range(0, 5)]
        public float InitialTime;

        [Range(0, 5)]
        public float TimePhysicalActive;

        [Range(1, 60)]
        public float TimeActivation;

        [Range(0, 5)]
        public float ExitTime;

        public DroneObjectiveCtrl[] Drones = new DroneObjectiveCtrl[] { };

        private void OnEnable()
        {
            SetDefaultOptions();
        }

        private void OnTriggerEnter(Collider other)
        {
            var character = other.GetComponent<RunnerCharacterControl>();
            Transform playerPos = other.transform;

            if (other.tag == PlayerTag)
            {
                for (int i = 0; i < Drones.Length; i++)
                {
                    Drones[i].gameObject.SetActive(true);
                    // The data must be set before ActivationProcess runs, because that method
                    // reads the player transform straight away to fix the drone's starting
                    // position.
                    Drones[i].SetPlayerData(playerPos, TimeActivation, InitialTime, TimePhysicalActive, ExitTime);
                    Drones[i].ActivationProcess();
                }
            }
        }
        
        public void SetDefaultOptions()
        {
            for (int i = 0; i < Drones.Length; i++)
            {
                Drones[i].gameObject.SetActive(false);
                // Both flares are switched off here; the drone turns the small flare on when its
                // activation starts.
                Drones[i].FlareBig.enabled = false;
                Drones[i].FlareSmall.enabled = false;
            }
        }
    }

}
