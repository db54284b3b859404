/*
 * While enabled, pins the cloud to the base transform's X and Y and places it a fixed Distance
 * ahead of the target's Z, every physics step. After ActiveTime seconds the cloud disables itself,
 * which frees it for the actuator's pool.
 */
using System.Collections;
using UnityEngine;

namespace GameplayBasics
{
    /// <summary>
    /// Comportamiento del efecto de la ataque de cubrimiento.
    /// </summary>
    public class CheatingClouds : MonoBehaviour
    {
        [Header("Cheating Clouds")]
        public float ActiveTime;

        [Space]
        public float Distance;
        public ParticleSystem pSys;

        [HideInInspector]
        public Transform TargetBase;
        [HideInInspector]
        public Transform Target;

        private void OnEnable()
        {
            StartCoroutine("_Move");
            StartCoroutine("_Destroy");
        }

        IEnumerator _Move()
        {
            while (true)
            {
                yield return new WaitForFixedUpdate();
                // For example, a base at x=2, y=0 with a target at z=30 and a Distance of 5 puts
                // the cloud at (2,0,35). Both transforms must be set before the cloud is enabled.
                transform.position = new Vector3(TargetBase.position.x, TargetBase.position.y, Target.position.z + Distance);
            }
        }

        IEnumerator _Destroy()
        {
            yield return new WaitForSeconds(ActiveTime);
            gameObject.SetActive(false);
        }

    }

}
