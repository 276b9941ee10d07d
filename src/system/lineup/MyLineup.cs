/*
 * Loads the recommended-app list from lineup.jar in storage, matches each line's image by name,
 * and caches the resulting array. UnloadImage drops the images but keeps the entries, which makes
 * the next GetShowableLineups rebuild the whole list from the archive.
 */
using System;
using System.Collections.Generic;
using bririlin.unity.ui;

namespace system.lineup
{
	/// <summary>
	/// オススメアプリの一覧 (同梱の lineup.jar: lineup.inf と img.inf の画像)
	/// </summary>
	public class MyLineup
	{
		private static MyLineup instance_;

		private LineupData[] lineups_;

		public static system.lineup.MyLineup GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new MyLineup();
			}
			return instance_;
		}

		/// <summary>
		/// 一覧と画像を読む (画像は UnloadImage まで持つ)
		/// </summary>
		public system.lineup.LineupData[] GetShowableLineups()
		{
			// The first entry's image stands for the whole list: a null image there, as after
			// UnloadImage, forces a full reload.
			if (lineups_ == null || lineups_[0].GetImage() == null)
			{
				JarInflater jar = new JarInflater(Storage.Read(3, false, "lineup.jar"));
				ResourceManager res = new ResourceManager();
				res.Load(jar, 3);
				string[] lines = mySystem.io.MyConnection.LoadStringArray(jar, "lineup.inf", "\n");
				// The archive is closed once the lines and images have been read; the images live
				// on in res and are used below.
				jar.Close();
				List<LineupData> list = new List<LineupData>();
				foreach (string line in lines)
				{
					LineupData data = new LineupData(line.Trim());
					// Array.Find gives null when no image has that name, so such an entry has no
					// image.
					data.SetImage(Array.Find(res.img, i => i.GetName() == data.GetImageName()));
					list.Add(data);
				}
				lineups_ = list.ToArray();
			}
			return lineups_;
		}

		public void UnloadImage()
		{
			if (lineups_ != null)
			{
				foreach (LineupData data in lineups_)
				{
					data.SetImage(null);
				}
			}
		}

	}
}
