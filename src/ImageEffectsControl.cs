/*
 * Turns the blur and noise image effects on or off. Each setter copies its flag into the matching
 * component's enabled state, so true turns the effect on and false turns it off.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using TelneTec;

public class ImageEffectsControl : MonoBehaviour {
    [Header("Effects")]
    public BlurOptimized Blur;
    public NoiseAndScratches Noise;

    public void SetBlur(bool State) {

        if (State) {

            Blur.enabled = true;

        } else
        if (!State) {

            Blur.enabled = false;

        }
    }

    public void SetNoise(bool State) {

        if (State) {

            Noise.enabled = true;

        } else
        if (!State) {

            Noise.enabled = false;

        }
    }
}
