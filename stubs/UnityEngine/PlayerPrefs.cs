// Stand-in for the Unity engine: saved settings, kept in a small text file (a line a key: key, tab, value).
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class PlayerPrefs {
		static string file = "playerprefs.txt";
		static Dictionary<string, string> prefs;

		// The host or a test points it at its file; it is read again from there.
		public static string path {
			get { return file; }
			set { file = value; prefs = null; }
		}
		static Dictionary<string, string> all() {
			if (prefs is null) {
				prefs = new Dictionary<string, string>();
				if (file != null && File.Exists(file))
					foreach (string line in File.ReadAllLines(file)) {
						int tab = line.IndexOf('\t');
						if (tab > 0) prefs[line.Substring(0, tab)] = line.Substring(tab + 1);
					}
			}
			return prefs;
		}
		static void set(string key, string value) {
			all()[key] = value;
			if (file != null) File.WriteAllLines(file, prefs.Select(p => p.Key + "\t" + p.Value));
		}

		public static bool HasKey(string key) { return all().ContainsKey(key); }
		public static int GetInt(string key, int default_value = 0) { return all().TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : default_value; }
		public static void SetInt(string key, int value) { set(key, value.ToString()); }
		public static string GetString(string key, string default_value = "") { return all().TryGetValue(key, out string v) ? v : default_value; }
		public static void SetString(string key, string value) { set(key, value); }
	}
}
