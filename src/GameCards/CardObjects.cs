using UnityEngine;

namespace GameCards
{
    /// <summary>
    /// Elementos que puede afectar la Tarjeta en Gameplay
    /// </summary>
    [System.Serializable]
    public class CardObjects
    {
        [SerializeField]
        protected bool use;
        public CardHasObjectInWay[] Object;
        
        public bool Use { get { return this.use; } }

        public int Amount { get { return this.Object.Length; } }

    }
}
