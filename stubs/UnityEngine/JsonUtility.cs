// Stand-in for the Unity engine (not Unity's code): JsonUtility with Unity's field rules: public and
// [SerializeField] fields (no properties) of [Serializable] types, enums as numbers; malformed JSON
// throws ArgumentException.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        public static string ToJson(object obj) => ToJson(obj, false);
        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            using var stream = new MemoryStream();
            using (var w = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = prettyPrint, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
                WriteObject(w, obj, 0);
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));
        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            // Unlike Unity, whose FromJson rejects types derived from UnityEngine.Object such as
            // MonoBehaviour or ScriptableObject, this stub creates an instance of any type through
            // Activator, private constructors included.
            object target = Activator.CreateInstance(type, true);
            Read(json, ref target);
            return target;
        }
        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (string.IsNullOrEmpty(json)) return;
            Read(json, ref objectToOverwrite);
        }

        static void Read(string json, ref object target)
        {
            JsonDocument doc;
            try { doc = JsonDocument.Parse(json); }
            catch (JsonException e) { throw new ArgumentException("JSON parse error: " + e.Message, e); }
            using (doc)
            {
                if (doc.RootElement.ValueKind != JsonValueKind.Object) throw new ArgumentException("JSON must represent an object type.");
                ReadObject(doc.RootElement, target);
            }
        }

        static bool Serializable(Type t) => t.IsSerializable || t.IsPrimitive || t == typeof(string);

        static void WriteObject(Utf8JsonWriter w, object obj, int depth)
        {
            w.WriteStartObject();
            foreach (var f in Serialization.SerializedFields(obj.GetType()))
            {
                if (!Writable(f.FieldType)) continue;
                w.WritePropertyName(f.Name);
                WriteValue(w, f.GetValue(obj), f.FieldType, depth);
            }
            w.WriteEndObject();
        }

        static bool Writable(Type t)
        {
            if (t.IsArray) return Writable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Writable(t.GetGenericArguments()[0]);
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || (t.IsSerializable && !typeof(Delegate).IsAssignableFrom(t));
        }

        static void WriteValue(Utf8JsonWriter w, object v, Type t, int depth)
        {
            if (t == typeof(string)) w.WriteStringValue((string)v ?? "");
            else if (t == typeof(bool)) w.WriteBooleanValue((bool)v);
            else if (t.IsEnum) w.WriteNumberValue(Convert.ToInt64(v));
            else if (t == typeof(float)) w.WriteRawValue(((float)v).ToString("R", CultureInfo.InvariantCulture));
            else if (t == typeof(double)) w.WriteRawValue(((double)v).ToString("R", CultureInfo.InvariantCulture));
            else if (t.IsPrimitive) w.WriteRawValue(Convert.ToString(v, CultureInfo.InvariantCulture));
            else if (typeof(Object).IsAssignableFrom(t)) { w.WriteStartObject(); w.WriteNumber("instanceID", v is Object o && o ? o.GetInstanceID() : 0); w.WriteEndObject(); }
            else if (t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
            {
                Type et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                w.WriteStartArray();
                if (v != null) foreach (var x in (IEnumerable)v) WriteValue(w, x, et, depth + 1);
                w.WriteEndArray();
            }
            else if (depth > 10) { w.WriteStartObject(); w.WriteEndObject(); }
            else WriteObject(w, v ?? Activator.CreateInstance(t, true), depth + 1);
        }

        static void ReadObject(JsonElement e, object target)
        {
            foreach (var f in Serialization.SerializedFields(target.GetType()))
            {
                if (!e.TryGetProperty(f.Name, out var p) || !Writable(f.FieldType)) continue;
                f.SetValue(target, ReadValue(p, f.FieldType, f.GetValue(target)));
            }
        }

        static object ReadValue(JsonElement p, Type t, object existing)
        {
            try
            {
                if (t == typeof(string)) return p.ValueKind == JsonValueKind.String ? p.GetString() : existing;
                if (t == typeof(bool)) return p.ValueKind == JsonValueKind.True || (p.ValueKind == JsonValueKind.Number && p.GetDouble() != 0);
                if (t.IsEnum) return Enum.ToObject(t, p.GetInt64());
                if (t.IsPrimitive) return Convert.ChangeType(p.GetDouble(), t, CultureInfo.InvariantCulture);
                if (typeof(Object).IsAssignableFrom(t)) return existing;
                if (t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
                {
                    Type et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                    var items = new List<object>();
                    if (p.ValueKind == JsonValueKind.Array)
                        foreach (var x in p.EnumerateArray()) items.Add(ReadValue(x, et, et.IsValueType ? Activator.CreateInstance(et) : null));
                    if (t.IsArray)
                    {
                        var a = Array.CreateInstance(et, items.Count);
                        for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i);
                        return a;
                    }
                    var list = (IList)Activator.CreateInstance(t);
                    foreach (var x in items) list.Add(x);
                    return list;
                }
                object obj = existing ?? Activator.CreateInstance(t, true);
                if (p.ValueKind == JsonValueKind.Object) ReadObject(p, obj);
                return obj;
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidOperationException || ex is OverflowException)
            {
                throw new ArgumentException("JSON value does not fit field type " + t.Name, ex);
            }
        }
    }
}
