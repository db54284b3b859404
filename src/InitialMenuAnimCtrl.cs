/*
 * Sets MenuAnim's bool parameter named by RemoveAnim to true; nothing here resets it.
 */
using UnityEngine;

public class InitialMenuAnimCtrl : MonoBehaviour {
    [Header("Animation Elements")]
    public Animator MenuAnim;
    public string RemoveAnim;

    public void RemoveMenuAnim() {

        MenuAnim.SetBool(RemoveAnim, true);

    }
}
