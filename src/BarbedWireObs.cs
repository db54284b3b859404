/*
 * Spins barbedPos about its local X axis without end, turning it by a fixed step and then waiting
 * updateLatency seconds before the next turn.
 */
using System.Collections;
using UnityEngine;

public class BarbedWireObs : MonoBehaviour
{
    [Header("Activity Control")]
    public Transform barbedPos;
    [Range(0, 0.3f)]public float updateLatency;
    private float AngleRotation;

    private void OnEnable()
    {
        // The step is drawn once for each enable, so every activation keeps its own constant turn
        // of 192 to 200 degrees.
        AngleRotation = Random.Range(192f, 200f);
        StartCoroutine("_Turn");
    }

    IEnumerator _Turn()
    {
        while (true)
        {
            barbedPos.Rotate(new Vector3(AngleRotation, 0, 0), Space.Self);
            yield return new WaitForSeconds(updateLatency);
        }
    }
}
