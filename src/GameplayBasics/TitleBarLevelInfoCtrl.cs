/*
 * Shows the current level number when the title bar is enabled, and reveals the final vignettes
 * button on the module's last level once every level in it is complete. Removal is split in two:
 * _Remove plays the quit animation, and RemoveObject deactivates the bar.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using TelneTec;

namespace GameplayBasics
{
    public class TitleBarLevelInfoCtrl : MonoBehaviour
    {
        [Header("Data")]
        public LevelEnvironmentSettings LevelSettings;
        [Space(10)]
        public Image CoverLevel;
        public Text CurrentEpisodeName;
        public Text CurrentArcName;
        public Text LevelNumer;
        [Space]
        public AnimationProperties Anim;
        [Space]
        public PanelsBasedButton FinalVignettes;


        private void OnEnable()
        {
            SetData();
            ShowFinalVignettes();
        }

        public void SetData()
        {
            LevelNumer.text = LevelSettings.LevelNumber.ToString();
        }

        public void Remove()
        {
            StartCoroutine("_Remove");
        }

        /// <summary>
        /// Waits TimeToQuit after the trigger but leaves the bar active, so RemoveObject is the
        /// step that hides it.
        /// </summary>
        private IEnumerator _Remove()
        {
            if (FinalVignettes.gameObject.activeSelf)
            {
                FinalVignettes.Remove();
            }

            Anim.Anim.SetTrigger(Anim.QuitAnim);

            yield return new WaitForSecondsRealtime(Anim.TimeToQuit);
        }

        public void RemoveObject()
        {
            this.gameObject.SetActive(false);
        }

        private void ShowFinalVignettes()
        {
            // All three conditions must hold. The activeSelf check keeps repeated enables from
            // re-showing a button that is already visible.
            if ((LevelSettings.levelNumber == LevelSettings.CurrentModule.GetNumberLastLevel()) && LevelSettings.CurrentModule.ModuleLevelsComplete() && !FinalVignettes.gameObject.activeSelf)
            {
                FinalVignettes.gameObject.SetActive(true);
            }
        }
    }
}
