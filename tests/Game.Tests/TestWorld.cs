/*
 * Gives each xUnit test its own temporary data folder, published through the PERSISTENT_DATA_PATH
 * environment variable, and resets the static Host and Debug state before and after the test;
 * parallel runs are disabled because that state is process-wide.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>A fresh engine and an empty persistentDataPath for each test.</summary>
    public abstract class TestWorld : IDisposable
    {
        protected readonly string DataPath;

        protected TestWorld()
        {
            // The N format yields 32 hex digits without hyphens, so each test gets a distinct
            // folder.
            DataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataPath);
            Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", DataPath);
            Debug.ToConsole = false;
            Host.Reset();
            Debug.Messages.Clear();
        }

        /// <summary>A new game object holding a component of type T, as a scene would.</summary>
        protected static T Make<T>(string name = null, GameObject parent = null) where T : Component
        {
            var go = new GameObject(name ?? typeof(T).Name);
            if (parent != null) go.transform.SetParent(parent.transform, false);
            // Reuses a T the new object already carries, such as Transform, instead of adding
            // another.
            return go.GetComponent<T>() ?? go.AddComponent<T>();
        }

        protected static T Asset<T>() where T : ScriptableObject => ScriptableObject.CreateInstance<T>();

        protected static void Set(object target, string field, object value) => Host.SetField(target, field, value);

        /// <summary>
        /// Plain concatenation, not Path.Combine, so relative must start with a separator.
        /// </summary>
        protected string ReadFile(string relative) => File.ReadAllText(DataPath + relative);

        public void Dispose()
        {
            Host.Reset();
            // An IOException during cleanup is swallowed so it doesn't fail the test.
            try { Directory.Delete(DataPath, true); } catch (IOException) { }
        }
    }
}
