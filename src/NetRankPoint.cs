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

	public long ColHightScore()
	{
		throw new NotImplementedException();
	}

	public void Load(java.io.DataInputStream var_in)
	{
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
