using UnityEngine;
using System.Collections.Generic;

namespace GameplayBasics
{
    [CreateAssetMenu(menuName = "Modules/Gameplay Basics/Nests Obstacles")]
    public class NestsObstacleSequencesLevels : ScriptableObject
    {
        //*NOTES*  
        /// <summary>
        /// This Scriptable Object is Designed with the Idea to let ready the random possibilities. 
        /// Make Lobby a whole Space, then the STK, then the Intermediate and finally the last STK.
        /// </summary>

        [Header("Group Spaces")]

        [Tooltip("Al Menos 4 combinaciones")]
        public List<GameObject> LobbySequences;
        [Tooltip("Al Menos 4 combinaciones")]
        public List<GameObject> StartSequence;
        [Tooltip("Al Menos 10 combinaciones")]
        public List<GameObject> IntermediateSequence;
        [Tooltip("Al Menos 4 combinaciones")]
        public List<GameObject> SequencesObjectives;
        [Tooltip("Al Menos 4 combinaciones")]
        public List<GameObject> FinalSequence;
    }
}
