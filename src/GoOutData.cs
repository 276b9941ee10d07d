using System;
using mySystem.io;

/// <summary>
/// 外出先のデータ
/// </summary>
public class GoOutData
{
	public int background_;
	public long cost_;
	public int costTime_;
	public int defOpen_;
	public string[] effectName_;
	public int[][] effectScr_;
	public int[][] eventScr_;
	public int exeRatio_;
	public int ID;
	public string name_;
	public int playNum;

	/// <summary>
	/// '|' 区切りの 1 行: 名前, 背景, 費用 (万円), かかる時間, 最初から行ける (0), イベントの確率,
	/// 効果 (行数, 各行 個数+[確率, 種類, 最小, 最大, 番号]), 効果の名前 (個数+名前),
	/// イベント (行数, 各行 個数+値)
	/// </summary>
	public void Load(string txt)
	{
		MyConnection.SetStrStream(txt, "|");
		name_ = MyConnection.GetStrStreamStr();
		background_ = MyConnection.GetStrStreamInt();
		cost_ = MyConnection.GetStrStreamInt();
		costTime_ = MyConnection.GetStrStreamInt();
		defOpen_ = MyConnection.GetStrStreamInt();
		exeRatio_ = MyConnection.GetStrStreamInt();
		effectScr_ = script.ObjectData.LoadScript();
		effectName_ = new string[MyConnection.GetStrStreamInt()];
		for (int i = 0; i < effectName_.Length; i++)
		{
			effectName_[i] = MyConnection.GetStrStreamStr();
		}
		eventScr_ = script.ObjectData.LoadScript();
		playNum = 0;
	}
}
