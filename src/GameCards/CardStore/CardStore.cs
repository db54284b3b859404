/*
 * ActiveCardsInStore holds one string for each store card. CardHasObjectInWay matches a scene
 * object by its tag and records how the card reacts to it, either filling its load or activating.
 */
using System;
using UnityEngine;

namespace GameCards.CardStore 
{
    [Serializable]
    public struct ActiveCardsInStore
    {
        public string BlastAttack;
        public string Cheating;
        public string KeepPlaying;
        public string SpeedUp;
        public string ScoreBoost;
        public string x2Coins;
    }
}

namespace GameCards
{
    [Serializable]
    public struct CardHasObjectInWay
    {
        [Header("Datos del Objeto")]
        public string Tag;
        
        /// <summary>
        /// The enum is nested, so code outside this struct refers to it as
        /// CardHasObjectInWay.ReactionObj.
        /// </summary>
        public enum ReactionObj { FillTheLoad = 0, ActivateCard = 1, }
        public ReactionObj Reaction;
    }
}
