/*
 * Resets the level progress display each time it is enabled: the fill value goes back to zero, is
 * pushed to the image, and all six anchor point objects are hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelProgressDianaScript : MonoBehaviour
{
    [Header("Progress Anchor Points")]
    public GameObject PointA;
    public GameObject PointB;
    public GameObject PointC;
    public GameObject PointD;
    public GameObject PointE1;
    public GameObject PointE2;

    [Header("Floating Game Points")]
    public Image FloatPointsImage;
    public float FloatPointsNum;    //Actualizado en runtime 

    private void OnEnable()
    {
        FloatPointsNum = 0;
        FloatingGamePointsStart();

        PointA.SetActive(false);
        PointB.SetActive(false);
        PointC.SetActive(false);
        PointD.SetActive(false);
        PointE1.SetActive(false);
        PointE2.SetActive(false);
    }

    /// <summary>
    /// Copies FloatPointsNum into the image fill, so callers set the field first and then call this
    /// to show it.
    /// </summary>
    public void FloatingGamePointsStart()
    {
        FloatPointsImage.fillAmount = FloatPointsNum;
    }

}
