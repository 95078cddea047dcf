// Stand-in for the publisher SDK's MonkeyForBanhao: a flag the boot sets.
public static class MonkeyForBanhao
{
	public static bool IsCreateRecordStoreOK = false;
}
