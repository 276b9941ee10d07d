/*
 * Translates display text by looking it up in a per-language table. Japanese, null text and text
 * missing from the table all come back unchanged. Each table is built on first use and cached
 * under a lock, so it is read from storage at most once per language unless loading throws
 * something other than an IOException.
 */
using System;
using System.Collections.Generic;
using bririlin.unity.util;

namespace system
{
	/// <summary>
	/// 表示テキストの取得
	/// 日本語以外では同梱の翻訳表 (lang_&lt;言語&gt;.txt: 1 行に「元の文\t訳」、改行は \n) から引く。表に無ければ元の文
	/// テキストの &lt;0&gt;, &lt;1&gt; ... を引数（タブ区切り）で置き換える
	/// </summary>
	public static class BririlinText
	{
		// 言語ごとの翻訳表
		private static readonly Dictionary<int, Dictionary<string, string>> tables_ = new Dictionary<int, Dictionary<string, string>>();

		public static string LT(string text)
		{
			if (text == null || Language.Japanese())
			{
				return text;
			}
			string ret;
			if (GetTable(Language.GetLanguage()).TryGetValue(text, out ret))
			{
				return ret;
			}
			return text;
		}

		public static string LT(string text, string args)
		{
			return StringUtil.Replace(LT(text), args);
		}

		/// <summary>
		/// A single integer argument binds here rather than to the params overload, so LT(text, 5)
		/// goes through StringUtil.Replace and not through the &lt;i&gt; loop below.
		/// </summary>
		public static string LT(string text, long value)
		{
			return LT(text, string.Empty + value);
		}

		/// <summary>
		/// Each &lt;i&gt; is replaced by args[i] after translation, and a null argument becomes
		/// empty through concatenation; with Japanese active, LT("&lt;0&gt;/&lt;1&gt;", 3, 20)
		/// gives "3/20".
		/// </summary>
		public static string LT(string text, params object[] args)
		{
			text = LT(text);
			for (int i = 0; i < args.Length; i++)
			{
				text = text.Replace("<" + i + ">", string.Empty + args[i]);
			}
			return text;
		}

		/// <summary>
		/// The table is cached even when it is empty, so a language with no file is looked up only
		/// once. English reads lang_en.txt, and any other language number n reads lang_n.txt.
		/// </summary>
		private static Dictionary<string, string> GetTable(int language)
		{
			lock (tables_)
			{
				Dictionary<string, string> table;
				if (!tables_.TryGetValue(language, out table))
				{
					table = new Dictionary<string, string>();
					string name = language == Language.ENGLISH ? "lang_en.txt" : "lang_" + language + ".txt";
					try
					{
						// Only IOException is caught; any other exception leaves the lock with
						// nothing cached, so the next call tries again.
						string data = System.Text.Encoding.UTF8.GetString(Storage.Read(main.AppData.RS_RESOURCE, false, name));
						foreach (string line in data.Split('\n'))
						{
							// The trailing \r is trimmed so CRLF files also match. Lines without a
							// tab are skipped, columns after the second are ignored, and a later
							// duplicate key overwrites an earlier one.
							string[] s = line.TrimEnd('\r').Split('\t');
							if (s.Length >= 2)
							{
								// The two characters backslash and n become a real line break on
								// both sides, so keys match source text that contains line breaks.
								table[s[0].Replace("\\n", "\n")] = s[1].Replace("\\n", "\n");
							}
						}
					}
					catch (System.IO.IOException)
					{
						// 表の無い言語は元の文のまま
					}
					tables_[language] = table;
				}
				return table;
			}
		}
	}
}
