// Stand-in for Sfs2X.Entities.Data (ISFSObject, SFSObject, SFSArray): typed values kept and carried as typed JSON, written for this project.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;

namespace Sfs2X.Entities.Data
{
    public interface ISFSObject
    {
        void PutInt(string key, int val);
        void PutDouble(string key, double val);
        void PutBool(string key, bool val);
        void PutUtfString(string key, string val);
        void PutSFSObject(string key, ISFSObject val);
        void PutSFSArray(string key, SFSArray val);
        int GetInt(string key);
        double GetDouble(string key);
        bool GetBool(string key);
        string GetUtfString(string key);
        int[] GetIntArray(string key);
        double[] GetDoubleArray(string key);
        SFSArray GetSFSArray(string key);
        string[] GetKeys();
        int Size();
        string GetDump();
    }

    // One stored value and its Sfs type code (see the wire format in WireConnection.cs).
    internal readonly struct SfsValue
    {
        public readonly string Type;
        public readonly object Value;
        public SfsValue(string type, object value) { Type = type; Value = value; }

        public JsonNode ToNode()
        {
            JsonNode v = Type switch
            {
                "b" => JsonValue.Create((bool)Value),
                "i" => JsonValue.Create((int)Value),
                "d" => JsonValue.Create((double)Value),
                "s" => Value == null ? null : JsonValue.Create((string)Value),
                "ia" => new JsonArray(((int[])Value).Select(x => (JsonNode)JsonValue.Create(x)).ToArray()),
                "da" => new JsonArray(((double[])Value).Select(x => (JsonNode)JsonValue.Create(x)).ToArray()),
                "o" => ((SFSObject)Value).ToNode(),
                "a" => ((SFSArray)Value).ToNode(),
                _ => throw new FormatException("unknown Sfs type " + Type)
            };
            return new JsonArray(JsonValue.Create(Type), v);
        }

        public static SfsValue FromNode(JsonNode pair)
        {
            string type = (string)pair[0];
            JsonNode v = pair[1];
            object value = type switch
            {
                "b" => (bool)v,
                "i" => (int)v,
                "d" => (double)v,
                "s" => v == null ? null : (string)v,
                "ia" => v.AsArray().Select(x => (int)x).ToArray(),
                "da" => v.AsArray().Select(x => (double)x).ToArray(),
                "o" => SFSObject.FromNode(v.AsObject()),
                "a" => SFSArray.FromNode(v.AsArray()),
                _ => throw new FormatException("unknown Sfs type " + type)
            };
            return new SfsValue(type, value);
        }

        public void Dump(StringBuilder sb, string label, int depth)
        {
            sb.Append('\t', depth).Append('(').Append(TypeName()).Append(") ").Append(label);
            if (Value is SFSObject o) { sb.Append('\n'); o.DumpInto(sb, depth + 1); return; }
            if (Value is SFSArray a) { sb.Append('\n'); a.DumpInto(sb, depth + 1); return; }
            string text = Value switch
            {
                int[] ia => "[" + string.Join(", ", ia) + "]",
                double[] da => "[" + string.Join(", ", da.Select(x => x.ToString(CultureInfo.InvariantCulture))) + "]",
                double d => d.ToString(CultureInfo.InvariantCulture),
                bool b => b ? "true" : "false",
                null => "null",
                _ => Value.ToString()
            };
            sb.Append(": ").Append(text).Append('\n');
        }

        string TypeName() => Type switch
        {
            "b" => "bool", "i" => "int", "d" => "double", "s" => "utf_string",
            "ia" => "int_array", "da" => "double_array", "o" => "sfs_object", "a" => "sfs_array", _ => Type
        };
    }

    public class SFSObject : ISFSObject
    {
        readonly OrderedDictionary<string, SfsValue> data = new OrderedDictionary<string, SfsValue>();

        /// <summary>
        /// This stub reads only its own typed form, in which every value is a [type, value] pair
        /// such as ["i",5], while the SmartFoxServer 2X NewFromJsonData reads ordinary JSON and
        /// infers each value's type.
        /// </summary>
        public static SFSObject NewFromJsonData(string json) => FromNode(JsonNode.Parse(json).AsObject());

