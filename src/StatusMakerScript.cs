/*
 * Switches the status marker between two animator states by clearing one bool before setting the
 * other, so at most one of A and B is true. Quitting sets a third bool without clearing either
 * state. STatusMkQuitObj then deactivates the object.
 */
using UnityEngine;
using UnityEngine.UI;


public class StatusMakerScript : MonoBehaviour
{
    [Header("Status Marker")]
    public GameObject StatusMarkerObj;
    public Animator StatusMarkerAnim;
    public string StatusMkStateA;
    public string StatusMkStateB;
    public string StatusMkQuit;

    public void StatusMakerOnA()
    {
        StatusMarkerAnim.SetBool(StatusMkStateB, false);
        StatusMarkerAnim.SetBool(StatusMkStateA, true);
    }

    public void StatusMakerOnB()
    {
        StatusMarkerAnim.SetBool(StatusMkStateA, false);
        StatusMarkerAnim.SetBool(StatusMkStateB, true);
    }

    public void StatusMakerQuit()
    {
        StatusMarkerAnim.SetBool(StatusMkQuit, true);
    }

    public void STatusMkQuitObj()
    {
        StatusMarkerObj.SetActive(false);
    }
}
