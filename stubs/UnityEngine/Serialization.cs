// Stand-in for the Unity engine (not Unity's code): the serializer's defaults on new components and
// ScriptableObjects, and Instantiate's cloning of game objects with their children and components.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Serialization
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static bool IsEngineBase(Type t) =>
            t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(ScriptableObject) || t == typeof(object) || t == typeof(ValueType);

        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (var t = type; t != null && !IsEngineBase(t); t = t.BaseType)
                foreach (var f in t.GetFields(Fields))
                    if (!f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
                        yield return f;
        }

        static bool IsSerializableClass(Type t) =>
            t.IsClass && !t.IsAbstract && t.IsSerializable && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t)
            && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;

        internal static void ApplyDefaults(object target, int depth = 0)
        {
            // Nesting stops below depth 7 here, whereas Unity's serializer allows nesting up to
            // depth 10.
            if (depth > 7) return;
            foreach (var f in SerializedFields(target.GetType()))
            {
                object v = f.GetValue(target);
                Type ft = f.FieldType;
                if (v == null)
                {
                    if (ft == typeof(string)) v = "";
                    else if (ft.IsArray && ft.GetArrayRank() == 1) v = Array.CreateInstance(ft.GetElementType(), 0);
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) v = Activator.CreateInstance(ft);
                    else if (typeof(Events.UnityEventBase).IsAssignableFrom(ft) && !ft.IsAbstract) v = Activator.CreateInstance(ft, true);
                    else if (IsSerializableClass(ft)) { v = Activator.CreateInstance(ft, true); ApplyDefaults(v, depth + 1); }
                    if (v != null) f.SetValue(target, v);
                }
                else if (ft.IsValueType && !ft.IsPrimitive && !ft.IsEnum && ft.IsSerializable && ft.Namespace != "UnityEngine")
                {
                    ApplyDefaults(v, depth + 1);
                    f.SetValue(target, v);
                }
            }
        }
    }

    internal static class Cloner
    {
        const BindingFlags AllFields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static Object Clone(Object original, Transform parent, bool worldSpace, bool deferActivation = false)
        {
            if (original is ScriptableObject so)
            {
                var copy = (ScriptableObject)Activator.CreateInstance(so.GetType(), true);
                var map0 = new Dictionary<object, object>();
                foreach (var f in Serialization.SerializedFields(so.GetType())) f.SetValue(copy, Copy(f.GetValue(so), map0));
                copy.name = so.name + "(Clone)";
                return copy;
            }
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject root = CloneTree(source, map);
            root.name = source.name + "(Clone)";
            if (parent != null)
            {
                root.transform.parentValue = parent;
                parent.children.Add(root.transform);
                // With worldSpace set, only the world position is kept; Unity's Instantiate also
                // keeps the world rotation and scale.
                if (worldSpace) root.transform.position = source.transform.position;
            }
            foreach (var pair in map.ToList())
                if (pair.Key is Component from && !(from is Transform))
                    CopyFields((Component)pair.Value, from, map);
            if (!deferActivation) Activate(root);
            return original is GameObject ? root : (Object)map[original];
        }

        internal static void Activate(Object clone)
        {
            GameObject root = clone as GameObject ?? ((Component)clone).gameObject;
            if (root.activeInHierarchy) { root.activeSelfValue = false; root.SetActive(true); }
        }

        static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
        {
            var srcT = src.transform;
            Transform t = srcT is RectTransform srt ? new RectTransform { sizeDelta = srt.sizeDelta } : new Transform();
            var go = new GameObject(src.name, true, t) { tag = src.tag, layer = src.layer };
            go.activeSelfValue = src.activeSelfValue;
            t.localPosition = srcT.localPosition; t.localRotation = srcT.localRotation; t.localScale = srcT.localScale;
            map[src] = go; map[srcT] = t;
            foreach (var c in src.components.Skip(1))
            {
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                if (c is Behaviour b) ((Behaviour)nc).enabledValue = b.enabledValue;
                go.AttachComponent(nc);
                map[c] = nc;
            }
            foreach (var child in srcT.children)
            {
                var cgo = CloneTree(child.gameObject, map);
                cgo.transform.parentValue = t;
                t.children.Add(cgo.transform);
            }
            return go;
        }

        static void CopyFields(Component to, Component from, Dictionary<object, object> map)
        {
            for (var type = from.GetType(); type != null && !Serialization.IsEngineBase(type); type = type.BaseType)
            {
                bool engine = type.Assembly == typeof(Object).Assembly;
                foreach (var f in type.GetFields(AllFields))
                    if (!f.IsInitOnly && (engine || (!f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)))))
                        f.SetValue(to, Copy(f.GetValue(from), map));
            }
        }

        static object Copy(object v, Dictionary<object, object> map)
        {
            if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            if (v is Delegate d) return RemapDelegate(d, map);
            Type t = v.GetType();
            if (t.IsArray)
            {
                var a = (Array)v;
                var na = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) na.SetValue(Copy(a.GetValue(i), map), i);
                return na;
            }
            if (v is IList list && t.IsGenericType)
            {
                var nl = (IList)Activator.CreateInstance(t);
                foreach (var x in list) nl.Add(Copy(x, map));
                return nl;
            }
            if (t.Assembly == typeof(Object).Assembly && t.IsValueType) return v;
            if (!t.IsSerializable && !(v is Events.UnityEventBase)) return v;
            object copy = t.IsValueType ? v : Activator.CreateInstance(t, true);
            for (var ty = t; ty != null && ty != typeof(object); ty = ty.BaseType)
                foreach (var f in ty.GetFields(AllFields))
                    if (!f.IsInitOnly || v is Events.UnityEventBase) f.SetValue(copy, Copy(f.GetValue(v), map));
            return copy;
        }

        static Delegate RemapDelegate(Delegate d, Dictionary<object, object> map)
        {
            var parts = d.GetInvocationList().Select(x =>
                x.Target != null && map.TryGetValue(x.Target, out var nt) ? Delegate.CreateDelegate(x.GetType(), nt, x.Method) : x);
            return Delegate.Combine(parts.ToArray());
        }
    }
}