        internal static SFSObject FromNode(JsonObject node)
        {
            SFSObject o = new SFSObject();
            foreach (KeyValuePair<string, JsonNode> kv in node) o.data[kv.Key] = SfsValue.FromNode(kv.Value);
            return o;
        }

        internal JsonObject ToNode()
        {
            JsonObject node = new JsonObject();
            foreach (KeyValuePair<string, SfsValue> kv in data) node[kv.Key] = kv.Value.ToNode();
            return node;
        }

        /// <summary>
        /// Every value is written as a [type, value] pair in this stub, while the SmartFoxServer 2X
        /// ToJson gives ordinary JSON values.
        /// </summary>
        public string ToJson() => ToNode().ToJsonString();

        public void PutInt(string key, int val) => data[key] = new SfsValue("i", val);
        public void PutDouble(string key, double val) => data[key] = new SfsValue("d", val);
        public void PutBool(string key, bool val) => data[key] = new SfsValue("b", val);
        public void PutUtfString(string key, string val) => data[key] = new SfsValue("s", val);
        // PutIntArray, PutDoubleArray and GetSFSObject(key) are for the stand-in server's side.
        public void PutIntArray(string key, int[] val) => data[key] = new SfsValue("ia", val);
        public void PutDoubleArray(string key, double[] val) => data[key] = new SfsValue("da", val);
        public void PutSFSObject(string key, ISFSObject val) => data[key] = new SfsValue("o", val);
        public void PutSFSArray(string key, SFSArray val) => data[key] = new SfsValue("a", val);

        // Absent keys read as null for reference types; a value type that is absent or stored
        // under another type fails as an unboxing does.
        object Value(string key) => data.TryGetValue(key, out SfsValue v) ? v.Value : null;

        public int GetInt(string key) => (int)Value(key);
        public double GetDouble(string key) => (double)Value(key);
        public bool GetBool(string key) => (bool)Value(key);
        public string GetUtfString(string key) => (string)Value(key);
        public int[] GetIntArray(string key) => (int[])Value(key);
        public double[] GetDoubleArray(string key) => (double[])Value(key);
        public ISFSObject GetSFSObject(string key) => (ISFSObject)Value(key);
        public SFSArray GetSFSArray(string key) => (SFSArray)Value(key);

        public string[] GetKeys() => data.Keys.ToArray();
        public int Size() => data.Count;

        public string GetDump()
        {
            StringBuilder sb = new StringBuilder();
            DumpInto(sb, 0);
            return sb.ToString();
        }

        internal void DumpInto(StringBuilder sb, int depth)
        {
            foreach (KeyValuePair<string, SfsValue> kv in data) kv.Value.Dump(sb, kv.Key, depth);
        }
    }

    public class SFSArray
    {
        readonly List<SfsValue> items = new List<SfsValue>();

        internal static SFSArray FromNode(JsonArray node)
        {
            SFSArray a = new SFSArray();
            foreach (JsonNode pair in node) a.items.Add(SfsValue.FromNode(pair));
            return a;
        }

        internal JsonArray ToNode() => new JsonArray(items.Select(v => v.ToNode()).ToArray());

        public void AddSFSObject(ISFSObject val) => items.Add(new SfsValue("o", val));
        // Null past the end, as AndharBaharGameManager.CheckOverRideBets expects of an empty array.
        public ISFSObject GetSFSObject(int index) => index < items.Count ? (ISFSObject)items[index].Value : null;
        public void RemoveElementAt(int index) => items.RemoveAt(index);
        public int Size() => items.Count;

        public string GetDump()
        {
            StringBuilder sb = new StringBuilder();
            DumpInto(sb, 0);
            return sb.ToString();
        }

        internal void DumpInto(StringBuilder sb, int depth)
        {
            foreach (SfsValue v in items) v.Dump(sb, "", depth);
        }
    }
}
