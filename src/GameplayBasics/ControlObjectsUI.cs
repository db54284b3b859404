/*
 * Prepares the UI layer at scene start: Awake deactivates the listed objects, then Start turns off
 * blur and shows the fade and main menu.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

namespace GameplayBasics
{
    public class ControlObjectsUI : MonoBehaviour
    {
        [Header("Objects")]
        public GameObject FadeOut;
        public GameObject[] Inactive = new GameObject[] { };
        public GameObject MainMenu;
        [Space]
        public BlurOptimized Blur;

        private void Awake()
        {
            for (int i = 0; i < Inactive.Length; i++)
            {
                Inactive[i].SetActive(false);
            }
        }

        /// <summary>
        /// Start runs after every Awake, so objects listed in Inactive but also set here are shown
        /// again.
        /// </summary>
        private void Start()
        {
            Blur.enabled = false;
            FadeOut.SetActive(true);
            MainMenu.SetActive(true);
        }

        public void SetBlur(bool State)
        {
        }
    }
}
