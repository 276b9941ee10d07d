// Stand-in for the TalkingData analytics SDK: nothing is sent; the calls are kept in a list.
using System.Collections.Generic;

public static class TalkingDataGA
{
	private static readonly List<string> calls_ = new List<string>();

	public static void DoCallAD(string param)
	{
		Record("DoCallAD(" + param + ")");
	}

	public static void DoSDKCallQuit()
	{
		Record("DoSDKCallQuit()");
	}

	public static string[] GetCalls()
	{
		lock (calls_)
		{
			return calls_.ToArray();
		}
	}

	private static void Record(string call)
	{
		lock (calls_)
		{
			calls_.Add(call);
		}
	}
}
