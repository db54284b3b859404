/*
 * Once SetHips supplies the player's hips, moves this shadow object onto them after every physics
 * step for as long as the object stays active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShadowPlayer : MonoBehaviour
{
    [Header("Shadow of the Character")]
    public Transform HipsPlayer;
    public void SetHips(Transform hips){ HipsPlayer = hips; StartCoroutine("_UpdateShadow"); }

    IEnumerator _UpdateShadow()
    {
        while (true)
        {
            transform.position = HipsPlayer.transform.position;
            yield return new WaitForFixedUpdate();
        }
    }
}
