/*
 * Holds one recommended app parsed from a tab-separated line (image name, URL, explanation), plus
 * an image attached later with SetImage.
 */
using System;

namespace system.lineup
{
	/// <summary>
	/// オススメアプリ 1 件
	/// </summary>
	public class LineupData
	{
		private string imageName_;
		private string url_;
		private string explain_;
		/// <summary>
		/// Stays null until SetImage is called, so GetImage returns null before then.
		/// </summary>
		private bririlin.unity.ui.Image image_;

		/// <summary>
		/// lineup.inf の 1 行: 画像名 \t URL \t 説明
		/// </summary>
		public LineupData(string line)
		{
			// Fewer than three fields makes item[1] or item[2] throw IndexOutOfRangeException; any
			// fields after the third are ignored.
			string[] item = line.Split('\t');
			imageName_ = item[0];
			url_ = item[1];
			explain_ = item[2];
		}

		public string GetImageName()
		{
			return imageName_;
		}

		public void SetImage(bririlin.unity.ui.Image image)
		{
			image_ = image;
		}

		public string GetExplain()
		{
			return explain_;
		}

		public bririlin.unity.ui.Image GetImage()
		{
			return image_;
		}

		public string GetURL()
		{
			return url_;
		}

	}
}
