/*
 * Keeps a pool of cloud effects that follow the player. ThrowClouds enables one free cloud and
 * runs a short curtain sequence: the curtain shows, OnCloseCurtain is raised after 0.2 s, and the
 * curtain hides 0.6 s later. Each cloud is given the player's character position and base
 * transform at Start, so the player control must already be assigned by then.
 * CloseEffect_CheatingClouds disables every active cloud at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace GameplayBasics
{
    /// <summary>
    /// Comportamiento del ataque de cubrimiento.
    /// </summary>
    public class CheatingActuator : MonoBehaviour
    {
        [Header("Player")]
        public RunnerCharacterControl playerCtrl;

        [Header("Cheating")]
        public GameObject cheatingObj;
        public GameObject cheatingCurtain;

        public UnityEvent OnCloseCurtain;

        [Space]
        public int CloudsAmount;

        public List<GameObject> Clouds;

        private void Start()
        {
            Clouds = new List<GameObject>();
            for (int i = 0; i < CloudsAmount; i++)
            {
                var cloudObj = Instantiate(cheatingObj);
                var cloud = cloudObj.GetComponent<CheatingClouds>();
                cloud.Target = playerCtrl.character.ObjectPos;
                cloud.TargetBase = playerCtrl.transform;
                cloudObj.SetActive(false);
                // The position set here is only a starting value. Once enabled, a cloud
                // repositions itself every physics step.
                cloudObj.transform.position = new Vector3(0, 0, 0);
                Clouds.Add(cloudObj);
            }
        }

        /// <summary>
        /// Returns the first inactive cloud, or null when every cloud is in use.
        /// </summary>
        GameObject GetPooledObject()
        {
            for (int i = 0; i < Clouds.Count; i++)
            {
                if (!Clouds[i].activeInHierarchy)
                {
                    return Clouds[i];
                }
            }
            return null;
        }

        IEnumerator _cheatingCurtain()
        {
            cheatingCurtain.SetActive(true);

            // Listeners on OnCloseCurtain run while the curtain is still showing. The whole
            // sequence lasts 0.8 s.
            yield return new WaitForSeconds(.2f);
            OnCloseCurtain.Invoke();

            yield return new WaitForSeconds(.6f);
            cheatingCurtain.SetActive(false);
        }

        #region ACTIONS

        /// <summary>
        /// Desactiva el efecto del ataque de cubrimiento.
        /// </summary>
        public void CloseEffect_CheatingClouds()
        {
            for (int i = 0; i < Clouds.Count; i++)
            {
                if (Clouds[i].activeInHierarchy)
                {
                    Clouds[i].SetActive(false);
                }
            }
        }

        /// <summary>
        /// Lanza una nube y emite el efecto de la cortina.
        /// </summary>
        public void ThrowClouds()
        {
            Debug.Log("ThrowClouds()");
            var cloudObj = GetPooledObject();
            // When no cloud is free, the curtain sequence does not run either.
            if (cloudObj == null) return;
            cloudObj.SetActive(true);
            StartCoroutine("_cheatingCurtain");
        }

        #endregion
    }
}
