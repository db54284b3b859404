/*
 * Builds a fixed pool of bullet objects at startup and reuses them for every shot instead of
 * creating new ones. ShootingAction only asks the player control to play its shooting. Shoot takes
 * a free bullet, places it at the shooting transform and enables it; the bullet's own enable logic
 * then moves it and expires it. Every bullet is given the same collision-events handler, so all
 * hits are reported to one place.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameplayBasics
{
    /// <summary>
    /// Comportamiento del ataque de disparo.
    /// </summary>
    public class BlastAttackActuator : MonoBehaviour
    {
        [Header("Player")]
        public RunnerCharacterControl playerCtrl;

        [Header("Blast Attack")]
        public GameObject blastAttackObj;
        public Transform targetShooting;
        public BlastAttackCollisionEvents collEvents;

        [Space]
        public int bulletsAmount;

        public List<GameObject> Bullets;

        private void Start()
        {
            // The pool size is fixed at startup. With bulletsAmount of 0, Shoot never finds a
            // bullet and does nothing.
            Bullets = new List<GameObject>();
            for (int i = 0; i < bulletsAmount; i++)
            {
                var bullet = Instantiate(blastAttackObj);
                bullet.GetComponent<BlastAttackBullet>().CollEvents = collEvents;
                bullet.SetActive(false);
                bullet.transform.position = targetShooting.position;
                Bullets.Add(bullet);
            }
        }

        /// <summary>
        /// This is a linear scan. A bullet counts as free while it is inactive in the hierarchy, so
        /// it becomes reusable once a hit or its timer disables it. The method returns null when
        /// every bullet is in flight.
        /// </summary>
        GameObject GetPooledObject()
        {
            for (int i = 0; i < Bullets.Count; i++)
            {
                if (!Bullets[i].activeInHierarchy)
                {
                    return Bullets[i];
                }
            }
            return null;
        }

        public void ShootingAction()
        {
            playerCtrl.PlayShooting();
            Debug.Log("ShootingAction()");
        }

        public void Shoot()
        {
            Debug.Log("Shoot()");
            var bullet = GetPooledObject();
            // If every bullet is active, the shot is dropped without any feedback.
            if (bullet == null) return;
            bullet.transform.position = targetShooting.position;
            bullet.transform.rotation = targetShooting.rotation;
            bullet.SetActive(true);
        }

    }

}
