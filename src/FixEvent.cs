using System;
using mySystem.io;

/// <summary>
/// 固定イベント (番号で呼ばれるイベント) のデータ
/// </summary>
public class FixEvent
{
	public string name_;
	public int[][] termScr_;
	public int[][] moveScr_;
	public string termRepParam_;
	public string moveRepParam_;

	/// <summary>
	/// '|' 区切りの 1 行: 名前, 条件 (行数, 各行 個数+値), 効果 (同), 条件と効果の置き換え文字列 (';' は ',')。
	/// 表は SerialEvent.TermAnalysis / MoveAnalysis の形
	/// </summary>
	public void Load(string txt)
	{
		MyConnection.SetStrStream(txt, "|");
		name_ = MyConnection.GetStrStreamStr();
		termScr_ = script.ObjectData.LoadScript();
		moveScr_ = script.ObjectData.LoadScript();
		termRepParam_ = MyConnection.GetStrStreamStr().Replace(';', ',');
		moveRepParam_ = MyConnection.GetStrStreamStr().Replace(';', ',');
	}
}
