/*
 * Game-wide settings kept as static fields: a fixed game ID, region and quit-handling switches,
 * the site link and its label, and the state of the own-site buttons. Every field except GAME_ID
 * can be reassigned at run time.
 */
using System;

/// <summary>
/// ゲームの定義
/// </summary>
public static class GameDefines
{
	public const int GAME_ID = 1;

	// 海外版（0:国内）
	public static int IsForeign = 0;
	// 終了をSDKに任せるか
	public static bool B_NeedCallSDKQuit = false;
	// 言語ボタンを出さないか
	public static bool NoLanguageFrom = false;

	// サイト
	public static bool isOpenSite = true;
	public static string webName = "サイト";
	public static string URL_SITE = "http://site.localhost/";

	// 自社サイト情報
	public static string[] siteArr;
	public static string ButtonsURL_SeltSite = "http://site.localhost/";
	public static bool canclickbutton;
}
