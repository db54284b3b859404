/*
 * Connects the settings menu to the game. At Start it shows the saved noise flag on the toggle
 * button and enables or disables the NoiseAndScratches effect to match. The language buttons
 * switch languageObject and raise updateActiveTexts so visible texts refresh, and the noise toggle
 * applies the effect and persists the flag through BasicSettings.Save.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityStandardAssets.ImageEffects;

namespace GameSettings
{
    public class GameSettingsManager : MonoBehaviour
    {
        [Header("Datos del Modulo")]
        public GameSettingsCtrl gameSettings;

        [Header("Objects")]
        public Flex.ButtonToggleOnEvent NoiseBtn;
        public NoiseAndScratches Noise;  

        [Header("Language")]
        public UnityEvent updateActiveTexts; 

        // Start is called before the first frame update
        void Start()
        {
            bool NoiseActive = gameSettings.basicSettings.Data1.NoiseEffect;
            NoiseBtn.SetAppearance(NoiseActive);
            SetNoise(NoiseActive);
        }

        /// <summary>
        /// Idioma Ingles. 
        /// </summary>
        public void Set_English()
        {
            ChangeLanguage(LanguageCodes.EN);
        }

        /// <summary>
        /// Idioma Español.
        /// </summary>
        public void Set_Spanish()
        {
            ChangeLanguage(LanguageCodes.ES);
        }

        void ChangeLanguage(LanguageCodes Code)
        {
            // The cast goes by underlying number, so LanguageCodes and Language.Codes must keep EN
            // and ES at the same values for the mapping to hold.
            gameSettings.languageObject.SetNew((Language.Codes)Code);
            updateActiveTexts.Invoke();
        }
        public void UpdateTextActive()
        {
            updateActiveTexts.Invoke();
        }

        void SetNoise(bool State)
        {
            if (State == true)
                Noise.enabled = true;
            else
                Noise.enabled = false;
        }

        /// <summary>
        /// Data1 - Noise
        /// </summary>
        public void Set_Data1_Noise(bool Activity)
        {
            // The effect changes at once and the flag is saved immediately, which also rewrites
            // the NoiseEffectEnabled PlayerPrefs key.
            SetNoise(Activity);
            if(Activity == true)
            {
                gameSettings.basicSettings.Data1.NoiseEffect = true;
                gameSettings.basicSettings.Save();
            }
            else
            {
                gameSettings.basicSettings.Data1.NoiseEffect = false;
                gameSettings.basicSettings.Save();
            }
        }
    }
}
