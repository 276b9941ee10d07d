using System;

namespace system.lineup
{
	public class LineupData
	{
		public string GetExplain()
		{
			throw new NotImplementedException();
		}

		public bririlin.unity.ui.Image GetImage()
		{
			throw new NotImplementedException();
		}

		public string GetURL()
		{
			throw new NotImplementedException();
		}

	}
}
