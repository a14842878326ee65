// Stand-in for the JSONObject plug-in: only the members the scripts call, written for this project.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

public class JSONObject
{
    public enum Type { NULL, STRING, NUMBER, OBJECT, ARRAY, BOOL }

    Type type;
    readonly List<string> keys = new List<string>();
    readonly List<JSONObject> list = new List<JSONObject>();
    string str;
    double n;
    bool b;

    public JSONObject() { }

    public JSONObject(Type t) { type = t; }

    public JSONObject(string text)
    {
        int pos = 0;
        SkipSpace(text, ref pos);
        if (pos == text.Length) return;
        ParseValue(text, ref pos, this);
        SkipSpace(text, ref pos);
        if (pos != text.Length) throw Error(text, pos);
    }

    public int Count => list.Count;

    public JSONObject this[int index] => list[index];

    public JSONObject this[string name] => GetField(name);

    public bool HasField(string name) => type == Type.OBJECT && keys.Contains(name);

    public JSONObject GetField(string name)
    {
        int i = type == Type.OBJECT ? keys.IndexOf(name) : -1;
        return i < 0 ? null : list[i];
    }

    public void AddField(string name, string value) => AddField(name, new JSONObject(Type.STRING) { str = value });
    public void AddField(string name, int value) => AddField(name, new JSONObject(Type.NUMBER) { n = value });
    public void AddField(string name, float value) => AddField(name, Number(value));
    public void AddField(string name, bool value) => AddField(name, new JSONObject(Type.BOOL) { b = value });

    public void AddField(string name, JSONObject value)
    {
        if (type == Type.NULL) type = Type.OBJECT;
        int i = keys.IndexOf(name);
        // A name that is already present has its value replaced in this stub, while the JSONObject
        // plug-in's AddField appends a second field under the same name.
        if (i >= 0) { list[i] = value; return; }
        keys.Add(name);
        list.Add(value);
    }

    public void Add(string value) => Add(new JSONObject(Type.STRING) { str = value });
    public void Add(int value) => Add(new JSONObject(Type.NUMBER) { n = value });

    public void Add(JSONObject value)
    {
        if (type == Type.NULL) type = Type.ARRAY;
        list.Add(value);
    }

    public void Clear()
    {
        type = Type.NULL;
        keys.Clear();
        list.Clear();
        str = null;
        n = 0;
        b = false;
    }

    public override string ToString()
    {
        var sb = new StringBuilder();
        Print(sb);
        return sb.ToString();
    }

