using System;

/// <summary>
/// 効果音の番号
/// </summary>
public static class SE
{
	public const int UP = 7;	// 上昇 (よい知らせ)
	public const int DOWN = 8;	// 下降 (悪い知らせ)
}
