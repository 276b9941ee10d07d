using System;

public class FanLetterTable
{
	public string text_;

	public void Load(string a0)
	{
		throw new NotImplementedException();
	}

}
