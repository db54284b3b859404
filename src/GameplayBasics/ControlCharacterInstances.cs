/*
 * Chooses and spawns the player's character when the scene loads. It reads the saved primary
 * character name, maps it to a ListCharactersUse value by comparing it against each known
 * character's name, sends that character's profile to the status UI, and hands an instance of the
 * matching prefab to RunnerCharacterControl. A test toggle bypasses all of this.
 */
using UnityEngine;
using System;
using CharacterActivities;
using CharacterActivities.CharacterData;

namespace GameplayBasics
{
    public class ControlCharacterInstances : MonoBehaviour
    {
        [Header("Active Character")]
        public PlayerDataContainerCharacters playerDataContainer;
        public RunnerCharacterControl CharacterCtrl;
        public PlayerStatusCtrl playerStatus;

        [Header("Objects Characters")]
        public FormatCharacterInstanceObjects[] ListCharacters;

        [Header("Test Character")]
        public bool UseTests;
        public GameObject TestCharacter;


        private string ChName
        {
            get
            {
                return playerDataContainer.PrimaryCharacter.NameCharacter;
            }
        }


        /// <summary>
        /// Character data must be loaded before SetCharacter reads the primary character's name.
        /// </summary>
        private void Awake()
        {
            playerDataContainer.LoadCharacterData();
            SetCharacter();
        }

        public void SetCharacter()
        {
            if (UseTests)
            {
                CharacterCtrl.SetCharacter(TestCharacter);

                return;
            }

            SetProfile(GetCharacter(ChName));

            // The name is mapped a second time here, and the result matches the earlier mapping
            // because ChName is read from the same data.
            GameObject newCharacter = Instantiate(CharacterObj(GetCharacter(ChName)));
            CharacterCtrl.SetCharacter(newCharacter);
        }

        /// <summary>
        /// Falls back to the first entry when no entry matches, so ListCharacters must not be
        /// empty.
        /// </summary>
        private GameObject CharacterObj(ListCharactersUse characterUse)
        {
            for (int i = 0; i < ListCharacters.Length; i++)
            {
                if (characterUse == ListCharacters[i].Character)
                {
                    return ListCharacters[i].Prefab;
                }
            }

            return ListCharacters[0].Prefab;
        }

        private ListCharactersUse GetCharacter(string nameCh)
        {
            if (nameCh == playerDataContainer.Characters.Bite.Name)
            {
                return ListCharactersUse.Bite;
            }
            else if (nameCh == playerDataContainer.Characters.Dargy.Name)
            {
                return ListCharactersUse.Dargy;
            }
            else if (nameCh == playerDataContainer.Characters.Lilith.Name)
            {
                return ListCharactersUse.Lilith;
            }
            else if (nameCh == playerDataContainer.Characters.MrLeo.Name)
            {
                return ListCharactersUse.MrLeo;
            }
            else if (nameCh == playerDataContainer.Characters.Owen.Name)
            {
                return ListCharactersUse.Owen;
            }

            return ListCharactersUse.Bite;
        }

        private void SetProfile(ListCharactersUse character)
        {
            for (int i = 0; i < ListCharacters.Length; i++)
            {
                if(character == ListCharacters[i].Character)
                {
                    playerStatus.SetAgentData(ListCharacters[i].characterProfile.Name, ListCharacters[i].characterProfile.VisualElements.CharacterProfile);
                }
            }
        }
    }

    [Serializable]
    public class FormatCharacterInstanceObjects
    {
        public MonstersCharacterProfile characterProfile;
        public ListCharactersUse Character;
        public GameObject Prefab;
    }
}
