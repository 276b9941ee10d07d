using System;
using mySystem.io;

namespace script
{
	/// <summary>
	/// 問題 (買い物・修行) のデータ
	/// </summary>
	public class ProblemData
	{
		public int attribute;
		public int defEquip_;
		public int ID;
		public int infinity_;
		public string name;
		public int[][] subScript;
		public int u_;
		public int v_;
		public int[][] termScr_;
		public int[][] moveScr_;

		public int[][] GetMoveScript()
		{
			return moveScr_;
		}

		public int[][] GetTermScript()
		{
			return termScr_;
		}

		/// <summary>
		/// '|' 区切りの 1 行: 名前, 属性 (1 買い物), 初期所持 (0 で最初から持つ), 使い切り (1 で一度きり), アイコンの u, v (24 ドット単位),
		/// 条件 (行数, 各行 個数+値), 効果 (同), 付随効果 (同)
		/// </summary>
		public void Load(string txt)
		{
			MyConnection.SetStrStream(txt, "|");
			name = MyConnection.GetStrStreamStr();
			attribute = MyConnection.GetStrStreamInt();
			defEquip_ = MyConnection.GetStrStreamInt();
			infinity_ = MyConnection.GetStrStreamInt();
			u_ = MyConnection.GetStrStreamInt();
			v_ = MyConnection.GetStrStreamInt();
			termScr_ = ObjectData.LoadScript();
			moveScr_ = ObjectData.LoadScript();
			subScript = ObjectData.LoadScript();
		}
	}
}
