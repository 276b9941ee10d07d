/*
 * Holds a list of things to unlock and applies it to the player's data. Load parses one
 * comma-separated line into scr_. ExeScript then walks scr_, opens each entry in the matching
 * player table, and returns only the entries that actually changed.
 */
using System;
using mySystem.io;

/// <summary>
/// 新発見のデータ
/// </summary>
public class FindData
{
	// 発見したものの種類の名前 (3 は問題の属性で決まる)
	public static string[] commnadListStr = new string[] { "", "", "", "", "企画", "出版社", "設定", "テーマ", "舞台", "ｱｼｽﾀﾝﾄ", "外出先" };

	/// <summary>
	/// Each row is read as [kind, index]. Kinds 3 to 10 are handled, and any other kind is skipped
	/// without being reported.
	/// </summary>
	public int[][] scr_;

	/// <summary>
	/// まだ開いていないものを開き、開いたものを [種類, 番号] で返す (開いているは 0、問題は持つ数を 1)
	/// </summary>
	public java.util.Vector ExeScript()
	{
		resource.Player player = main.AppData.GetInstance().player;
		java.util.Vector v = new java.util.Vector();
		for (int i = 0; i < scr_.Length; i++)
		{
			int kind = scr_[i][0];
			int index = scr_[i][1];
			bool open = false;
			switch (kind)
			{
				case 3:
					// Kind 3 counts as new only when the held count is 0 or less. The count is
					// then raised to at least 1 and is never lowered, so a problem already held at
					// 4 stays at 4 and is not reported.
					open = player.problemList[index][0] <= 0;
					player.problemList[index][0] = Math.Max(player.problemList[index][0], 1);
					break;
				case 4:
					open = Open(player.openPlan_, index);
					break;
				case 5:
					open = Open(player.openCompany_, index);
					break;
				case 6:
					open = Open(player.comicSetting_, index);
					break;
				case 7:
					open = Open(player.comicTheme_, index);
					break;
				case 8:
					open = Open(player.comicStage_, index);
					break;
				case 9:
					open = Open(player.openAssi_, index);
					break;
				case 10:
					open = Open(player.openGoOut_, index);
					break;
			}
			if (open)
			{
				v.AddElement(new int[] { kind, index });
			}
		}
		return v;
	}

	/// <summary>
	/// In these flag tables a nonzero entry means closed. The entry is set to 0 and the old closed
	/// state is returned, so an index listed twice is reported only the first time.
	/// </summary>
	private static bool Open(byte[] flag, int index)
	{
		bool closed = flag[index] != 0;
		flag[index] = 0;
		return closed;
	}

	/// <summary>
	/// ',' 区切りの 1 行: 発見するもの (行数, 各行 個数+[種類 3-10, 番号])
	/// </summary>
	public void Load(string txt)
	{
		// Load must run before ExeScript. The text becomes the shared input stream, and LoadScript
		// then reads the rows from that stream.
		MyConnection.SetStrStream(txt, ",");
		scr_ = script.ObjectData.LoadScript();
	}
}
