/*
 * Switches a fixed set of lane objects on or off together. Each pass calls SetActive only on
 * objects whose own active flag differs from the target, and an empty Objects array does nothing.
 */
using UnityEngine;

public class ActivityControlSectionRailX : MonoBehaviour
{
    [Header("Objects in the Lane")]
    public GameObject[] Objects = new GameObject[0];
    public void CheckActivationElements()
    {
        foreach (GameObject obj in Objects)
        {
            if (obj.activeSelf == false)
            {
                obj.SetActive(true);
            }
        }
    }

    public void HidingActivationElements()
    {
        foreach (GameObject obj in Objects)
        {
            if (obj.activeSelf == true)
            {
                obj.SetActive(false);
            }
        }
    }

}//end class
