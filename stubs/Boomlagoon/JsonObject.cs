// Stand-in for Boomlagoon.JSON, the project's modified copy: JsonObject, a JSON object read and
// written by key, with Parse, ToString and the static Serialize and Deserialize that the game calls.
// System.Text.Json does the parsing and writing. Deserialize turns an object whose "_t" key names a
// class (the tag the game's saves write, "_t": "Artifact") into an instance of that class with its
// public fields filled by name; other objects come back as JsonObject, arrays as object[].
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Nodes;
using Node = System.Text.Json.Nodes.JsonObject;

namespace Boomlagoon.JSON
{
    public class JsonObject
    {
        // Comments are skipped, so the "/*json*/" mark in front of a saved artifact reads as JSON.
        private static readonly JsonDocumentOptions Reading = new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip };

        private readonly Node node;

        public JsonObject() : this(new Node())
        {
        }

        private JsonObject(Node node)
        {
            this.node = node;
        }

        // Null when the text is not a JSON object.
        public static JsonObject Parse(string text)
        {
            var parsed = ParseNode(text) as Node;
            return parsed == null ? null : new JsonObject(parsed);
        }

        public static string Serialize(Dictionary<string, string> values)
        {
            return JsonSerializer.Serialize(values);
        }

        // An array gives object[]; an object tagged "_t" an instance of the class so named; null when
        // the text is not JSON.
        public static object Deserialize(string text)
        {
            return Read(ParseNode(text), Instance, items => items);
        }

        public bool ContainsKey(string key)
        {
            return node.ContainsKey(key);
        }

        // Null when the key is absent or holds no string.
        public string GetString(string key)
        {
            var value = Value(key, JsonValueKind.String);
            return value == null ? null : value.GetValue<string>();
        }

        // NaN when the key is absent or holds no number.
        public double GetNumber(string key)
        {
            var value = Value(key, JsonValueKind.Number);
            return value == null ? double.NaN : Number(value);
        }

        // 0 when the key is absent or holds no number.
        public long GetLong(string key)
        {
            var value = Value(key, JsonValueKind.Number);
            long result;
            if (value == null)
            {
                return 0;
            }
            return long.TryParse(value.ToJsonString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : (long)Number(value);
        }

        public bool GetBoolean(string key)
        {
            return Value(key, JsonValueKind.True) != null;
        }

        // Null when the key is absent or holds no object; the object returned is the one inside.
        public JsonObject GetObject(string key)
        {
            var value = node[key] as Node;
            return value == null ? null : new JsonObject(value);
        }

        public void Add(string key, string value)
        {
            node[key] = value;
        }

        public void Add(string key, float value)
        {
            node[key] = value;
        }

        public void Add(string key, long value)
        {
            node[key] = value;
        }

        public void Add(string key, bool value)
        {
            node[key] = value;
        }

        // Adds a copy of the object as it is now.
        public void Add(string key, JsonObject value)
        {
            node[key] = value == null ? null : value.node.DeepClone();
        }

        public override string ToString()
        {
            return node.ToJsonString();
        }

        // The JSON value of the text, or null when the text is not JSON.
        internal static JsonNode ParseNode(string text)
        {
            try
            {
                return JsonNode.Parse(text ?? string.Empty, null, Reading);
            }
            catch (JsonException)
            {
                return null;
            }
        }

        // A JSON value as plain values (string, double, bool, null), with objects and arrays made by
        // the callers' own functions.
        internal static object Read(JsonNode value, Func<Node, object> readObject, Func<object[], object> readArray)
        {
            if (value is Node)
            {
                return readObject((Node)value);
            }
            if (value is JsonArray)
            {
                return readArray(((JsonArray)value).Select(item => Read(item, readObject, readArray)).ToArray());
            }
            if (value == null)
            {
                return null;
            }
            switch (value.GetValueKind())
            {
                case JsonValueKind.String:
                    return value.GetValue<string>();
                case JsonValueKind.Number:
                    return Number(value);
                default:
                    return value.GetValueKind() == JsonValueKind.True;
            }
        }

        private static double Number(JsonNode value)
        {
            return double.Parse(value.ToJsonString(), CultureInfo.InvariantCulture);
        }

        private JsonNode Value(string key, JsonValueKind kind)
        {
            var value = node[key];
            return value != null && value.GetValueKind() == kind ? value : null;
        }

        private static object Instance(Node source)
        {
            var tag = new JsonObject(source).GetString("_t");
            var type = tag == null ? null : AppDomain.CurrentDomain.GetAssemblies()
                .Where(assembly => !assembly.IsDynamic)
                .SelectMany(assembly => assembly.GetExportedTypes())
                .FirstOrDefault(candidate => candidate.IsClass && !candidate.IsAbstract && (candidate.Name == tag || candidate.FullName == tag));
            if (type == null)
            {
                return new JsonObject(source);
            }
            var result = type.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(type) : RuntimeHelpers.GetUninitializedObject(type);
            foreach (var member in source)
            {
                var field = type.GetField(member.Key);
                if (field != null)
                {
                    field.SetValue(result, member.Value.Deserialize(field.FieldType));
                }
            }
            return result;
        }
    }
}
