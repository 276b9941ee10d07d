// Stand-in for the framework's string helpers (padding, placeholder replacement, splitting, escapes).
using System.Collections.Generic;
using System.Text;

namespace bririlin.unity.util
{
	public static class StringUtil
	{
		/// <summary>
		/// text padded on the left with spaces to length (longer text is kept whole).
		/// </summary>
		public static string FormatString(string text, int length)
		{
			return FormatString(text, length, ' ');
		}

		public static string FormatString(string text, int length, char padding)
		{
			return text.PadLeft(length, padding);
		}

		/// <summary>
		/// Replaces "&lt;0&gt;", "&lt;1&gt;", ... in text by the tab-separated fields of args.
		/// </summary>
		public static string Replace(string text, string args)
		{
			if (text == null || args == null)
			{
				return text;
			}
			string[] a = args.Split('\t');
			for (int i = 0; i < a.Length; i++)
			{
				text = text.Replace("<" + i + ">", a[i]);
			}
			return text;
		}

		/// <summary>
		/// Replaces every oldStr by newStr in one pass (replaced text is not searched again).
		/// </summary>
		public static string Replace(string text, string oldStr, string newStr)
		{
			return text.Replace(oldStr, newStr);
		}

		public static string[] Split(string text, string sep)
		{
			return Split(text, sep, false, false, false);
		}

		/// <summary>
		/// Splits text at sep; trim trims each part, excludeZeroLength drops empty parts, and
		/// escape keeps a sep preceded by '\' in its part and resolves the escapes (see Escape).
		/// </summary>
		public static string[] Split(string text, string sep, bool trim, bool excludeZeroLength, bool escape)
		{
			List<string> parts = new List<string>();
			StringBuilder part = new StringBuilder();
			int i = 0;
			while (i < text.Length)
			{
				if (escape && text[i] == '\\' && i + 1 < text.Length)
				{
					part.Append(text, i, 2);
					i += 2;
					continue;
				}
				if (sep.Length > 0 && string.CompareOrdinal(text, i, sep, 0, sep.Length) == 0)
				{
					parts.Add(part.ToString());
					part.Clear();
					i += sep.Length;
					continue;
				}
				part.Append(text[i]);
				i++;
			}
			parts.Add(part.ToString());
			List<string> result = new List<string>();
			foreach (string p in parts)
			{
				string s = escape ? Escape(p) : p;
				if (trim)
				{
					s = s.Trim();
				}
				if (excludeZeroLength && s.Length == 0)
				{
					continue;
				}
				result.Add(s);
			}
			return result.ToArray();
		}

		/// <summary>
		/// Resolves backslash escapes: \n, \t, and \ before any other character stands for it.
		/// </summary>
		public static string Escape(string text)
		{
			StringBuilder s = new StringBuilder();
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				if (c == '\\' && i + 1 < text.Length)
				{
					i++;
					c = text[i] == 'n' ? '\n' : (text[i] == 't' ? '\t' : text[i]);
				}
				s.Append(c);
			}
			return s.ToString();
		}
	}
}
