using System;
using mySystem.io;

/// <summary>
/// 採用 (読み切り・連載の依頼) のデータ
/// </summary>
public class Adopt
{
	public int[] bonusList_;
	public int companyID_;
	public int deadLine_;
	public int[] fanLayer_;
	public int[][] talkList_;
	public int type_;

	/// <summary>
	/// ',' 区切りの 1 行: 出版社ID, 種類, 締め切り (日), 好むファン層 (個数+値), おまけ (個数+値),
	/// 会話 (道 0-2 と共通の 4 行, 各行 個数+talkList_ の番号、道の行の先頭が負なら共通の行から選ぶ)
	/// </summary>
	public void Load(string txt)
	{
		MyConnection.SetStrStream(txt, ",");
		companyID_ = MyConnection.GetStrStreamInt();
		type_ = MyConnection.GetStrStreamInt();
		deadLine_ = MyConnection.GetStrStreamInt();
		fanLayer_ = new int[MyConnection.GetStrStreamInt()];
		for (int i = 0; i < fanLayer_.Length; i++)
		{
			fanLayer_[i] = MyConnection.GetStrStreamInt();
		}
		bonusList_ = new int[MyConnection.GetStrStreamInt()];
		for (int i = 0; i < bonusList_.Length; i++)
		{
			bonusList_[i] = MyConnection.GetStrStreamInt();
		}
		talkList_ = script.ObjectData.LoadScript();
	}
}
