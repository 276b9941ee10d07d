// Stand-in for UnityEngine.PlayerPrefs: int settings kept in a text file in the save folder.
namespace UnityEngine
{
	using System.Collections.Generic;
	using System.Globalization;
	using System.IO;

	public static class PlayerPrefs
	{
		private const string FILE_NAME = "PlayerPrefs.txt";
		private static readonly object lock_ = new object();

		public static bool HasKey(string key)
		{
			lock (lock_)
			{
				return Load().ContainsKey(key);
			}
		}

		/// <summary>
		/// This stub writes the file on every SetInt; Unity keeps changes in memory and writes them
		/// on quit or on PlayerPrefs.Save.
		/// </summary>
		public static void SetInt(string key, int value)
		{
			lock (lock_)
			{
				Dictionary<string, int> prefs = Load();
				prefs[key] = value;
				List<string> lines = new List<string>();
				foreach (KeyValuePair<string, int> kv in prefs)
				{
					lines.Add(kv.Key + "\t" + kv.Value.ToString(CultureInfo.InvariantCulture));
				}
				Directory.CreateDirectory(Application.persistentDataPath);
				File.WriteAllLines(FilePath(), lines);
			}
		}

		// 1 行に「キー<TAB>値」
		private static Dictionary<string, int> Load()
		{
			Dictionary<string, int> prefs = new Dictionary<string, int>();
			if (File.Exists(FilePath()))
			{
				foreach (string line in File.ReadAllLines(FilePath()))
				{
					int tab = line.LastIndexOf('\t');
					if (tab > 0)
					{
						prefs[line.Substring(0, tab)] = int.Parse(line.Substring(tab + 1), CultureInfo.InvariantCulture);
					}
				}
			}
			return prefs;
		}

		private static string FilePath()
		{
			return Path.Combine(Application.persistentDataPath, FILE_NAME);
		}
	}
}
