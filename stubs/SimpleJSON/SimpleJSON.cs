// Stand-in for SimpleJSON (JSON.Parse, JSONNode, JSONClass, JSONArray, JSONData): the members the
// game calls, with the parsing handed on to System.Text.Json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.Json;

namespace SimpleJSON
{
    public class JSONNode : IEnumerable
    {
        public virtual JSONNode this[int i] { get { return null; } set { } }
        public virtual JSONNode this[string key] { get { return null; } set { } }
        public virtual string Value { get { return ""; } set { } }
        public virtual int Count { get { return 0; } }
        public virtual void Add(JSONNode item) { Add("", item); }
        public virtual void Add(string key, JSONNode item) { }
        public virtual IEnumerable<JSONNode> Childs { get { yield break; } }
        public IEnumerator GetEnumerator() { return Childs.GetEnumerator(); }
        public virtual int AsInt { get { int v; return int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : (int)AsFloat; } set { Value = value.ToString(CultureInfo.InvariantCulture); } }
        public virtual float AsFloat { get { float v; return float.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0f; } set { Value = value.ToString(CultureInfo.InvariantCulture); } }
        public virtual bool AsBool { get { bool v; return bool.TryParse(Value, out v) ? v : !string.IsNullOrEmpty(Value); } set { Value = value ? "true" : "false"; } }
        public virtual JSONArray AsArray { get { return this as JSONArray; } }
        public static implicit operator JSONNode(string s) { return new JSONData(s); }
        public static implicit operator string(JSONNode d) { return d == null ? null : d.Value; }
        public override string ToString() { return Write(); }
        public static bool operator ==(JSONNode a, object b) { return b == null ? (object)a == null || a is JSONLazyCreator : ReferenceEquals(a, b); }
        public static bool operator !=(JSONNode a, object b) { return !(a == b); }
        public override bool Equals(object o) { return this == o; }
        public override int GetHashCode() { return base.GetHashCode(); }
        internal virtual string Write() { return ""; }
        internal static string Quote(string s) { return JsonSerializer.Serialize(s); }
    }

    public class JSONArray : JSONNode
    {
        List<JSONNode> list = new List<JSONNode>();
        public override JSONNode this[int i] { get { return i < 0 || i >= list.Count ? new JSONLazyCreator(this, null) : list[i]; } set { if (i < 0 || i >= list.Count) list.Add(value); else list[i] = value; } }
        public override JSONNode this[string key] { get { return null; } set { list.Add(value); } }
        public override int Count { get { return list.Count; } }
        public override void Add(string key, JSONNode item) { list.Add(item); }
        public override void Add(JSONNode item) { list.Add(item); }
        public override IEnumerable<JSONNode> Childs { get { return list; } }
        internal override string Write()
        {
            StringBuilder b = new StringBuilder("[");
            for (int i = 0; i < list.Count; i++) b.Append(i > 0 ? ", " : " ").Append(list[i].Write());
            return b.Append(" ]").ToString();
        }
    }

    public class JSONClass : JSONNode
    {
        List<KeyValuePair<string, JSONNode>> items = new List<KeyValuePair<string, JSONNode>>();
        public override JSONNode this[string key]
        {
            get { foreach (KeyValuePair<string, JSONNode> p in items) if (p.Key == key) return p.Value; return new JSONLazyCreator(this, key); }
            set { Add(key, value); }
        }
        /// <summary>
        /// Setting a value by index on an object is ignored in this stub, whereas SimpleJSON
        /// replaces the value stored at that position.
        /// </summary>
        public override JSONNode this[int i] { get { return i < 0 || i >= items.Count ? null : items[i].Value; } set { } }
        public override int Count { get { return items.Count; } }
        public override void Add(string key, JSONNode item)
        {
            // An add with a key already present replaces the earlier value, and this includes the
            // empty key that Add(item) passes, so items added to an object without a key keep only
            // the last one; SimpleJSON gives each such item a new unique key and keeps them all.
            for (int i = 0; i < items.Count; i++) if (items[i].Key == key) { items[i] = new KeyValuePair<string, JSONNode>(key, item); return; }
            items.Add(new KeyValuePair<string, JSONNode>(key, item));
        }
        public override IEnumerable<JSONNode> Childs { get { foreach (KeyValuePair<string, JSONNode> p in items) yield return p.Value; } }
        internal override string Write()
        {
            StringBuilder b = new StringBuilder("{");
            for (int i = 0; i < items.Count; i++) b.Append(i > 0 ? ", " : "").Append(Quote(items[i].Key)).Append(":").Append(items[i].Value.Write());
            return b.Append("}").ToString();
        }
    }

    public class JSONData : JSONNode
    {
        string data;
        public JSONData(string v) { data = v; }
        public JSONData(int v) { data = v.ToString(CultureInfo.InvariantCulture); }
        public JSONData(float v) { data = v.ToString(CultureInfo.InvariantCulture); }
        public JSONData(double v) { data = v.ToString(CultureInfo.InvariantCulture); }
        public JSONData(bool v) { data = v ? "true" : "false"; }
        public override string Value { get { return data; } set { data = value; } }
        internal override string Write() { return Quote(data); }
    }

    // A key or index read where nothing is yet: assigning its value adds it to the parent,
    // making the objects and arrays on the way (as in obj["zombie"][-1]["id"].AsInt = 1).
    class JSONLazyCreator : JSONNode
    {
        JSONNode parent; string key;
        public JSONLazyCreator(JSONNode parent, string key) { this.parent = parent; this.key = key; }
        void Set(JSONNode value) { if (key == null) parent.Add(value); else parent.Add(key, value); }
        public override JSONNode this[int i] { get { return new JSONLazyCreator(this, null); } set { Add(value); } }
        public override JSONNode this[string k] { get { return new JSONLazyCreator(this, k); } set { Add(k, value); } }
        /// <summary>
        /// Reading a missing node gives an empty string and leaves the parent as it was, while
        /// SimpleJSON's lazy creator also stores a default value in the parent when AsInt, AsFloat
        /// or AsBool is read.
        /// </summary>
        public override string Value { get { return ""; } set { Set(new JSONData(value)); } }
        public override void Add(JSONNode item) { JSONArray a = new JSONArray(); a.Add(item); Set(a); }
        public override void Add(string k, JSONNode item) { JSONClass c = new JSONClass(); c.Add(k, item); Set(c); }
    }

    public static class JSON
    {
        public static JSONNode Parse(string text)
        {
            using (JsonDocument doc = JsonDocument.Parse(text, new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip }))
                return Convert(doc.RootElement);
        }
        static JSONNode Convert(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    JSONClass c = new JSONClass();
                    foreach (JsonProperty p in e.EnumerateObject()) c.Add(p.Name, Convert(p.Value));
                    return c;
                case JsonValueKind.Array:
                    JSONArray a = new JSONArray();
                    foreach (JsonElement x in e.EnumerateArray()) a.Add(Convert(x));
                    return a;
                case JsonValueKind.String: return new JSONData(e.GetString());
                case JsonValueKind.Null: return new JSONData("null");
                default: return new JSONData(e.GetRawText());
            }
        }
    }
}
