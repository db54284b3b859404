/*
 * Startup settings asset that groups the basic and language settings with a LanguageObject;
 * CheckAtStartup runs the language check first and the basic check after it.
 */
using UnityEngine;
using GameEconomy;
using Language;

namespace GameSettings
{
    [CreateAssetMenu(menuName = "Modules/GameSettings")]
    public class GameSettingsCtrl : ScriptableObject
    {
        [Header("Game Settings Module")]
        public BasicSettings basicSettings;
        public LanguageSettings languageSettings;
        [Space]
        public LanguageObject languageObject;

        public void CheckAtStartup()
        {
            languageSettings.InitialCheck();
            basicSettings.InitialCheck();
        }
    }
}
