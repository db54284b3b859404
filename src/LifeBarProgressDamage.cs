/*
 * Sets the damage bar image's fill from a value, which Unity clamps to 0–1.
 */
using UnityEngine;
using UnityEngine.UI;

public class LifeBarProgressDamage : MonoBehaviour
{
    [Header("UI & Values")]
    public Image ProgressDamage;

    public void SetValuesDamage(float ValueD)
    {
        ProgressDamage.fillAmount = ValueD;
    }
}
