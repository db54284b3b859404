/*
 * Applies the saved noise-effect flag from BasicSettings to a NoiseAndScratches component once at
 * Start, logging the value applied; later changes to the flag are not picked up here.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

namespace GameSettings
{
    public class SetGameSettingsManager : MonoBehaviour
    {
        [Header("Datos del Modulo")]
        public GameSettingsCtrl gameSettings;

        [Header("Objects")]
        public NoiseAndScratches Noise;

        // Start is called before the first frame update
        void Start()
        {
            // Reads Data1 as it stands at Start, so the settings must already be loaded for the
            // saved value to take effect.
            SetNoise(gameSettings.basicSettings.Data1.NoiseEffect);
        }

        void SetNoise(bool State)
        {
            if (State == true)
            {
                Debug.Log("Noise : " + State);
                Noise.enabled = true;
            }
            else
            {
                Debug.Log("Noise : " + State);
                Noise.enabled = false;
            }
        }
    }
}
