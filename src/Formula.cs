using System;

/// <summary>
/// ボタン操作のキー
/// </summary>
public static class Formula
{
	public const int BUTTON_PUSH = 1 << 20;		// 決定
	public const int BUTTON_CANCEL = 1 << 22;	// 戻る
}
