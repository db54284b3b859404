/*
 * Drives one level button in the book's level menu. SetData caches a level profile and chooses the
 * sprite, the lock overlay and the progress fill from the profile's Active flag and its
 * completion. OnPress later reads that cached profile, so SetData must run first. An active level
 * plays a sound, hands its number to the module's level environment, shows the loading screen and
 * starts loading the profile's scene. A locked level only plays the locked sound.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BookLevels
{
    public class ButtonLevelDataControl : MonoBehaviour
    {
        [Header("UI Elements")]
        public Text number;
        public Image ProgressImage;

        [Space(10)]
        public GameObject progresObj;
        public GameObject levelLockedObj;

        [Space(10)]
        public Image levelImage;
        public Sprite levelLocked;
        public Sprite levelActive;
        public Sprite levelComplete;

        [Header("Audios")]
        public AudioSource AudioLocked;
        public AudioSource AudioActive;

        [Space(10)]
        public ModuleLevelsBook ModuleLevels;
        public LoadingScreenControl loadingScreen;

        /// <summary>
        /// Set by SetData and read by OnPress; it stays null until SetData has run.
        /// </summary>
        SimpleBookLevelProfile localLevel;

        public void SetData(SimpleBookLevelProfile Level)
        {
            localLevel = Level;
            number.text = Level.levelNumber.ToString();

            if (Level.GetLevelActive())
            {
                levelLockedObj.SetActive(false);

                if (Level.Progress.Complete())
                {
                    // Nivel completo.
                    levelImage.sprite = levelComplete;
                    progresObj.SetActive(false);
                }
                else
                {
                    // Nivel activo.
                    levelImage.sprite = levelActive;
                    // This branch only runs while the state is below 1, so the fill never shows
                    // full; for example, a state of 0.4 fills 40% of the image.
                    ProgressImage.fillAmount = Level.GetLevelProgress();
                    progresObj.SetActive(true);
                }
            }
            else
            {
                // Nivel bloqueado.
                levelLockedObj.SetActive(true);
                progresObj.SetActive(false);
                levelImage.sprite = levelLocked;
            }
        }

        public void OnPress()
        {
            if (localLevel.GetLevelActive())
            {
                // Open
                AudioActive.Play();

                // The level number reaches the module's environment settings before the scene load
                // begins.
                ModuleLevels.SetLevelEnvironment(localLevel.levelNumber);
                loadingScreen.gameObject.SetActive(true);
                loadingScreen.LoadLevel(localLevel.SceneOpen.GetSceneName());
            }
            else
            {
                // Locked
                AudioLocked.Play();
            }
        }
    }
}
