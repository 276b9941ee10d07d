/*
 * Loads the bundled word list once, on the first GetInstance call, and answers whether a given
 * text contains any word from it.
 */
using System;
using System.Collections.Generic;

namespace data
{
	/// <summary>
	/// 同梱のデータファイル: 名前に使えない言葉の表 (banword.txt: 1 行に 1 語)
	/// </summary>
	public class StreamingData
	{
		private static StreamingData instance_;

		private List<string> banWords_ = new List<string>();

		public static data.StreamingData GetInstance()
		{
			// The file is read only on the first call, and later calls return the same list. Each
			// line is trimmed, which also drops a trailing carriage return, and blank lines are
			// skipped.
			if (instance_ == null)
			{
				instance_ = new StreamingData();
				string text = System.Text.Encoding.UTF8.GetString(Storage.Read(main.AppData.RS_RESOURCE, false, "banword.txt"));
				foreach (string line in text.Split('\n'))
				{
					string word = line.Trim();
					if (word.Length > 0)
					{
						instance_.banWords_.Add(word);
					}
				}
			}
			return instance_;
		}

		/// <summary>
		/// 表の言葉を含んでいれば true (英字は大文字小文字を区別しない)
		/// </summary>
		public bool CheckIfHaveBanWord(string text)
		{
			// A listed word anywhere inside the text counts, including inside a longer word. An
			// empty list always gives false.
			foreach (string word in banWords_)
			{
				if (text.IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0)
				{
					return true;
				}
			}
			return false;
		}
	}
}
