/*
 * Fades Indicator's colour in on enable or Active and out on Remove, which then deactivates the
 * object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CardIndicatorSelectedSlot : MonoBehaviour
{
    [Header ("Indicator Data")]
    public UnityEngine.UI.Image Indicator;
    public Color colorBase;
    public Color colorAlfa;

    void OnEnable() {

        this.Active();
    }

    public void Active () {

        StartCoroutine(FadeColor(colorAlfa, colorBase, false));
    }

    public void Remove() {

        StartCoroutine(FadeColor(colorBase, colorAlfa, true));
    }

    IEnumerator FadeColor(Color From, Color To, bool remove) {

        float transitionRate = 0;
        Color newColor = new Color(0, 0, 0, 0);

        // Each frame adds deltaTime plus 0.1, and Lerp clamps values above 1. At 60 fps, about
        // 0.117 is added per frame, so the colour reaches To on the 10th frame and the loop ends
        // after 13.
        while (transitionRate < 1.5f) {

            newColor = Color.Lerp(From, To, transitionRate);
            Indicator.color = newColor;
            transitionRate += (Time.deltaTime + 0.1f);

            yield return null;
        }

        yield return null;

        if (remove) {

            this.gameObject.SetActive(false);
        }
    }
}
