/*
 * Freezes game time briefly, then eases it back to normal speed. ScaleTime holds a full stop for
 * 0.2 real seconds, restarts at 0.03 and smooths up over 0.025. FadeTimeScale starts from zero and
 * smooths up over 0.05.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class TimePauseEffect : MonoBehaviour{
    /// <summary>
    /// SmoothDamp velocity, which carries over between runs because nothing resets it.
    /// </summary>
    private float vel = 1f;
    private float smoothedScale;
    private float timeDur;
    private bool fade;

    public void ScaleTime(){
        fade = false;
        timeDur = 0.025f;
        StartCoroutine("_ScaleTime");
    }

    public void FadeTimeScale(){
        fade = true;
        timeDur = 0.05f;
        StartCoroutine("_ScaleTime");
    }

    IEnumerator _ScaleTime(){
        Time.timeScale = 0;
                        
        if(!fade){
            yield return new WaitForSecondsRealtime(0.2f);
            Time.timeScale = 0.03f;
        }
        
        // SmoothDamp may land just short of 1, so the value is set to exactly 1 after the loop.
        while(!Mathf.Approximately(Time.timeScale, 1f)){
            smoothedScale = Mathf.SmoothDamp(Time.timeScale, 1f, ref vel, timeDur, Mathf.Infinity, Time.unscaledDeltaTime);

            Time.timeScale = smoothedScale;

            yield return null;
        }

        Time.timeScale = 1;
        yield return null;
    }
}
