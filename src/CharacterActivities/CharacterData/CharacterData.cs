/*
 * Describes the playable characters. It holds a per-character availability flag, the scene object
 * and hips transform of each character in agent selection, and the saved choice as a name string
 * plus a skin id.
 */
using System;
using UnityEngine;

namespace CharacterActivities.CharacterData
{
    [Serializable]
    public struct CharacterAvailabilityIndex
    {
        /// <summary>
        /// There is one flag for each ListCharactersUse member, with the same names. Adding a
        /// character needs both a new field here and a new enum member.
        /// </summary>
        public bool Bite;
        public bool Dargy;
        public bool Lilith;
        public bool MrLeo;
        public bool Owen;
    }

    [Serializable]
    public struct CharacterContainerObjectAgentSelection
    {
        [Header("Character")]
        public int IndexNumber;

        public ListCharactersUse Used;
        public GameObject Object;
        public Transform Hips;
    }

    public enum ListCharactersUse
    {
        Bite = 0,
        Dargy = 1,
        Lilith = 2,
        MrLeo = 3,
        Owen = 4,
    }

    [Serializable]
    public struct SavedDataSelectedCharacter
    {
        public string NameCharacter;
        public int SkinID;
    }
}
