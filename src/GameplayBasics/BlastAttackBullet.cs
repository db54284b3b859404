/*
 * Moves an enabled bullet forward each physics step and disables it after a fixed lifetime or when
 * it hits a tagged collider, which returns it to the shooter's pool. A hit passes the collider's
 * tag, the bullet's position and the struck object to the collision-events handler that the
 * shooter supplied.
 */
using System.Collections;
using UnityEngine;

namespace GameplayBasics
{
    /// <summary>
    /// Comportamiento de las balas del ataque de disparo.
    /// </summary>
    public class BlastAttackBullet : MonoBehaviour
    { 
        [Header("Blast Attack Bullet")]
        public float ActiveTime;

        public float Speeds;

        public AudioSource blastAttackSound;

        private BlastAttackCollisionEvents collEvents;
        public BlastAttackCollisionEvents CollEvents
        {
            set { collEvents = value; }
        }

        /// <summary>
        /// This runs every time the bullet is re-enabled from the pool, so the sound, the movement
        /// and the lifetime all restart for each shot. Disabling the object stops these coroutines.
        /// </summary>
        private void OnEnable()
        {
            blastAttackSound.Play();
            StartCoroutine("_Move");
            StartCoroutine("_Destroy");
        }

        private void OnTriggerEnter(Collider other)
        {
            // Untagged colliders and the closed-area tag are passed through: they are not reported
            // and they do not stop the bullet.
            if (other.tag != "Untagged" && other.tag != "TrainingArea/ClosedArea")
            {
                collEvents.DetectedCollision(other.tag, transform.position, other.gameObject);
                gameObject.SetActive(false);
            }
        }

        IEnumerator _Move()
        {
            while (true)
            {
                yield return new WaitForFixedUpdate();
                // Vector3.forward in world space moves the bullet along world +Z, whatever
                // rotation was set when it was fired.
                transform.Translate(Vector3.forward * Time.deltaTime * Speeds, Space.World);
            }
        }

        IEnumerator _Destroy()
        {
            yield return new WaitForSeconds(ActiveTime);
            gameObject.SetActive(false);
        }
    }
}
