/*
 * Runs the level-selection panel. ActivePanel fills every button from the module's profiles by
 * index. A chain of coroutines then plays the open sound, enables horizontal scrolling, unlocks
 * the buttons one at a time TimeLat apart, and scrolls toward the stored position of the current
 * level, highlighting its button on arrival. RemovePanel plays the closing sounds and disables the
 * buttons, and OnDisable resets buttons and scrolling to the locked state. LevelsObj,
 * ContViewPositions and ModuleLevels.Levels are indexed in parallel, so their entries must line
 * up.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace BookLevels
{
    public class GroupLevelButtons : MonoBehaviour
    {
        [Header("Levels Buttons")]
        public ModuleLevelsBook ModuleLevels;
        [Space(10)]
        [Tooltip("Tiempo de desplazamiento para indicar el nivel actual.")]
        public float TimeCurrentLevel;
        [Tooltip("Latencia de repeticion de la corrutina que posiciona el panel 'ContView'.")]
        public float TimeLat;

        [Header("UI")]
        public ScrollRect ContView;

        [Header("Audios")]
        public AudioSource AudioOpenMenu;
        public AudioSource AudioCloseMenu;
        public AudioSource AudioCard;
        public AudioSource AudioCloseCard;

        public ButtonLevelsObj[] LevelsObj = new ButtonLevelsObj[0];
        public Vector3[] ContViewPositions = new Vector3[0];

        /// <summary>
        /// LevelsObj[i] receives Levels[i], so Levels needs at least as many entries as LevelsObj.
        /// </summary>
        void SetLevels()
        {
            for (int i = 0; i < LevelsObj.Length; i++)
            {
                LevelsObj[i].DataCtrl.SetData(ModuleLevels.Levels[i]);
            }
        }

        /// <summary>
        /// The two coroutines run side by side: the menu sound plays after 0.5 s, while the cards
        /// close after TimeLat.
        /// </summary>
        public void RemovePanel()
        {
            StartCoroutine("_RemovePanel");
            StartCoroutine("_RemoveCards");
        }

        /// <summary>
        /// Plays the closing sound after TimeLat, disables every button, plays it again at once,
        /// and then plays it once more after 2 × TimeLat; with TimeLat 0.1 the sounds come at 0.1,
        /// 0.1 and 0.3 s.
        /// </summary>
        IEnumerator _RemoveCards()
        {
            yield return new WaitForSeconds(TimeLat);
            AudioCloseCard.Play();
            for (int i = 0; i < LevelsObj.Length; i++)
            {
                LevelsObj[i].button.interactable = false;
            }
            AudioCloseCard.Play();
            yield return new WaitForSeconds(TimeLat * 2);
            AudioCloseCard.Play();
        }

        IEnumerator _RemovePanel()
        {
            yield return new WaitForSeconds(0.5f);
            AudioCloseMenu.Play();
        }

        /// <summary>
        /// Running coroutines stop when the object is disabled, so the buttons and scrolling are
        /// forced back to the locked state here; _ActiveButtons turns them on again.
        /// </summary>
        void OnDisable()
        {
            for (int i = 0; i < LevelsObj.Length; i++)
            {
                if (LevelsObj[i].button.interactable)
                {
                    LevelsObj[i].button.interactable = false;
                }
            }
            if (ContView.horizontal)
            {
                ContView.horizontal = false;
            }
        }

        public void ActivePanel()
        {
            SetLevels();
            StartCoroutine("_ActivePanel");
        }

        /// <summary>
        /// The buttons begin unlocking at 0.7 s and the scroll to the current level starts at 1.0
        /// s, while the unlocking is still running.
        /// </summary>
        IEnumerator _ActivePanel()
        {
            AudioOpenMenu.Play();
            yield return new WaitForSeconds(0.7f);
            StartCoroutine("_ActiveButtons");
            yield return new WaitForSeconds(0.3f);
            StartCoroutine("_CheckCurrentLevels");
        }

        /// <summary>
        /// With five buttons and TimeLat 0.2, the last button becomes interactable 1.0 s after this
        /// coroutine starts.
        /// </summary>
        IEnumerator _ActiveButtons()
        {
            ContView.horizontal = true;

            for (int i = 0; i < LevelsObj.Length; i++)
            {
                yield return new WaitForSeconds(TimeLat);
                LevelsObj[i].button.interactable = true;
                AudioCard.Play();
            }
        }

        IEnumerator _CheckCurrentLevels()
        {
            bool PosIn = false;
            // GetCurrentLevel returns a 1-based level number, so 1 is subtracted to get the array
            // index; at least one level must be active, or the index is -1.
            int ArrayLevel = GetCurrentLevel() - 1;
            Vector3 TarPos = new Vector3(ContViewPositions[ArrayLevel].x, 0, 0);

            while (!PosIn)
            {
                // Once the module's last level is complete, no scroll happens at all.
                if (ModuleLevels.ModuleLevelsComplete()) { break; }

                // For example, with TimeCurrentLevel 50 and a deltaTime of 0.02, each pass moves
                // the content 16 units toward the target.
                float step = TimeCurrentLevel * Time.deltaTime * 16;
                ContView.content.anchoredPosition3D = Vector3.MoveTowards(ContView.content.anchoredPosition3D, TarPos, step);
                yield return new WaitForSeconds(TimeLat);

                // MoveTowards returns the target exactly once it lies within one step, so the
                // exact comparison on x is eventually met.
                if (ContView.content.anchoredPosition3D.x == ContViewPositions[ArrayLevel].x)
                {
                    yield return new WaitForSeconds(0.1f);
                    PosIn = true;
                    // Fires the button's own highlighted trigger on its animator to mark the
                    // current level.
                    LevelsObj[ArrayLevel].buttonAnim.SetTrigger(LevelsObj[ArrayLevel].button.animationTriggers.highlightedTrigger);
                }
            }
        }

        /// <summary>
        /// Returns the number of the last active profile among the first LevelsObj.Length entries;
        /// for example, if levels 1–3 are active it returns 3, and if none is active it returns 0.
        /// </summary>
        int GetCurrentLevel()
        {
            int currentLevel = 0;

            for (int i = 0; i < LevelsObj.Length; i++)
            {
                if (ModuleLevels.Levels[i].GetLevelActive())
                {
                    currentLevel = ModuleLevels.Levels[i].levelNumber;
                }
            }
            return currentLevel;
        }
    }

    /// <summary>
    /// Groups the references for one button. It is serializable so that LevelsObj can be edited as
    /// an array in the inspector.
    /// </summary>
    [System.Serializable]
    public class ButtonLevelsObj
    {
        [Header("Level Button")]
        public ButtonLevelDataControl DataCtrl;
        public Button button;
        public Animator buttonAnim;
    }
}
