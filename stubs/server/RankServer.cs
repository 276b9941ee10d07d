// Stand-in for the online ranking server: keeps the records it is sent (one per name) and answers rankings from them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

public static class RankServer
{
	// 名前 -> スコア
	private static readonly Dictionary<string, long> records_ = new Dictionary<string, long>();
	private static volatile bool refuse_;

	/// <summary>
	/// regist?...  post "name\tscore": keeps the record (a name's newer record replaces its
	/// older one) and answers its rank. ranking?...&amp;num=N: the best N as "name\tscore" lines.
	/// </summary>
	public static byte[] Answer(string url, byte[] post)
	{
		if (refuse_)
		{
			throw new IOException("ranking refused");
		}
		lock (records_)
		{
			if (url.Contains("/regist?"))
			{
				string[] rec = Encoding.UTF8.GetString(post).Split('\t');
				records_[rec[0]] = long.Parse(rec[1]);
				return Encoding.UTF8.GetBytes((Sorted().FindIndex(r => r.Key == rec[0]) + 1).ToString());
			}
			if (url.Contains("/ranking?"))
			{
				int num = int.Parse(Query(url, "num"));
				StringBuilder sb = new StringBuilder();
				foreach (KeyValuePair<string, long> r in Sorted().GetRange(0, Math.Min(num, records_.Count)))
				{
					sb.Append(r.Key).Append('\t').Append(r.Value).Append('\n');
				}
				return Encoding.UTF8.GetBytes(sb.ToString());
			}
		}
		throw new IOException("not found: " + url);
	}

	// ---- host/test side ----

	/// <summary>
	/// While on, every request is refused (the connection fails).
	/// </summary>
	public static void SetRefuse(bool refuse)
	{
		refuse_ = refuse;
	}

	private static List<KeyValuePair<string, long>> Sorted()
	{
		List<KeyValuePair<string, long>> list = new List<KeyValuePair<string, long>>(records_);
		list.Sort((a, b) => b.Value.CompareTo(a.Value));
		return list;
	}

	private static string Query(string url, string key)
	{
		foreach (string kv in url.Substring(url.IndexOf('?') + 1).Split('&'))
		{
			if (kv.StartsWith(key + "=", StringComparison.Ordinal))
			{
				return kv.Substring(key.Length + 1);
			}
		}
		throw new IOException("no " + key + " in " + url);
	}
}
