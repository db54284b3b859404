/*
 * Turns a bullet hit, identified by the struck object's tag, into an explosion effect and a sound,
 * and usually deactivates the struck object. Each of the three explosion kinds is a single
 * instance created at Start and reused by moving it and enabling it again. Tags are tested in a
 * fixed order: game objectives from a tag list, then a hard-coded set of destructible
 * training-area tags, then test dummies from a tag list. Any other tag gets the null explosion and
 * the object stays active.
 */
using UnityEngine;
using UnityEngine.Events;

namespace GameplayBasics
{
    /// <summary>
    /// Gestiona los eventos de deteccion de colisión del ataque de disparo.
    /// </summary>
    public class BlastAttackCollisionEvents : MonoBehaviour
    {
        [Header("BlastAttack Collision Events")]
        public GameObject destructiveExplosion;
        /// <summary>
        /// Scene instance of destructiveExplosion, reused for every big explosion.
        /// </summary>
        private GameObject DExplosion;
        public GameObject SmallDestExplosion;
        /// <summary>
        /// Scene instance of SmallDestExplosion, reused for every small explosion.
        /// </summary>
        private GameObject SmallDestExp;
        public GameObject noExplosion;
        /// <summary>
        /// Scene instance of noExplosion, reused for hits on unrecognised tags.
        /// </summary>
        private GameObject nullExplosion;

        [Space]
        public ListTagsInObjects ObjectivesGame;
        public ListTagsInObjects Obstacles;
        public ListTagsInObjects TestDummys;

        [Header("Audios")]
        public AudioSource audioExp;
        public AudioSource audioMiniExp;
        public AudioSource audioNullExp;

        [Space]
        public UnityEvent OnDestroyedTarget;

        void Start()
        {
            DExplosion = Instantiate(destructiveExplosion);
            DExplosion.SetActive(false);

            nullExplosion = Instantiate(noExplosion);
            nullExplosion.SetActive(false);

            SmallDestExp = Instantiate(SmallDestExplosion);
            SmallDestExp.SetActive(false);
        }

        /// <summary>
        /// Metodo principal para gestionar la detección de colisiones.
        /// En caso de ser un objetivo del juego -> Action
        /// En caso de ser un objeto destructible -> Action
        /// En caso de ser un dummy de prueba -> Action
        /// </summary>
        /// <param name="objective"></param>
        /// <param name="pos"></param>
        /// <param name="obs"></param>
        public void DetectedCollision(string objective, Vector3 pos, GameObject obs)
        {
            // Objective tags win: a tag that is both in ObjectivesGame and in the destructible set
            // is handled as an objective.
            if (GameObjective(objective))
            {
                OnDestroyedTarget.Invoke();
                // Only these two objective tags produce an explosion. Any other objective tag
                // still raises the event and deactivates the object, but shows no effect.
                if (objective == "ObjectivesGame/Dianas")
                {
                    SmallExplosion(objective, pos, obs.transform.position);
                }
                if (objective == "ObjectivesGame/DroneDianas")
                {
                    BigExplosion(objective, pos, obs.transform.position);
                }
                obs.SetActive(false);
            }
            else if (DestructibleObject(objective))
            {
                BigExplosion(objective, pos, obs.transform.position);
                obs.SetActive(false);
            }
            else if (IsTestDummy(objective))
            {
                // A dummy tag other than Red or Blue produces nothing, and the object stays
                // active.
                if (objective == "TestDummy/Red")
                {
                    BigExplosion(objective, pos, obs.transform.position);
                    obs.SetActive(false);
                }
                if (objective == "TestDummy/Blue")
                {
                    SmallExplosion(objective, pos, obs.transform.position);
                    obs.SetActive(false);
                }
            }
            else
            {
                // The struck object is not deactivated here; it only gets the null effect and
                // sound.
                NullExplosion(objective, pos, obs.transform.position);
            }
        }

        private void BigExplosion(string objective, Vector3 pos, Vector3 obspos)
        {
            audioExp.Play();
            DExplosion.transform.position = SetExplosionPosition(objective, pos, obspos);
            DExplosion.SetActive(true);
        }

        private void SmallExplosion(string objective, Vector3 pos, Vector3 obspos)
        {
            audioMiniExp.Play();
            SmallDestExp.transform.position = SetExplosionPosition(objective, pos, obspos);
            SmallDestExp.SetActive(true);
        }

        private void NullExplosion(string objective, Vector3 pos, Vector3 obspos)
        {
            audioNullExp.Play();
            nullExplosion.transform.position = SetExplosionPosition(objective, pos, obspos);
            nullExplosion.SetActive(true);
        }

        Vector3 SetExplosionPosition(string objective, Vector3 pos, Vector3 obspos)
        {
            // Objectives and destructibles use the hit point's X and Y with the struck object's Z.
            // For example, a hit at (1,2,10) on an object at z=12 gives (1,2,12).
            if (DestructibleObject(objective) || GameObjective(objective))
            {
                return new Vector3(pos.x, pos.y, obspos.z);
            }
            else if (objective == "Tunnel Port")
            {
                return new Vector3(pos.x, pos.y, pos.z);
            }
            else
            {
                // Every other case, such as dummies and null hits, uses the object's Z minus 0.5.
                // An object at z=12 gives z=11.5.
                return new Vector3(pos.x, pos.y, obspos.z - .5f);
            }
        }

        bool GameObjective(string objective)
        {
            // This is an exact string comparison against each entry, so tags must match exactly,
            // including case.
            for (int i = 0; i < ObjectivesGame.TagObject.Length; i++)
            {
                if (objective == ObjectivesGame.TagObject[i])
                {
                    return true;
                }
            }
            return false;
        }

        bool IsTestDummy(string obs)
        {
            // This is the same exact-match scan, run over the test dummy list.
            for (int i = 0; i < TestDummys.TagObject.Length; i++)
            {
                if (obs == TestDummys.TagObject[i])
                {
                    return true;
                }
            }
            return false;
        }

        bool DestructibleObject(string obs)
        {
            // The destructible tags are hard-coded rather than read from the Obstacles list. A new
            // destructible type needs its own branch here.
            if (obs == "TrainingArea/HighWoodPost")
            {
                return true;
            }
            else if (obs == "TrainingArea/ClosedWallWood")
            {
                return true;
            }
            else if (obs == "TrainingArea/DroneObstruction")
            {
                return true;
            }
            else if (obs == "TrainingArea/HighWoodBlock")
            {
                return true;
            }
            else if (obs == "TrainingArea/TargetTypeDiana")
            {
                return true;
            }
            return false;
        }
    }
}
