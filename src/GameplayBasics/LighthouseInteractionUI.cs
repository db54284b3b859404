/*
 * Holds one serialized flag, exposed through a read-write property, marking whether UI interaction
 * is under way.
 */
using UnityEngine;


namespace GameplayBasics
{
    public class LighthouseInteractionUI : MonoBehaviour
    {

        [Header("Interaccion con UI")]
        [SerializeField]
        private bool interacting;

        public bool Interacting
        {
            get { return interacting; }
            set { interacting = value; }
        }

    }
}
