// Stand-in for UnityEngine.Application: the save folder (chosen by the host or tests) and OpenURL kept for the host.
namespace UnityEngine
{
	using System;
	using System.Collections.Generic;
	using System.IO;

	public static class Application
	{
		// セーブデータと設定の置き場所
		public static string persistentDataPath = Path.Combine(AppContext.BaseDirectory, "save");

		private static readonly List<string> openedURLs_ = new List<string>();

		// ブラウザは無いので開いた URL を残す
		public static void OpenURL(string url)
		{
			lock (openedURLs_)
			{
				openedURLs_.Add(url);
			}
		}

		public static string[] GetOpenedURLs()
		{
			lock (openedURLs_)
			{
				return openedURLs_.ToArray();
			}
		}
	}
}
