using System;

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

	public void Load(string a0)
	{
		throw new NotImplementedException();
	}

}
