// Stand-in for the publisher SDK's GameDefines: plain values (no ads, no save export, no self-site button).
public static class GameDefines
{
	public static int GAME_ID = 43;

	public static int IsForeign = 0;

	public static bool ADMOB_ENABLE = false;

	public static bool B_NeedCallSDKQuit = false;

	public static bool ISSaveOut = false;

	public static bool isshowbutton = false;

	public static string ButtonsURL_SeltSite = string.Empty;

	// 自社サイト情報（id, 表示, URL）
	public static string[] siteArr = new string[] { "0", "0", string.Empty };
}
