using System;

public class Adopt
{
	public int[] bonusList_;
	public int companyID_;
	public int deadLine_;
	public int[] fanLayer_;
	public int[][] talkList_;
	public int type_;

	public void Load(string a0)
	{
		throw new NotImplementedException();
	}

}
