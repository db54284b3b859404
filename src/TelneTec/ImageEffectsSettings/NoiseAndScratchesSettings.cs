/*
 * Holds starting values for a noise-and-scratches effect as a data asset: monochrome flag, grain
 * intensity range and size, scratch intensity range, frame rate and jitter, and the grain texture.
 * The Range attributes limit only the values set in the inspector.
 */
using UnityEngine;

namespace TelneTec.ImageEffectsSettings
{
    [CreateAssetMenu(menuName = "Flex UI/Data Configuration/ScratchSettings")]
    public class NoiseAndScratchesSettings : ScriptableObject
    {
        [Header("Datos Iniciales")]
        public bool Monochrome;
        [Range(0, 1)]
        public float GrainIntesityMin;
        [Range(0, 1)]
        public float GrainIntesityMax;
        [Range(0.1f, 50)]
        public float GrainSize;
        [Range(0, 5)]
        public float ScratchIntesityMin;
        [Range(0, 5)]
        public float ScratchIntesityMax;
        [Range(1, 30)]
        public float ScratchFps;
        [Range(0, 1)]
        public float ScratchJitter;
 
        public Texture Grain;
    }
}
