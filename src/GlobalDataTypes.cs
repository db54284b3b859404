/*
 * Shared serializable containers and a language enum used across scenes. Each one only groups
 * fields for the inspector and has no behaviour of its own.
 */
using UnityEngine;

/// <summary>
/// Bundles a ModuleLevelsTypeA data asset with the scene object, controller, flex menu and animator
/// that present it.
/// </summary>
[System.Serializable]
public struct ChapterModuleType_A
{
    [Header("Chapter Data")]
    public GameModes.Levels.ModuleLevelsTypeA ModuleData;

    [Header("Chapters Objects")]
    public GameObject Object_ModuleTypeA;
    public ModuleLevelsTypeA_Ctrl CtrlType_A;
    public TelneTec.FlexModuleMenu FlexModule;

    [Header("Chapter Anim")]
    public Animator MenuAnim;
    public string QuitMenuAnim;
}

[System.Serializable]
public struct FlexHomeTower
{
    public GameObject InitialMenuObj;
}

public enum LanguageCodes
{
    EN,
    ES
}

[System.Serializable]
public struct ListOfTimesUIGP
{
    [Header("Tiempos en secuencia")]
    public float[] Tiempos;
}

[System.Serializable]
public struct PreludePart1Book
{
    public GameObject ObjectPage;
    public int PageNumber;
}

[System.Serializable]
public struct RecognizableObstaclesTA
{
    public string TA_LowBlock;
}
