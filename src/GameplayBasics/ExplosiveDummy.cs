using UnityEngine;

namespace GameplayBasics
{
    /// <summary>
    /// Habilita el funcionamiento del dummy explosivo.
    /// </summary>
    public class ExplosiveDummy : MonoBehaviour
    {
        [Header("ExplosiveDummy")]
        public GameObject DynamitedObject;

        private void OnDisable()
        {
            DynamitedObject.SetActive(false);
        }
    }

}
