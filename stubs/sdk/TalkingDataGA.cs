// Stand-in for the publisher SDK's analytics (TalkingDataGA): calls return.
public static class TalkingDataGA
{
	public static void DoCallAD(string arg)
	{
	}

	public static void DoSDKCallQuit()
	{
	}
}
