/*
 * Flies an obstruction drone from its base position toward a target position at a fixed distance
 * per physics step, then deactivates the whole object. On enable, the drone model is shown and
 * moved back to the base. DestroyBoing plays one of two destroy animations and stops the flight;
 * the object then waits 0.8 s before it disables itself.
 */
using System.Collections;
using UnityEngine;

namespace GameplayBasics
{
    public class DroneObstructionCtrl : MonoBehaviour
    {
        [Header("Drone Obstruction")]
        public GameObject Drone;
        public Transform DronePos;

        [Space]
        public Animator DroneAnim;
        public string DroneDestroy1;
        public string DroneDestroy2;

        [Space]
        public Transform basePos;
        public Transform targetPos;

        [Range(10, 50)]
        public float SpeedMove;

        /// <summary>
        /// Set by ActiveDrone and cleared by DestroyBoing. The flight loop checks it after each
        /// step.
        /// </summary>
        bool moveDrone;

        private void OnEnable()
        {
            SetDefaultOptions();
        }

        public void DestroyBoing(int index)
        {
            // Any index other than 1 or 2 plays no animation but still stops the flight.
            if (index == 1)
            {
                DroneAnim.SetTrigger(DroneDestroy1);
            }
            else if (index == 2)
            {
                DroneAnim.SetTrigger(DroneDestroy2);
            }
            moveDrone = false;
        }

        public void SetDefaultOptions()
        {
            if (!Drone.activeSelf)
            {
                Drone.SetActive(true);
            }
            DronePos.position = basePos.position;
        }

        public void ActiveDrone()
        {
            moveDrone = true;
            StartCoroutine("_ActiveDrone");
        }

        IEnumerator _ActiveDrone()
        {
            yield return new WaitForSeconds(.5f);
            // The step length is computed once. For example, SpeedMove 20 with a 0.02 s fixed step
            // moves the drone 0.4 units per physics step.
            float Speed = SpeedMove * Time.fixedDeltaTime;
            // Only Z is compared. The loop ends once MoveTowards lands exactly on the target, or
            // when the flight is stopped or the model is hidden.
            while (DronePos.position.z != targetPos.position.z)
            {
                DronePos.position = Vector3.MoveTowards(DronePos.position, targetPos.position, Speed);
                yield return new WaitForFixedUpdate();
                if (!moveDrone || !Drone.activeSelf)
                {
                    break;
                }
            }
            // The 0.8 s wait happens only after DestroyBoing. It does not happen when the drone
            // reaches its target or when its model is hidden.
            if (!moveDrone)
                yield return new WaitForSeconds(.8f);

            gameObject.SetActive(false);
        }

    }

}
