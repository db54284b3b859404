/*
 * Pickup that resets on enable: the visual returns to the root position and the collider is
 * switched back on. A Player-tagged collider starts the quit animation and a loop that keeps the
 * visual on the player's x and z at height 0. After TimeToQuit seconds the collider is disabled
 * and the object is deactivated.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class x2CoinsObj : MonoBehaviour
{
    [Header("Animation")]
    public Animator x2CoinsAnim;
    public string x2QuitAnim;
    public float TimeToQuit;

    [Header("Object")]
    public Transform x2Coins;
    public CapsuleCollider ColliderObj;
    Transform PlayerPos;
    Vector3 DefaultPos;

    public void OnEnable()
    {
        DefaultPos = transform.position;
        x2Coins.transform.position = DefaultPos;
        ColliderObj.enabled = true;
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            PlayerPos = other.transform;
            StartCoroutine("UpdatePos", true);
            StartCoroutine("Hidex2Coins");
        }
    }

    IEnumerator Hidex2Coins()
    {
        x2CoinsAnim.SetBool(x2QuitAnim, true);
        yield return new WaitForSeconds(TimeToQuit);
        ColliderObj.enabled = false;
        gameObject.SetActive(false);
    }
    IEnumerator UpdatePos(bool Actualiza)
    {
        while (Actualiza)
        {
            // This runs every 0.02 s until deactivation ends the coroutine.
            x2Coins.transform.position = new Vector3(PlayerPos.position.x, 0.0f, PlayerPos.position.z);
            yield return new WaitForSeconds(0.02f);
        }
    }
}
