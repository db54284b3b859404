/*
 * Links a level module to a serialized array of UI_LevelObject entries. The array is empty by
 * default.
 */
using UnityEngine;

namespace GameModes.Levels
{
    public class LevelDataControl : MonoBehaviour
    {
        [Header("Module")]
        public ModuleLevelsTypeA moduleLevels;

        public UI_LevelObject[] ui_levelObj = new UI_LevelObject[0];
    }

    [System.Serializable]
    public class UI_LevelObject
    {
    }
}
