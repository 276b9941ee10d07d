using System;

/// <summary>
/// 効果音の番号
/// </summary>
public static class SE
{
	public const int UP = 6;	// 上昇
	public const int DOWN = 7;	// 下降
}
