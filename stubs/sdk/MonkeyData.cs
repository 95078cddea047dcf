// Stand-in for the publisher SDK's MonkeyData: the save export call returns.
public static class MonkeyData
{
	public static void SaveDataToAndroidExternDir(byte[] data)
	{
	}
}
