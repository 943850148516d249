// Stand-in for Unity's PlayerPrefs: kept in the file PlayerPrefs.FilePath names (loaded on first use, written on every Set).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static string s_FilePath;
		static Dictionary<string, string> s_Values;

		/// <summary>The file that holds the values. Changing it reloads on next use.</summary>
		public static string FilePath { get { return s_FilePath; } set { s_FilePath = value; s_Values = null; } }

		// Each value is stored with its type: "s:" or "i:".
		static Dictionary<string, string> Values
		{
			get
			{
				if (s_Values != null) return s_Values;
				s_Values = new Dictionary<string, string>();
				if (File.Exists(s_FilePath))
					foreach (string line in File.ReadAllLines(s_FilePath, Encoding.UTF8))
					{
						int tab = line.IndexOf('\t');
						s_Values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
					}
				return s_Values;
			}
		}
		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Unescape(string s)
		{
			StringBuilder b = new StringBuilder(s.Length);
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\') { b.Append(s[i]); continue; }
				char c = s[++i];
				b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return b.ToString();
		}

		static string Raw(string key, char type)
		{
			return Values.TryGetValue(key, out string v) && v[0] == type ? v.Substring(2) : null;
		}
		/// <summary>
		/// Every Set writes the whole file at once through Save. Unity's PlayerPrefs keeps changes
		/// in memory until Save is called or the application quits.
		/// </summary>
		static void Put(string key, char type, string value) { Values[key] = type + ":" + value; Save(); }

		public static string GetString(string key) { return Raw(key, 's') ?? ""; }
		public static void SetString(string key, string value) { Put(key, 's', value); }
		public static int GetInt(string key) { string r = Raw(key, 'i'); return r == null ? 0 : int.Parse(r, CultureInfo.InvariantCulture); }
		public static void SetInt(string key, int value) { Put(key, 'i', value.ToString(CultureInfo.InvariantCulture)); }

		public static void Save()
		{
			StringBuilder b = new StringBuilder();
			foreach (var kv in Values) b.Append(Escape(kv.Key)).Append('\t').Append(Escape(kv.Value)).Append('\n');
			File.WriteAllText(s_FilePath, b.ToString(), new UTF8Encoding(false));
		}
	}
}
