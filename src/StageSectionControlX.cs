/*
 * Shows or hides all lane objects of one stage section by calling the same activate or hide method
 * on its Obj_A, Obj_B and Obj_C. Id must be a valid index into SectionRailX.
 */
using UnityEngine;


public class StageSectionControlX : MonoBehaviour
{
    [Header("Section Rail X")]
    public SectionRailX[] SectionRailX;
    public void ReActiveStageSection(int Id)
    {
        SectionRailX[Id].Obj_A.CheckActivationElements();
        SectionRailX[Id].Obj_B.CheckActivationElements();
        SectionRailX[Id].Obj_C.CheckActivationElements();
    }

    public void RemoveStageSection(int Id)
    {
        SectionRailX[Id].Obj_A.HidingActivationElements();
        SectionRailX[Id].Obj_B.HidingActivationElements();
        SectionRailX[Id].Obj_C.HidingActivationElements();
    }
}//end class
