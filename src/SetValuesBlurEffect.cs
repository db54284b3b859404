/*
 * Copies downsample, blur size and iterations from BlurSettings into BlurEffect once at Start;
 * ExecuteInEditMode makes that happen in the editor too.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using TelneTec;
using ImageEffectsSettings = TelneTec.ImageEffectsSettings;

[ExecuteInEditMode]
public class SetValuesBlurEffect : MonoBehaviour {

    public BlurOptimized BlurEffect;
    public ImageEffectsSettings.BlurSettings BlurSettings;


    void Start() {

        BlurEffect.downsample = BlurSettings.DownSample;
        BlurEffect.blurSize = BlurSettings.BlurSize;
        BlurEffect.blurIterations = BlurSettings.BlurIterations;

    }

}
