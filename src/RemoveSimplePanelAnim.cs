/*
 * Closes Panel by setting the animator bool ParameterWord to true and then deactivating Panel
 * after TimeToRemove seconds. RealTime selects an unscaled wait, so the panel still closes while
 * Time.timeScale is 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RemoveSimplePanelAnim : MonoBehaviour {
    [Header("Configuration")]
    public bool RealTime;

    [Header("Objects")]
    public GameObject Panel;
    public Animator Anim;

    [Header("Parameters")]
    public string ParameterWord;
    public float TimeToRemove;

    /// <summary>
    /// Falls back to the Animator on Panel when none was assigned.
    /// </summary>
    void Start() {

        if (!Anim && Panel) {

            Anim = Panel.GetComponent<Animator>();
        }
    }

    public void RemovePanel() {

        // The bool is set before Panel is checked, so it is set even when Panel is missing.
        Anim.SetBool(ParameterWord, true);

        if (RealTime) {

            if (Panel != null)
                StartCoroutine("RemoveSequenceRealTime");
            else Debug.LogError("El objeto Panel no existe");

        } else {

            if (Panel != null)
                StartCoroutine("RemoveSequence");
            else Debug.LogError("El objeto Panel no existe");

        }
    }

    IEnumerator RemoveSequenceRealTime() {

        yield return new WaitForSecondsRealtime(this.TimeToRemove);

        this.Panel.SetActive(false);
    }

    IEnumerator RemoveSequence() {

        yield return new WaitForSeconds(this.TimeToRemove);

        this.Panel.SetActive(false);
    }
}
