// Stand-in for the game's HTTP helper: every request is answered in-process by a stand-in server chosen by URL; no socket is opened.
using System;
using System.Collections.Generic;
using System.IO;

public static class Http
{
	// URL の先頭 -> サーバー (url, post) => 応答
	private static readonly Dictionary<string, Func<string, byte[], byte[]>> servers_ = new Dictionary<string, Func<string, byte[], byte[]>>();

	static Http()
	{
		// 登録サーバーは常に拒否する
		Register("http://regist.localhost/", (url, post) => { throw new IOException("registration refused"); });
		// 自サイト: 表示するものは無い
		Register("http://site.localhost/", (url, post) => new byte[0]);
		// サイトクリック: 受け付けて空を返す
		Register("http://click.localhost/", (url, post) => new byte[0]);
		// ランキング: RankServer
		Register("http://rank.localhost/", RankServer.Answer);
	}

	private static void Register(string urlPrefix, Func<string, byte[], byte[]> server)
	{
		lock (servers_)
		{
			servers_[urlPrefix] = server;
		}
	}

	// 3 つ目の引数の意味は呼び出し側から読めない; ここのサーバーは即答するので応答は変わらない
	public static byte[] Connect(string url, byte[] post, bool wait = true)
	{
		Func<string, byte[], byte[]> server = null;
		int best = -1;
		lock (servers_)
		{
			foreach (KeyValuePair<string, Func<string, byte[], byte[]>> kv in servers_)
			{
				if (url.StartsWith(kv.Key, StringComparison.Ordinal) && kv.Key.Length > best)
				{
					server = kv.Value;
					best = kv.Key.Length;
				}
			}
		}
		if (server == null)
		{
			throw new IOException("no server for " + url);
		}
		return server(url, post);
	}
}
