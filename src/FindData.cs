using System;

public class FindData
{
	public static string[] commnadListStr;

	public java.util.Vector ExeScript()
	{
		throw new NotImplementedException();
	}

	public void Load(string a0)
	{
		throw new NotImplementedException();
	}

}
