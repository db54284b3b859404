using System.Collections;
using UnityEngine;

namespace GameplayBasics
{
    /// <summary>
    /// Comportamiento del drone objetivo.
    /// </summary>
    public class DroneObjectiveCtrl : MonoBehaviour
    {
        [Header("Drone Objective")]
        public GameObject Drone;
        public CapsuleCollider DroneCollider;
        public Animator DroneAnim;
        public string RemoveDrone;
        public LensFlare FlareBig;
        public LensFlare FlareSmall;

        Transform playerPos;

        float InitialTime;
        float TimeActivation;
        float TimePhysicalActive;
        float ExitTime;

        float x, y, Z;
        float FirstZ;

        bool playerMove;

        Transform DronePos
        {
            get { return transform; }
        }

        /// <summary>
        /// Datos que el drone registra del juego inicialmente.
        /// </summary>
        /// <param name="pos">Posición del personaje Player</param>
        /// <param name="timeActive">Tiempo en el cual obtendrá el objetivo el drone</param>
        /// <param name="initial">Tiempo en el cual iniciará a electizar el objetivo el drone</param>
        /// <param name="TimePhysic">Tiempo de activación del  collider del drone</param>
        /// <param name="exitTime">Tiempo en el escapará el drone</param>
        public void SetPlayerData(Transform pos, float timeActive, float initial, float TimePhysic, float exitTime)
        {
            playerPos = pos;
            TimeActivation = timeActive;
            InitialTime = initial;
            TimePhysicalActive = TimePhysic;
            ExitTime = exitTime;
            playerMove = false;
        }

        /// <summary>
        /// Dispone el proceso del drone con los datos que debería tener registrados.
        /// </summary>
        public void ActivationProcess()
        {
            if (!Drone.activeSelf)
            {
                Drone.SetActive(true);
                DroneCollider.enabled = false;
            }
            FlareBig.enabled = false;
            FlareSmall.enabled = true;

            // Registro inicial
            SetPos();
            StartCoroutine("_ActiveCollider");
            StartCoroutine("_PlayerTrackingProcess");
        }

        IEnumerator _ActiveCollider()
        {
            float waitTime = InitialTime - TimePhysicalActive;
            yield return new WaitForSeconds(InitialTime - waitTime);
            DroneCollider.enabled = true;

            yield return new WaitForSeconds(waitTime);
            yield return new WaitForSeconds(.15f);
            if (Drone.activeSelf && !playerMove)
            {
                FlareSmall.enabled = false;
                FlareBig.enabled = true;
            }

        }

        IEnumerator _PlayerTrackingProcess()
        {
            float activeTime = 1f;
            float endingTime = 1f;

            var Target = new Vector3(0, 0, 0);

            while (activeTime > 0f)
            {
                activeTime -= Time.deltaTime / TimeActivation;
                Target = new Vector3(x, y, playerPos.position.z);
                DronePos.position = Target;

                if (FirstZ < Target.z && playerPos.position.x != x)
                {
                    playerMove = true;
                }

                yield return new WaitForFixedUpdate();
                if (!Drone.activeSelf || playerMove)
                {
                    break;
                }
            }

            // Drone aún activo - activar drone en animación de fuga
            if (Drone.activeSelf)
            {
                DroneCollider.enabled = false;
                DroneAnim.SetTrigger(RemoveDrone);
                FlareSmall.enabled = true;
                FlareBig.enabled = false;
                while (endingTime > 0f)
                {
                    endingTime -= Time.deltaTime / ExitTime;
                    Target = new Vector3(x, y, playerPos.position.z);
                    DronePos.position = Target;

                    if (DroneCollider.enabled)
                    {
                        DroneCollider.enabled = false;
                    }
                    yield return null;
                }
            }

            // Desactivar objeto al finalizar la activiad
            gameObject.SetActive(false);
        }

        private void SetPos()
        {
            y = playerPos.position.y;
            Z = playerPos.position.z;
            FirstZ = playerPos.position.z + 40f;
            x = DronePos.position.x;
        }

    }

}
