using System;

namespace system.lineup
{
	public class MyLineup
	{
		public static system.lineup.MyLineup GetInstance()
		{
			throw new NotImplementedException();
		}

		public system.lineup.LineupData[] GetShowableLineups()
		{
			throw new NotImplementedException();
		}

		public void UnloadImage()
		{
			throw new NotImplementedException();
		}

	}
}
