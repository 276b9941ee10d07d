using System;

public class FixEvent
{
	public void Load(string a0)
	{
		throw new NotImplementedException();
	}

}
