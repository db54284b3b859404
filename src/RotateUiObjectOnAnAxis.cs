/*
 * Spins ObjectUI about one local axis in steps. Every TimeToRotation seconds it turns by -Rotation
 * × TimeToRotation degrees on the chosen axis, which is about -Rotation degrees per second.
 * Example: Rotation 90 and TimeToRotation 0.1 turn -9 degrees every 0.1 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RotateUiObjectOnAnAxis : MonoBehaviour {
    public enum AxisToRotate
    {
        X,
        Y,
        Z
    }

    [Header("Elementos de Rotacion")]
    public RectTransform ObjectUI;
    public float Rotation;
    public float TimeToRotation;

    [Space(10)]
    public AxisToRotate AxisToRotateObj;

    private float ValX, ValY, ValZ;  

    void OnEnable() {
        StartCoroutine( RotateObj(true) );
    }

    /// <summary>
    /// Starts another loop alongside any that is already running, so each call adds its own rate to
    /// the spin.
    /// </summary>
    public void StartToRotate() {

        StartCoroutine( RotateObj(true) );

    }

    void AsignVals() {

        if (AxisToRotateObj == AxisToRotate.Z) {

            ValX = 0;
            ValY = 0;
            ValZ = Rotation;

        } else

        if (AxisToRotateObj == AxisToRotate.Y) {

            ValX = 0;
            ValY = Rotation;
            ValZ = 0;

        } else

        if (AxisToRotateObj == AxisToRotate.X) {

            ValX = Rotation;
            ValY = 0;
            ValZ = 0;

        }
    }

    IEnumerator RotateObj(bool Rotate) {

        while (Rotate) {

            // Re-read on every step, so a change to Rotation or to the axis takes effect at the
            // next turn.
            AsignVals();

            ObjectUI.transform.Rotate(new Vector3( -ValX, -ValY, -ValZ) * TimeToRotation, Space.Self );

            yield return new WaitForSeconds(TimeToRotation);

        }
    }
}
