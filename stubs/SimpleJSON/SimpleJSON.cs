// Stand-in for the SimpleJSON library (not the real library): a small JSON tree (objects, arrays, values) with its own parser and writer.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SimpleJSON {
	public static class JSON {
		/// <summary>Parses JSON text; empty text gives null, malformed text throws FormatException.</summary>
		public static JSONNode Parse(string aJSON) {
			if (string.IsNullOrWhiteSpace(aJSON))
				return null;
			int i = 0;
			JSONNode node = Read(aJSON, ref i);
			Skip(aJSON, ref i);
			if (i < aJSON.Length)
				throw Error(aJSON, i);
			return node;
		}

		static void Skip(string s, ref int i) {
			while (i < s.Length && char.IsWhiteSpace(s[i]))
				i++;
		}

		static FormatException Error(string s, int i) {
			return new FormatException("JSON parse error at " + i + (i < s.Length ? " near '" + s[i] + "'" : " (end of text)"));
		}

		static JSONNode Read(string s, ref int i) {
			Skip(s, ref i);
			if (i >= s.Length)
				throw Error(s, i);
			char c = s[i];
			if (c == '{') {
				JSONClass obj = new JSONClass();
				i++;
				Skip(s, ref i);
				if (i < s.Length && s[i] == '}') { i++; return obj; }
				while (true) {
					Skip(s, ref i);
					if (i >= s.Length || s[i] != '"')
						throw Error(s, i);
					string key = ReadString(s, ref i);
					Skip(s, ref i);
					if (i >= s.Length || s[i] != ':')
						throw Error(s, i);
					i++;
					obj[key] = Read(s, ref i);
					Skip(s, ref i);
					if (i < s.Length && s[i] == ',') { i++; continue; }
					if (i < s.Length && s[i] == '}') { i++; return obj; }
					throw Error(s, i);
				}
			}
			if (c == '[') {
				JSONArray arr = new JSONArray();
				i++;
				Skip(s, ref i);
				if (i < s.Length && s[i] == ']') { i++; return arr; }
				while (true) {
					arr.Add(Read(s, ref i));
					Skip(s, ref i);
					if (i < s.Length && s[i] == ',') { i++; continue; }
					if (i < s.Length && s[i] == ']') { i++; return arr; }
					throw Error(s, i);
				}
			}
			if (c == '"')
				return new JSONData(ReadString(s, ref i), true);
			int start = i;
			while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '-' || s[i] == '+' || s[i] == '.'))
				i++;
			string token = s.Substring(start, i - start);
			double d;
			if (token == "true" || token == "false" || token == "null"
				|| (token.Length > 0 && double.TryParse(token, NumberStyles.Float, CultureInfo.InvariantCulture, out d)))
				return new JSONData(token == "null" ? null : token, false);
			throw Error(s, start);
		}

		static string ReadString(string s, ref int i) {
			StringBuilder sb = new StringBuilder();
			i++;
			while (i < s.Length && s[i] != '"') {
				char c = s[i++];
				if (c != '\\') { sb.Append(c); continue; }
				if (i >= s.Length)
					break;
				char e = s[i++];
				switch (e) {
				case 'n': sb.Append('\n'); break;
				case 't': sb.Append('\t'); break;
				case 'r': sb.Append('\r'); break;
				case 'b': sb.Append('\b'); break;
				case 'f': sb.Append('\f'); break;
				case 'u':
					if (i + 4 > s.Length)
						throw Error(s, i);
					sb.Append((char)int.Parse(s.Substring(i, 4), NumberStyles.HexNumber));
					i += 4;
					break;
				default: sb.Append(e); break;
				}
			}
			if (i >= s.Length)
				throw Error(s, i);
			i++;
			return sb.ToString();
		}
	}

	/// <summary>
	/// A JSON value. Reading a missing key or index gives a placeholder that joins the tree only when
	/// something is written through it (so node["a"]["b"].AsInt = 1 creates both levels).
	/// </summary>
	public class JSONNode {
		public virtual JSONNode this[string aKey] { get { return new JSONLazy(this, aKey); } set { } }
		public virtual JSONNode this[int aIndex] { get { return new JSONLazy(this, null); } set { } }
		public virtual int Count { get { return 0; } }
		public virtual string Value { get { return ""; } set { } }
		public virtual JSONArray AsArray { get { return this as JSONArray; } }

		public virtual int AsInt {
			get {
				double d;
				return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? (int)d : 0;
			}
			set { Assign(value.ToString(CultureInfo.InvariantCulture), false); }
		}

		/// <summary>
		/// AsFloat has no setter here, unlike SimpleJSON, where assigning AsFloat stores the number
		/// as the node's value.
		/// </summary>
		public virtual float AsFloat {
			get {
				float f;
				return float.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : 0f;
			}
		}

		public virtual bool AsBool {
			get {
				bool b;
				return bool.TryParse(Value, out b) ? b : AsInt != 0;
			}
			set { Assign(value ? "true" : "false", false); }
		}

		public virtual void Add(JSONNode aItem) { }
		public virtual JSONNode Remove(JSONNode aNode) { return aNode; }

		/// <summary>Writes a value; quoted marks a string (else a number, true/false or null).</summary>
		internal virtual void Assign(string data, bool quoted) { }
		internal virtual void Write(StringBuilder sb) { }

		public override string ToString() {
			StringBuilder sb = new StringBuilder();
			Write(sb);
			return sb.ToString();
		}

		public static implicit operator JSONNode(string s) { return new JSONData(s, s != null); }
		public static implicit operator string(JSONNode d) { return d == null ? null : d.Value; }

		internal static void WriteString(StringBuilder sb, string s) {
			sb.Append('"');
			foreach (char c in s) {
				switch (c) {
				case '"': sb.Append("\\\""); break;
				case '\\': sb.Append("\\\\"); break;
				case '\n': sb.Append("\\n"); break;
				case '\r': sb.Append("\\r"); break;
				case '\t': sb.Append("\\t"); break;
				default:
					if (c < ' ')
						sb.Append("\\u").Append(((int)c).ToString("x4"));
					else
						sb.Append(c);
					break;
				}
			}
			sb.Append('"');
		}
	}

	public class JSONArray : JSONNode {
		readonly List<JSONNode> items = new List<JSONNode>();

		public override JSONNode this[int aIndex] {
			get { return aIndex >= 0 && aIndex < items.Count ? items[aIndex] : new JSONLazy(this, null); }
			set {
				if (aIndex >= 0 && aIndex < items.Count)
					items[aIndex] = value;
				else
					items.Add(value);
			}
		}
		public override int Count { get { return items.Count; } }
		public override void Add(JSONNode aItem) { items.Add(aItem); }
		public override JSONNode Remove(JSONNode aNode) { items.Remove(aNode); return aNode; }

		internal override void Write(StringBuilder sb) {
			sb.Append('[');
			for (int i = 0; i < items.Count; i++) {
				if (i > 0)
					sb.Append(',');
				if (items[i] == null)
					sb.Append("null");
				else
					items[i].Write(sb);
			}
			sb.Append(']');
		}
	}

	public class JSONClass : JSONNode {
		readonly List<KeyValuePair<string, JSONNode>> items = new List<KeyValuePair<string, JSONNode>>();

		int IndexOf(string key) {
			for (int i = 0; i < items.Count; i++)
				if (items[i].Key == key)
					return i;
			return -1;
		}

		public override JSONNode this[string aKey] {
			get {
				int i = IndexOf(aKey);
				return i >= 0 ? items[i].Value : new JSONLazy(this, aKey);
			}
			set {
				int i = IndexOf(aKey);
				if (i >= 0)
					items[i] = new KeyValuePair<string, JSONNode>(aKey, value);
				else
					items.Add(new KeyValuePair<string, JSONNode>(aKey, value));
			}
		}
		/// <summary>
		/// JSONClass keeps the base Remove, which removes nothing and only hands the node back; a
		/// SimpleJSON object drops the entry that holds the node.
		/// </summary>
		public override int Count { get { return items.Count; } }

		internal override void Write(StringBuilder sb) {
			sb.Append('{');
			for (int i = 0; i < items.Count; i++) {
				if (i > 0)
					sb.Append(',');
				WriteString(sb, items[i].Key);
				sb.Append(':');
				if (items[i].Value == null)
					sb.Append("null");
				else
					items[i].Value.Write(sb);
			}
			sb.Append('}');
		}
	}

	/// <summary>A string, number, true/false or null (data null).</summary>
	public class JSONData : JSONNode {
		string data;
		bool quoted;

		internal JSONData(string aData, bool isString) { data = aData; quoted = isString && aData != null; }

		public override string Value { get { return data; } set { Assign(value, value != null); } }
		internal override void Assign(string d, bool isString) { data = d; quoted = isString && d != null; }

		internal override void Write(StringBuilder sb) {
			if (data == null)
				sb.Append("null");
			else if (quoted)
				WriteString(sb, data);
			else
				sb.Append(data);
		}
	}

	/// <summary>Placeholder for a missing key (key set) or array slot (key null); writing through it adds the real node to its parent.</summary>
	class JSONLazy : JSONNode {
		/// <summary>
		/// Neither == nor Equals is overridden here, so a placeholder never compares equal to null;
		/// in SimpleJSON its lazy node does, and node["x"] == null there tests for a missing key.
		/// Here a missing key shows as Value null and Count 0.
		/// </summary>
		readonly JSONNode parent;
		readonly string key;
		JSONNode made;

		public JSONLazy(JSONNode parent, string key) { this.parent = parent; this.key = key; }

		T Make<T>(T node) where T : JSONNode {
			if (made == null) {
				made = node;
				if (key == null)
					parent.Add(node);
				else
					parent[key] = node;
			}
			return made as T;
		}

		public override JSONNode this[string aKey] {
			get { return made != null ? made[aKey] : new JSONLazy(this, aKey); }
			set { Make(new JSONClass())[aKey] = value; }
		}
		public override JSONNode this[int aIndex] {
			get { return made != null ? made[aIndex] : new JSONLazy(this, null); }
			set { Make(new JSONArray())[aIndex] = value; }
		}
		public override string Value { get { return made != null ? made.Value : null; } set { Assign(value, value != null); } }
		public override int Count { get { return made != null ? made.Count : 0; } }
		public override JSONArray AsArray { get { return Make(new JSONArray()); } }
		public override void Add(JSONNode aItem) { Make(new JSONArray()).Add(aItem); }
		internal override void Assign(string data, bool quoted) { Make<JSONNode>(new JSONData(data, quoted)).Assign(data, quoted); }
		internal override void Write(StringBuilder sb) { sb.Append("null"); }
	}
}
