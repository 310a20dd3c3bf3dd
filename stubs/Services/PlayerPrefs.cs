// Stand-in for PreviewLabs.PlayerPrefs (a Unity script, not served): the keys are kept in one file,
// PlayerPrefs.json under Application.persistentDataPath, read when first used and written on Flush.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace PreviewLabs
{
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedFrom;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		static Dictionary<string, string> Values()
		{
			if (values == null || loadedFrom != FilePath)
			{
				loadedFrom = FilePath;
				values = File.Exists(loadedFrom) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(loadedFrom)) : new Dictionary<string, string>();
			}
			return values;
		}

		static string Get(string key)
		{
			string v;
			Values().TryGetValue(key, out v);
			return v;
		}

		public static bool HasKey(string key) { return Values().ContainsKey(key); }
		public static void SetInt(string key, int value) { Values()[key] = value.ToString(CultureInfo.InvariantCulture); }
		public static void SetFloat(string key, float value) { Values()[key] = value.ToString(CultureInfo.InvariantCulture); }
		public static void SetBool(string key, bool value) { Values()[key] = value.ToString(); }
		public static void SetString(string key, string value) { Values()[key] = value; }
		public static int GetInt(string key, int defaultValue) { string v = Get(key); return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture); }
		public static float GetFloat(string key, float defaultValue) { string v = Get(key); return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture); }
		public static bool GetBool(string key, bool defaultValue) { string v = Get(key); return v == null ? defaultValue : bool.Parse(v); }
		public static string GetString(string key, string defaultValue) { string v = Get(key); return v == null ? defaultValue : v; }

		public static void Flush()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Values()));
		}
	}
}
