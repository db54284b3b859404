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
    }

    public static class SceneManager
    {
        static Scene active = new Scene { name = "" };
        static readonly List<AsyncOperation> pending = new List<AsyncOperation>();
        public static event UnityEngine.Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => active;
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
                if (op.requestedFrame >= Time.frameCount) continue;
                pending.Remove(op);
                Host.UnloadScene();
                active = new Scene { name = op.scene };
                op.isDone = true;
                sceneLoaded?.Invoke(active, LoadSceneMode.Single);
            }
        }

        internal static void Reset()
        {
            pending.Clear();
            active = new Scene { name = "" };
            sceneLoaded = null;
        }
    }
}
