/*
 * Runs the character card list of the selection screen and hands card presses to
 * AgentSelectionControl. ActiveButtons reveals the cards one at a time, and RemoveButtons takes
 * them away in reverse order. Both coroutines light or clear the selected indicator by comparing
 * each card's CharacterCard with AgentCtrl.SelectedCharacter.
 */
using UnityEngine;
using UnityEngine.UI;

using CharacterActivities.CharacterData;

using TelneTec;


namespace CharacterActivities.AgentSelectionUI
{
    public class AgentsListControl : MonoBehaviour
    {
        [Header("Data")]
        public AgentSelectionControl AgentCtrl;

        [Header("Buttons by Characters")]
        public CharacterViewCard[] CardBtn = new CharacterViewCard[0];

        [Header("Animation")]
        public Animator Anim;
        public string AnimQuit;
        public GameObject ScrollBar;

        [Header("Audios")]
        public AudioSource AudioOpenCards;
        public AudioSource AudiocloseCards;
        public AudioSource AudioPressCards;

        public ListTimesForFlexMenus FlexTimes;

        /// <summary>
        /// Hides the scroll bar and every selected indicator at startup, so the indicator is only
        /// shown again by ActiveButtons.
        /// </summary>
        private void Awake()
        {
            ScrollBar.SetActive(false);

            RemoveAllButtons();
        }

        /// <summary>
        /// Clears only the selected indicators. The cards' interactable state and the separators
        /// are left as they are.
        /// </summary>
        public void RemoveAllButtons()
        {
            for (int i = 0; i < CardBtn.Length; i++)
            {
                CardBtn[i].ActiveInd.SetActive(false);
            }
        }

        public void ActiveButtons()
        {
            StartCoroutine("ActiveButtons_Corr");
        }

        /// <summary>
        /// Each card plays the open sound, becomes clickable and shows its separator if it has one.
        /// It then waits 0.04 s, so with 10 cards the reveal takes about 0.4 s.
        /// </summary>
        private System.Collections.IEnumerator ActiveButtons_Corr()
        {
            for(int i = 0; i < CardBtn.Length; i++)
            {
                AudioOpenCards.Play();

                CardBtn[i].Card.interactable = true;

                if (CardBtn[i].Separator.Use && CardBtn[i].Separator.Sep_Object != null)
                {
                    CardBtn[i].Separator.Sep_Object.SetActive(true);
                }
                if (CardBtn[i].CharacterCard == AgentCtrl.SelectedCharacter)
                {
                    CardBtn[i].ActiveInd.SetActive(true);
                }

                yield return new WaitForSeconds(0.04f);
            }
        }

        public void RemoveButtons()
        {
            Anim.SetBool(AnimQuit, true);
            StartCoroutine("RemoveButtons_Corr");
        }

        /// <summary>
        /// Walks from the last card to the first. Only cards with a separator wait 0.2 s for its
        /// quit animation and play the close sound, so cards without one are turned off with no
        /// delay.
        /// </summary>
        private System.Collections.IEnumerator RemoveButtons_Corr()
        {
            for (int i = CardBtn.Length-1; i > -1; i--)
            {
                CardBtn[i].Card.interactable = false;

                if (CardBtn[i].Separator.Use && CardBtn[i].Separator.Sep_Object != null)
                {
                    CardBtn[i].Separator.Sep_Anim.SetBool(CardBtn[i].Separator.Sep_QuitAnim, true);

                    yield return new WaitForSeconds(0.2f);

                    AudiocloseCards.Play();

                    CardBtn[i].Separator.Sep_Object.SetActive(false);
                }
                if(CardBtn[i].CharacterCard == AgentCtrl.SelectedCharacter)
                {
                    CardBtn[i].ActiveInd.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Index is used as a position in AgentCtrl.CharactersOnStage, so card indexes must follow
        /// the stage order. The viewer index is stored first so that later Previous/Next steps
        /// start from this character.
        /// </summary>
        public void ActiveCharacter_OnStage(int Index)
        {
            AudioPressCards.Play();

            AgentCtrl._ActiveCharacterViewer = Index;

            Debug.Log(Index.ToString());
            Debug.Log(AgentCtrl._ActiveCharacterViewer.ToString());

            AgentCtrl.DirectCharacterActivation(Index);
        }
    }
}
