using System;
using mySystem.io;

/// <summary>
/// 新発見のデータ
/// </summary>
public class FindData
{
	// 発見したものの種類の名前 (3 は問題の属性で決まる)
	public static string[] commnadListStr = new string[] { "", "", "", "", "企画", "出版社", "設定", "テーマ", "舞台", "ｱｼｽﾀﾝﾄ", "外出先" };

	public int[][] scr_;

	public java.util.Vector ExeScript()
	{
		throw new NotImplementedException();
	}

	/// <summary>
	/// ',' 区切りの 1 行: 発見するもの (行数, 各行 個数+[種類 3-10, 番号])
	/// </summary>
	public void Load(string txt)
	{
		MyConnection.SetStrStream(txt, ",");
		scr_ = script.ObjectData.LoadScript();
	}
}
