// Stand-in for the game's server: licence registration always refuses, the self-site list is empty; bound to 127.0.0.1 at the port of GAME_SERVER_URL.
using System;
using System.Net;
using System.Text;
using bririlin.common.cfg;

namespace server
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			int port = new Uri(Config.URL_SERVER).Port;
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			Console.WriteLine("server: http://127.0.0.1:" + port + "/");
			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				string path = context.Request.Url.AbsolutePath;
				int status;
				string body;
				if (path.EndsWith("/selfsite.php"))
				{
					// 自社サイト一覧：空
					status = 200;
					body = string.Empty;
				}
				else if (path.Contains("regist"))
				{
					// ライセンス認証：常に拒否（本文はクライアントが表示するエラー文言）
					status = 403;
					body = "認証できませんでした";
				}
				else
				{
					status = 404;
					body = string.Empty;
				}
				Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery + " -> " + status);
				byte[] bytes = Encoding.UTF8.GetBytes(body);
				context.Response.StatusCode = status;
				context.Response.ContentType = "text/plain; charset=utf-8";
				context.Response.ContentLength64 = bytes.Length;
				context.Response.OutputStream.Write(bytes, 0, bytes.Length);
				context.Response.Close();
			}
		}
	}
}
