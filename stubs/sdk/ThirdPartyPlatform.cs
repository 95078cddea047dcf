// Stand-in for the publisher SDK's ThirdPartyPlatform: the channel id.
public static class ThirdPartyPlatform
{
	public static string ChannelId = "0";
}
