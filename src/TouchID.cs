using System;

/// <summary>
/// タッチで送る値
/// </summary>
public static class TouchID
{
	public const int MSG = 1245184;						// 原稿確認のフォーカス
	public const int MESSAGE_CHANGE_TITLE = 196608;		// ウィンドウのフォーカス
	public const int PAGE_UP = 65536 | 16;				// 左キー
	public const int PAGE_DOWN = 65536 | 18;			// 右キー
	public const int DOWN = 0;							// スクロール位置
	public const int SET_PUB_READONE = 65536 | 21;		// ソフトキー1
	public const int SET_PUB_SERIAL = 65536 | 23;		// ソフトキー3
}
