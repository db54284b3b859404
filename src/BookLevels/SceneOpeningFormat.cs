/*
 * Names the scene that a level opens. GetSceneName returns testName when UseTestName is set and
 * sceneName otherwise, so a test scene can be opened without changing the stored scene name.
 */
using UnityEngine;

namespace BookLevels
{
    [CreateAssetMenu(menuName = "Modules/Book of Levels/Scene Opening Format")]
    public class SceneOpeningFormat : ScriptableObject
    {
        [Header("Scene Opening Format")]
        [SerializeField] private string sceneName;
        public bool UseTestName;
        [SerializeField] private string testName;

        public string GetSceneName()
        {
            string SceneOpeningName = "";

            switch (UseTestName)
            {
                case false:
                    SceneOpeningName = sceneName;
                    break;

                case true:
                    SceneOpeningName = testName;
                    break;
            }

            return SceneOpeningName;
        }
    }
}
