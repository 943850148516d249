// Stand-in for Unity's PlayerPrefs: kept in the file PlayerPrefs.FilePath names (loaded on first use, written on every Set).
using System;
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

		/// <summary>The file that holds the values; null keeps them in memory only. Changing it reloads on next use.</summary>
		public static string FilePath { get { return s_FilePath; } set { s_FilePath = value; s_Values = null; } }

		// Each value is stored with its type: "s:", "i:" or "f:".
		static Dictionary<string, string> Values
		{
			get
			{
				if (s_Values != null) return s_Values;
				s_Values = new Dictionary<string, string>();
				if (s_FilePath != null && File.Exists(s_FilePath))
					foreach (string line in File.ReadAllLines(s_FilePath, Encoding.UTF8))
					{
						int tab = line.IndexOf('\t');
						if (tab > 0) s_Values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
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
				if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
				char c = s[++i];
				b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return b.ToString();
		}

		static string Raw(string key, char type)
		{
			return Values.TryGetValue(key, out string v) && v.Length >= 2 && v[0] == type ? v.Substring(2) : null;
		}
		static void Put(string key, char type, string value) { Values[key] = type + ":" + value; Save(); }

		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Raw(key, 's') ?? defaultValue; }
		public static void SetString(string key, string value) { Put(key, 's', value ?? ""); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { string r = Raw(key, 'i'); return r == null ? defaultValue : int.Parse(r, CultureInfo.InvariantCulture); }
		public static void SetInt(string key, int value) { Put(key, 'i', value.ToString(CultureInfo.InvariantCulture)); }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { string r = Raw(key, 'f'); return r == null ? defaultValue : float.Parse(r, CultureInfo.InvariantCulture); }
		public static void SetFloat(string key, float value) { Put(key, 'f', value.ToString("R", CultureInfo.InvariantCulture)); }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
		public static void DeleteAll() { Values.Clear(); Save(); }

		public static void Save()
		{
			if (s_FilePath == null) return;
			StringBuilder b = new StringBuilder();
			foreach (var kv in Values) b.Append(Escape(kv.Key)).Append('\t').Append(Escape(kv.Value)).Append('\n');
			string dir = Path.GetDirectoryName(Path.GetFullPath(s_FilePath));
			Directory.CreateDirectory(dir);
			string tmp = s_FilePath + ".tmp";
			File.WriteAllText(tmp, b.ToString(), new UTF8Encoding(false));
			File.Move(tmp, s_FilePath, true);
		}
	}
}
