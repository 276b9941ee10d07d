using System;
using mySystem.io;

/// <summary>
/// ヘルプの項目
/// </summary>
public class Help
{
	public int look;
	public string tag;
	public string text;

	/// <summary>
	/// '|' 区切りの 1 行: 見出し, 本文 (タブが改行)。look は未読 (1) で始まり、開くと 0
	/// </summary>
	public void Load(string txt)
	{
		MyConnection.SetStrStream(txt, "|");
		tag = MyConnection.GetStrStreamStr();
		text = MyConnection.GetStrStreamStr().Replace('\t', '\n');
		look = 1;
	}
}
