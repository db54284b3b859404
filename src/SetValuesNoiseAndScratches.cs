/*
 * Copies every NoiseAndScratchesSettings field into the NoiseEffect component once at Start, in
 * the editor too through ExecuteInEditMode. Changes made afterwards are not applied until Start
 * runs again.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using TelneTec;
using ImageEffectsSettings = TelneTec.ImageEffectsSettings;

[ExecuteInEditMode]
public class SetValuesNoiseAndScratches : MonoBehaviour {

    public NoiseAndScratches NoiseEffect;
    public ImageEffectsSettings.NoiseAndScratchesSettings NoiseSettings;

    void Start() {


        NoiseEffect.monochrome = NoiseSettings.Monochrome;

        NoiseEffect.grainIntensityMin = NoiseSettings.GrainIntesityMin;
        NoiseEffect.grainIntensityMax = NoiseSettings.GrainIntesityMax;
        NoiseEffect.grainSize = NoiseSettings.GrainSize;

        NoiseEffect.scratchIntensityMin = NoiseSettings.ScratchIntesityMin;
        NoiseEffect.scratchIntensityMax = NoiseSettings.ScratchIntesityMax;

        NoiseEffect.scratchFPS = NoiseSettings.ScratchFps;
        NoiseEffect.scratchJitter = NoiseSettings.ScratchJitter;

        // The texture is assigned by reference, so the effect and the settings share one texture
        // object.
        NoiseEffect.grainTexture = NoiseSettings.Grain;

    }
}
