using System;

/// <summary>
/// デバッグ用のキー
/// </summary>
public static class INPUT_KEY
{
	public const int D = 1 << 4;
}
