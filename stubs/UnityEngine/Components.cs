// Stand-in for the Unity engine (not Unity's code): animator parameters, audio, particles, renderers,
// colliders and assets. They hold state only: nothing is animated, heard, simulated or drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { }
    public class Texture : Object { }

    public class AudioClip : Object
    {
        /// <summary>Stand-in only: the clip's length in seconds.</summary>
        public float lengthSeconds = 1f;
        public float length => lengthSeconds;
    }

    public class AudioSource : Behaviour
    {
        float volumeValue = 1f;
        public AudioClip clip { get; set; }
        public float volume { get => volumeValue; set => volumeValue = Mathf.Clamp01(value); }
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }
        /// <summary>Stand-in only: every clip started on this source, in order.</summary>
        public readonly List<AudioClip> Played = new List<AudioClip>();
        public void Play() { isPlaying = true; Played.Add(clip); }
        public void Stop() => isPlaying = false;
        public void Pause() => isPlaying = false;
    }

    public class ParticleSystem : Component
    {
        public struct MainModule
        {
            internal ParticleSystem system;
            public float duration => system.durationValue;
            public bool loop { get => system.loopValue; set => system.loopValue = value; }
        }
        /// <summary>Stand-in only: the system's duration in seconds.</summary>
        public float durationValue = 1f;
        internal bool loopValue;
        public MainModule main => new MainModule { system = this };
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }
    public class MeshRenderer : Renderer { }
    public class LensFlare : Behaviour { public float brightness { get; set; } = 1f; }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }
    public class BoxCollider : Collider { }
    public class CapsuleCollider : Collider { }
    public class Rigidbody : Component { }

    public struct AnimatorStateInfo
    {
        internal int hash;
        internal float time;
        public float normalizedTime => time;
        public int fullPathHash => hash;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<int, object> parameters = new Dictionary<int, object>();
        readonly HashSet<int> triggers = new HashSet<int>();
        /// <summary>Stand-in only: the state the host reports as playing on each layer.</summary>
        public string CurrentState = "";
        public float CurrentStateTime;
        public float speed { get; set; } = 1f;

        public static int StringToHash(string name)
        {
            unchecked
            {
                int h = (int)2166136261;
                foreach (char c in name) h = (h ^ c) * 16777619;
                return h;
            }
        }

        internal void ResetParameters() { parameters.Clear(); triggers.Clear(); }

        public void SetBool(string name, bool v) => parameters[StringToHash(name)] = v;
        public void SetBool(int id, bool v) => parameters[id] = v;
        public bool GetBool(string name) => GetBool(StringToHash(name));
        public bool GetBool(int id) => parameters.TryGetValue(id, out var v) && v is bool b && b;
        public void SetInteger(string name, int v) => parameters[StringToHash(name)] = v;
        public void SetInteger(int id, int v) => parameters[id] = v;
        public int GetInteger(string name) => parameters.TryGetValue(StringToHash(name), out var v) && v is int i ? i : 0;
        public void SetFloat(string name, float v) => parameters[StringToHash(name)] = v;
        public void SetFloat(int id, float v) => parameters[id] = v;
        public void SetTrigger(string name) => triggers.Add(StringToHash(name));
        public void SetTrigger(int id) => triggers.Add(id);
        public void ResetTrigger(string name) => triggers.Remove(StringToHash(name));
        public void ResetTrigger(int id) => triggers.Remove(id);
        /// <summary>Stand-in only: whether a trigger is set and not yet consumed.</summary>
        public bool IsTriggerSet(string name) => triggers.Contains(StringToHash(name));
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => new AnimatorStateInfo { hash = StringToHash(CurrentState), time = CurrentStateTime };
    }

    public class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }
}
