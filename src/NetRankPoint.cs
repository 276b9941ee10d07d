using System;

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

	public void Load(java.io.DataInputStream a0)
	{
		throw new NotImplementedException();
	}

	public void Save(java.io.DataOutputStream a0)
	{
		throw new NotImplementedException();
	}

}
