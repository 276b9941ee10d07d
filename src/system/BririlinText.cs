using System;
using bririlin.unity.util;

namespace system
{
	/// <summary>
	/// 表示テキストの取得
	/// テキストの &lt;0&gt;, &lt;1&gt; ... を引数（タブ区切り）で置き換える
	/// </summary>
	public static class BririlinText
	{
		public static string LT(string text)
		{
			return text;
		}

		public static string LT(string text, string args)
		{
			return StringUtil.Replace(LT(text), args);
		}

		public static string LT(string text, long value)
		{
			return LT(text, string.Empty + value);
		}

		public static string LT(string text, params object[] args)
		{
			text = LT(text);
			for (int i = 0; i < args.Length; i++)
			{
				text = text.Replace("<" + i + ">", string.Empty + args[i]);
			}
			return text;
		}
	}
}
