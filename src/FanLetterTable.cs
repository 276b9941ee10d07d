using System;

/// <summary>
/// ファンレターの文面の部品
/// </summary>
public class FanLetterTable
{
	public string text_;

	/// <summary>
	/// 1 行がそのまま文面 (タブが改行)
	/// </summary>
	public void Load(string txt)
	{
		text_ = txt.Replace('\t', '\n');
	}
}
