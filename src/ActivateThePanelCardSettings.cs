/*
 * Shows or hides both card setting slot objects together, each method giving the pair the same
 * active state.
 */
using UnityEngine;

public class ActivateThePanelCardSettings : MonoBehaviour
{
    [Header("Control")]
    public int Dedepth;
    [Header("Slot Objects")]
    public GameObject SettingSlot1;
    public GameObject SettingSlot2;
    public void ActiveSlotCard()
    {
        SettingSlot1.SetActive(true);
        SettingSlot2.SetActive(true);
    }

    public void RemoveSlotsCardsAnim()
    {
        SettingSlot1.SetActive(false);
        SettingSlot2.SetActive(false);
    }
}
