/*
 * Hides a logo after its exit animation: RemoveObj fires the Quit trigger, waits QuitTime seconds
 * (0 to 1), then deactivates the Logo object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AmLogoGP : MonoBehaviour
{
    [Header("Logo Obj")]
    public GameObject Logo;
    [Space(10)]public Animator LogoAnim;
    public string Quit;
    [Range(0, 1)]public float QuitTime;
    public void RemoveObj()
    {
        StartCoroutine("_RemoveObj");
    }
    IEnumerator _RemoveObj()
    {
        LogoAnim.SetTrigger(Quit);
        yield return new WaitForSeconds(QuitTime);
        Logo.SetActive(false);
    }


}//endClass
