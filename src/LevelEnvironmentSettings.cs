/*
 * Asset that records the current level number and its module. SetNewLevelSettings replaces both,
 * and MaxSpeedLevel asks that module for this level's maximum speed, so CurrentModule must be
 * assigned first.
 */
using UnityEngine;
using BookLevels;

[CreateAssetMenu(menuName = "Modules/LevelEnvironment/LevelEnvironmentObj")]
public class LevelEnvironmentSettings : ScriptableObject {

    [Header("Data Resources")]
    public int levelNumber;
    public ModuleLevelsBook CurrentModule;

    public int LevelNumber {
        get { return levelNumber; }
        set { levelNumber = value; }
    }

    public void SetNewLevelSettings(int NumLevel, ModuleLevelsBook Module) {

        LevelNumber = NumLevel;
        CurrentModule = Module;

    }

    public int MaxSpeedLevel() {

        return CurrentModule.GetMaxSpeedLevel(levelNumber);
    }


}
