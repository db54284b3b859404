// Stand-in for the Unity engine (not Unity's code): scene loading. Scenes are not written: loading one
// destroys the previous scene's objects (but those kept with DontDestroyOnLoad) and raises sceneLoaded,
// where the host builds what the scene holds.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress => isDone ? 1f : 0f;
        public bool allowSceneActivation { get; set; } = true;
        internal string scene;
        internal int requestedFrame;
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
        public bool IsValid() => name != null;
    }

    public static class SceneManager
    {
        static Scene active = new Scene { name = "", buildIndex = 0 };
        static readonly List<AsyncOperation> pending = new List<AsyncOperation>();
        /// <summary>Stand-in only: scene names by build index, for LoadScene(int).</summary>
        public static readonly List<string> BuildScenes = new List<string>();
        public static event UnityEngine.Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => active;
        public static void LoadScene(int index) => LoadScene(BuildScenes[index]);
        public static void LoadScene(string name) => LoadScene(name, LoadSceneMode.Single);
        public static void LoadScene(string name, LoadSceneMode mode)
        {
            // Unity completes a LoadScene in the next frame; the stand-in does the same.
            pending.Add(new AsyncOperation { scene = name, requestedFrame = Time.frameCount });
        }
        public static AsyncOperation LoadSceneAsync(string name) => LoadSceneAsync(name, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(string name, LoadSceneMode mode)
        {
            var op = new AsyncOperation { scene = name, requestedFrame = Time.frameCount };
            pending.Add(op);
            return op;
        }

        internal static void Progress()
        {
            foreach (var op in pending.ToArray())
            {
                if (op.requestedFrame >= Time.frameCount || !op.allowSceneActivation) continue;
                pending.Remove(op);
                Host.UnloadScene();
                active = new Scene { name = op.scene, buildIndex = Math.Max(0, BuildScenes.IndexOf(op.scene)) };
                op.isDone = true;
                sceneLoaded?.Invoke(active, LoadSceneMode.Single);
            }
        }

        internal static void Reset()
        {
            pending.Clear();
            active = new Scene { name = "", buildIndex = 0 };
            sceneLoaded = null;
        }

        /// <summary>Stand-in only: names the scene the host has built, without loading.</summary>
        public static void SetActiveSceneName(string name) => active = new Scene { name = name, buildIndex = Math.Max(0, BuildScenes.IndexOf(name)) };
    }
}
