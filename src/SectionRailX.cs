/*
 * Groups three ActivityControlSectionRailX references, one per rail index, for assignment in the
 * Unity inspector.
 */
using System;
using UnityEngine;

[Serializable]
public struct SectionRailX
{
    [Header("Section Rail X")]
    [Tooltip("Section Rail X - [ 0 ]")] public ActivityControlSectionRailX Obj_A;
    [Tooltip("Section Rail X - [ 1 ]")] public ActivityControlSectionRailX Obj_B;
    /// <summary>
    /// Obj_C holds the -1 rail, so the field order A, B, C does not follow the numeric order.
    /// </summary>
    [Tooltip("Section Rail X - [ -1 ]")] public ActivityControlSectionRailX Obj_C;
}
