using UnityEngine;

namespace GameplayBasics
{
    /// <summary>
    /// Activa o desactiva todos los GameObject que involucra el perfil del objeto para las obstaculos y plataformas.
    /// </summary>
    public class ObstacleStatusRestorer : MonoBehaviour
    {
        public GameObject[] obstacleObjects = new GameObject[0];

        [Header("Status Restorer")]
        public bool ActiveObjects;

        private void OnEnable()
        {
            SetDefaultOptions();
        }

        public void SetDefaultOptions()
        {
            for (int i = 0; i < obstacleObjects.Length; i++)
            {
                obstacleObjects[i].SetActive(ActiveObjects);
            }
        }

        private void OnDisable()
        {

        }
    }

}
