/*
 * Keeps the server addresses for registration, the own-site list, click tracking and ranking as
 * static strings that can be changed at run time.
 */
using System;

namespace cfg
{
	/// <summary>
	/// 接続先の設定
	/// </summary>
	public static class MyConfig
	{
		public static string URL_REGIST = "http://regist.localhost/regist?";
		public static string URL_GETSELFSITE = "http://site.localhost/getselfsite?";
		public static string URL_SITECLICK = "http://click.localhost/click?";
		public static string URL_RANKING = "http://rank.localhost/";
	}
}
