using System;

namespace data
{
	public class StreamingData
	{
		public bool CheckIfHaveBanWord(string a0)
		{
			throw new NotImplementedException();
		}

		public static data.StreamingData GetInstance()
		{
			throw new NotImplementedException();
		}

	}
}
