/*
 * Spins the Barrel transform in world space around one chosen axis while the component is enabled.
 * OnEnable places the rate on the axis given by AxisToRotateObj and starts a stepping coroutine.
 * The coroutine runs until Spinning is set to false.
 */
using UnityEngine;
    using System.Collections;

public class ThornyBarrelSpin : MonoBehaviour {
    [Header("Elementos de Rotacion")]
    public Transform Barrel;
    public bool Spinning;
    public float LatneciaTiempo;
    public float RotationInTime;
    private float AngleRotation;
    [Space( 10 )]
    public AxisToRotate AxisToRotateObj;
    private float ValX, ValY, ValZ;

    void OnEnable(){
        AngleRotation = RotationInTime;
        AsignVals();
        Spinning = true;
        StartCoroutine( "BarrelSpin" );
    }

    void AsignVals(){
        if( AxisToRotateObj == AxisToRotate.Z ){
            ValX = 0;
            ValY = 0;
            ValZ = AngleRotation;
        } else if( AxisToRotateObj == AxisToRotate.Y ){
            ValX = 0;
            ValY = AngleRotation;
            ValZ = 0;
        } else if( AxisToRotateObj == AxisToRotate.X ){
            ValX = AngleRotation;
            ValY = 0;
            ValZ = 0;
        }
    }

    IEnumerator BarrelSpin(){
        while( Spinning == true ){
            // Each step rotates by the rate times the interval, so RotationInTime is in degrees
            // per second: a rate of 90 with a 0.1 interval turns 9 degrees per step.
            Barrel.Rotate( new Vector3( ValX, ValY, ValZ ) * LatneciaTiempo, Space.World );
            yield return new WaitForSeconds( LatneciaTiempo );
        }
    }

    public enum AxisToRotate{
        X = 0,
        Y = 1,
        Z = 2
    }
}
