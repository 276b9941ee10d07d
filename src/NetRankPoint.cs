/*
 * A player's ranking record. It is read and written field by field through MyConnection in one
 * fixed order, and it is scored by adding up weighted parts. Load and Save must keep the same
 * order and the same int or long types, or every later field of a stored record shifts.
 */
using System;
using mySystem.io;

public class NetRankPoint
{
	public long clearBonus_;
	public int comicRank_;
	public int createComicNum_;
	public long hightScore;
	public long maxMoney_;
	public long maxSaleNum_;
	public long movieGuest_;
	public long moneyRank_;
	public string name_;
	public int openPlanNum_;
	public int winningBonus_;

	/// <summary>
	/// 内訳 (プレイポイントの画面の並び) の合計
	/// </summary>
	public long ColHightScore()
	{
		// A rank of 0 or less, or one at or past the ranking table's length, is treated as 101 and
		// adds nothing. Rank 1 adds (101-1)*100000 = 10,000,000. For example, winningBonus_ 2 adds
		// 2,000,000, maxMoney_ 50000 adds 5, and maxSaleNum_ 250 adds 2 after integer division.
		// The stored hightScore is not part of the sum.
		long moneyRank = moneyRank_;
		// 圏外は 101 位 (0 点)
		if (moneyRank_ <= 0 || main.AppData.GetInstance().ranking_.Length <= moneyRank_) { moneyRank = 101; }
		return clearBonus_ + winningBonus_ * 1000000L + maxMoney_ / 10000 + maxSaleNum_ / 100
			+ comicRank_ * 1000000L + createComicNum_ * 100L + openPlanNum_ * 100000L + (101 - moneyRank) * 100000;
	}

	public void Load(java.io.DataInputStream var_in)
	{
		// Order: name, clearBonus, comicRank, createComicNum, hightScore, maxMoney, maxSaleNum,
		// movieGuest, moneyRank, openPlanNum, winningBonus. The three rank and count fields and
		// winningBonus are ints; the rest are longs.
		name_ = MyConnection.ReadString(var_in);
		clearBonus_ = MyConnection.ReadLong(var_in);
		comicRank_ = MyConnection.ReadInt(var_in);
		createComicNum_ = MyConnection.ReadInt(var_in);
		hightScore = MyConnection.ReadLong(var_in);
		maxMoney_ = MyConnection.ReadLong(var_in);
		maxSaleNum_ = MyConnection.ReadLong(var_in);
		movieGuest_ = MyConnection.ReadLong(var_in);
		moneyRank_ = MyConnection.ReadLong(var_in);
		openPlanNum_ = MyConnection.ReadInt(var_in);
		winningBonus_ = MyConnection.ReadInt(var_in);
	}

	/// <summary>
	/// Load と同じ順に書く
	/// </summary>
	public void Save(java.io.DataOutputStream var_out)
	{
		MyConnection.WriteString(var_out, name_);
		MyConnection.WriteLong(var_out, clearBonus_);
		MyConnection.WriteInt(var_out, comicRank_);
		MyConnection.WriteInt(var_out, createComicNum_);
		MyConnection.WriteLong(var_out, hightScore);
		MyConnection.WriteLong(var_out, maxMoney_);
		MyConnection.WriteLong(var_out, maxSaleNum_);
		MyConnection.WriteLong(var_out, movieGuest_);
		MyConnection.WriteLong(var_out, moneyRank_);
		MyConnection.WriteInt(var_out, openPlanNum_);
		MyConnection.WriteInt(var_out, winningBonus_);
	}

}
