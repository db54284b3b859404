/*
 * Score boost pickup. On enable its visual returns to the root position and its collider is
 * switched back on. When a Player-tagged collider touches it, it plays its quit animation, keeps
 * the visual at the player's ground position, and deactivates after TimeToQuit seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScoreBoostObj : MonoBehaviour
{

    [Header("Animation")]
    public Animator ScoreBoostAnim;
    public string SBAnimQuit;
    public float TimeToQuit;

    [Header("Object")]
    public Transform SBoostPos;
    public CapsuleCollider ColiderObj;
    Transform PlayerPos;
    Vector3 DefaultPos;

    private void OnEnable()
    {
        DefaultPos = transform.position;
        SBoostPos.transform.position = DefaultPos;
        ColiderObj.enabled = true;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            PlayerPos = other.transform;
            StartCoroutine("UpdateTransform", true);
            StartCoroutine("HideScoreBoostObj");
        }
    }

    IEnumerator HideScoreBoostObj()
    {
        ScoreBoostAnim.SetBool(SBAnimQuit, true);
        yield return new WaitForSeconds(TimeToQuit);
        ColiderObj.enabled = false;
        gameObject.SetActive(false);
    }

    IEnumerator UpdateTransform(bool Actualiza)
    {
        while (Actualiza)
        {
            // The follow loop has no exit of its own; it ends when deactivation stops the object's
            // coroutines.
            SBoostPos.transform.position = new Vector3(PlayerPos.position.x, 0.0f, PlayerPos.position.z);
            yield return new WaitForSeconds(0.02f);
        }
    }
}
