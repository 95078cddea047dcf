// Stand-in for the publisher's configuration: the self-site list URL on the game's server.
namespace bririlin.common.cfg
{
	public static class MyConfig
	{
		public static string URL_GETSELFSITE = Config.URL_SERVER + "selfsite.php?";
	}
}