    // A float is widened through its shortest decimal text, so 0.1f prints as 0.1.
    static JSONObject Number(float f) =>
        new JSONObject(Type.NUMBER) { n = double.Parse(f.ToString("R", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture) };

    void Print(StringBuilder sb)
    {
        switch (type)
        {
            case Type.STRING: Quote(sb, str); break;
            case Type.BOOL: sb.Append(b ? "true" : "false"); break;
            case Type.NUMBER:
                if (n == Math.Floor(n) && Math.Abs(n) < 1e15) sb.Append(((long)n).ToString(CultureInfo.InvariantCulture));
                else sb.Append(n.ToString("R", CultureInfo.InvariantCulture));
                break;
            case Type.ARRAY:
            case Type.OBJECT:
                bool obj = type == Type.OBJECT;
                sb.Append(obj ? '{' : '[');
                for (int i = 0; i < list.Count; i++)
                {
                    if (i > 0) sb.Append(',');
                    if (obj) { Quote(sb, keys[i]); sb.Append(':'); }
                    if (list[i] == null) sb.Append("null"); else list[i].Print(sb);
                }
                sb.Append(obj ? '}' : ']');
                break;
            default: sb.Append("null"); break;
        }
    }

    static void Quote(StringBuilder sb, string s)
    {
        sb.Append('"');
        foreach (char c in s ?? "")
        {
            switch (c)
            {
                case '"': sb.Append("\\\""); break;
                case '\\': sb.Append("\\\\"); break;
                case '\n': sb.Append("\\n"); break;
                case '\r': sb.Append("\\r"); break;
                case '\t': sb.Append("\\t"); break;
                case '\b': sb.Append("\\b"); break;
                case '\f': sb.Append("\\f"); break;
                default:
                    if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
                    else sb.Append(c);
                    break;
            }
        }
        sb.Append('"');
    }

    static FormatException Error(string text, int pos) =>
        new FormatException("Invalid JSON at position " + pos + ": " + text);

    static void SkipSpace(string t, ref int p)
    {
        while (p < t.Length && char.IsWhiteSpace(t[p])) p++;
    }

    static void ParseValue(string t, ref int p, JSONObject into)
    {
        SkipSpace(t, ref p);
        if (p >= t.Length) throw Error(t, p);
        char c = t[p];
        if (c == '{')
        {
            into.type = Type.OBJECT;
            p++;
            SkipSpace(t, ref p);
            if (p < t.Length && t[p] == '}') { p++; return; }
            while (true)
            {
                SkipSpace(t, ref p);
                if (p >= t.Length || t[p] != '"') throw Error(t, p);
                string key = ParseString(t, ref p);
                SkipSpace(t, ref p);
                if (p >= t.Length || t[p] != ':') throw Error(t, p);
                p++;
                var v = new JSONObject();
                ParseValue(t, ref p, v);
                into.AddField(key, v);
                SkipSpace(t, ref p);
                if (p < t.Length && t[p] == ',') { p++; continue; }
                if (p < t.Length && t[p] == '}') { p++; return; }
                throw Error(t, p);
            }
        }
        if (c == '[')
        {
            into.type = Type.ARRAY;
            p++;
            SkipSpace(t, ref p);
            if (p < t.Length && t[p] == ']') { p++; return; }
            while (true)
            {
                var v = new JSONObject();
                ParseValue(t, ref p, v);
                into.list.Add(v);
                SkipSpace(t, ref p);
                if (p < t.Length && t[p] == ',') { p++; continue; }
                if (p < t.Length && t[p] == ']') { p++; return; }
                throw Error(t, p);
            }
        }
        if (c == '"') { into.type = Type.STRING; into.str = ParseString(t, ref p); return; }
        if (Word(t, ref p, "true")) { into.type = Type.BOOL; into.b = true; return; }
        if (Word(t, ref p, "false")) { into.type = Type.BOOL; return; }
        if (Word(t, ref p, "null")) return;
        int start = p;
        while (p < t.Length && "+-0123456789.eE".IndexOf(t[p]) >= 0) p++;
        if (!double.TryParse(t.AsSpan(start, p - start), NumberStyles.Float, CultureInfo.InvariantCulture, out into.n))
            throw Error(t, start);
        into.type = Type.NUMBER;
    }

    static bool Word(string t, ref int p, string w)
    {
        if (string.CompareOrdinal(t, p, w, 0, w.Length) != 0) return false;
        p += w.Length;
        return true;
    }

    static string ParseString(string t, ref int p)
    {
        var sb = new StringBuilder();
        p++;
        while (p < t.Length)
        {
            char c = t[p++];
            if (c == '"') return sb.ToString();
            if (c != '\\') { sb.Append(c); continue; }
            if (p >= t.Length) break;
            char e = t[p++];
            switch (e)
            {
                case 'n': sb.Append('\n'); break;
                case 'r': sb.Append('\r'); break;
                case 't': sb.Append('\t'); break;
                case 'b': sb.Append('\b'); break;
                case 'f': sb.Append('\f'); break;
                case 'u':
                    if (p + 4 > t.Length) throw Error(t, p);
                    sb.Append((char)int.Parse(t.AsSpan(p, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
                    p += 4;
                    break;
                default: sb.Append(e); break;
            }
        }
        throw Error(t, p);
    }
}

namespace JSONObject_Plugin
{
    // FunTargetScript.cs imports this namespace without using anything from it; this type only makes the namespace exist.
    internal static class NamespaceMarker { }
}
