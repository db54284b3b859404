/*
 * Keeps this object on the character's hips, placing it there when enabled and again every frame
 * in Update.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShadowPlayerSA : MonoBehaviour
{
    public Transform Character_Hips;
    public float FollowUpTime;
    private void OnEnable()
    {
        // Character_Hips must be assigned before the object is enabled, because OnEnable reads it
        // at once.
        transform.position = Character_Hips.transform.position; //Prime Turn On
    }

    private void Update()
    {
        transform.position = Character_Hips.transform.position;
    }

    public void SetHipsPlayer(Transform Hips)
    {
        Character_Hips = Hips;
    }

    IEnumerator ShadowPlayer(bool Activa)
    {
        while (Activa)
        {
            transform.position = Character_Hips.position;
            yield return new WaitForSeconds(FollowUpTime);
        }
    }
}
