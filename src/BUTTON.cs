using System;

/// <summary>
/// ボタンのタッチ種類
/// </summary>
public static class BUTTON
{
	public const int BASE_DEFAULT = 2;		// 画面全体で決定
	public const int BASE_ONLY_TOUCH = 3;	// 選択のみ
}
