// Stand-in for the build configuration (bririlin.common.cfg.Config); server URLs come from the GAME_SERVER_URL setting.
using System;

namespace bririlin.common.cfg
{
	public static class Config
	{
		// サーバーの場所（環境変数 GAME_SERVER_URL、既定はこのマシン）
		public static readonly string URL_SERVER = ServerUrl();

		public static bool REGIST_ENABLE = true;

		public static bool TRIAL_VERSION = false;

		public static bool DEBUG = false;

		// デバッグコマンド（環境変数 GAME_DEBUG_CMD=1 のときだけ有効）
		public static bool DEBUG_CMD = Environment.GetEnvironmentVariable("GAME_DEBUG_CMD") == "1";

		public static bool PRINT = false;

		public static bool SHOW_DEBUG = false;

		public static bool MUTE_SE = false;

		public static string BASE64_PUBLIC_KEY = string.Empty;

		public static string URL_RANKING = URL_SERVER + "ranking.php?pid=43";

		public static string URL_VERSIONUP = URL_SERVER + "versionup.html";

		private static string ServerUrl()
		{
			string url = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
			if (string.IsNullOrEmpty(url)) url = "http://127.0.0.1:8040/";
			if (!url.EndsWith("/")) url += "/";
			return url;
		}
	}
}
