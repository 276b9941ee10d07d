// Stand-in for the third-party store platform SDK: the distribution channel this build reports.
public static class ThirdPartyPlatform
{
	public static string ChannelId = "local";
}
