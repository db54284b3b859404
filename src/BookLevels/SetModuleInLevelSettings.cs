/*
 * Passes the module and its first profile's level number to the level settings; Levels must not be
 * empty.
 */
using UnityEngine;

namespace BookLevels
{
    public class SetModuleInLevelSettings : MonoBehaviour
    {
        [Header("Data")]
        public ModuleLevelsBook CurrentLevel;
        public LevelEnvironmentSettings LevelSettings;

        public void SetModule()
        {
            LevelSettings.SetNewLevelSettings(CurrentLevel.Levels[0].levelNumber, CurrentLevel);
        }
    }
}
