// Stand-in for the Standard Assets image effects (not their code): the two camera effects the game
// switches on and off and configures. They hold their settings; nothing is rendered.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class BlurOptimized : MonoBehaviour
    {
        public int downsample = 1;
        public float blurSize = 3.0f;
        public int blurIterations = 2;
    }

    public class NoiseAndScratches : MonoBehaviour
    {
        public bool monochrome = true;
        public float grainIntensityMin = 0.1f;
        public float grainIntensityMax = 0.2f;
        public float grainSize = 2.0f;
        public float scratchIntensityMin = 0.05f;
        public float scratchIntensityMax = 0.25f;
        public float scratchFPS = 10.0f;
        public float scratchJitter = 0.01f;
        public Texture grainTexture;
    }
}
