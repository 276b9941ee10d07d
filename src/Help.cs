using System;

public class Help
{
	public int look;
	public string tag;
	public string text;

	public void Load(string a0)
	{
		throw new NotImplementedException();
	}

}
