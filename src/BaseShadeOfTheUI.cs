/*
 * Fades out a UI backdrop: Remove sets the quit bool on the animator, waits RemoveTime seconds,
 * then deactivates BaseShadeObj.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BaseShadeOfTheUI : MonoBehaviour
{

    [Header("Base Shade Of The UI")]
    public GameObject BaseShadeObj;
    public Animator BaseShadeAnim;
    public string BaseShQuitAnim;
    /// <summary>
    /// The Inspector limits this delay to between 0 and 1 seconds.
    /// </summary>
    [Range(0, 1)]
    public float RemoveTime;

    public void Remove()
    {
        StartCoroutine("_Remove");
    }

    IEnumerator _Remove()
    {
        BaseShadeAnim.SetBool(BaseShQuitAnim, true);
        yield return new WaitForSeconds(RemoveTime);
        BaseShadeObj.SetActive(false);
    }

}//end Class
