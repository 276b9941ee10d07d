/*
 * Groups fixed window-type numbers and the focus count of the grow-up window as constants.
 */
using System;

/// <summary>
/// ウィンドウ種類の定数
/// </summary>
public static class JCMain
{
	public static class winFlag
	{
		public const int SELECT_PUBLISHER = 23;
		public const int GROW_UP_PARAM = 24;
	}

	public static class growUp
	{
		public const int MENU_GROW_UP = 2;	// 成長ウィンドウのフォーカス数
	}
}
