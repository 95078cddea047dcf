// Stand-in for bririlin's Http: real HTTP (System.Net.Http) to the URL it is given.
using System;
using System.IO;
using System.Net.Http;
using System.Text;

namespace bririlin.unity.util
{
	public static class Http
	{
		private static readonly HttpClient client_ = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

		private static string errorText_;

		// post が true なら data を本文にして POST、false なら GET。応答の本文を返す。
		// 通信できなければ例外（エラー文言なし）、成功以外の応答なら例外（エラー文言は応答の本文）
		public static byte[] Connect(string url, byte[] data, bool post)
		{
			errorText_ = null;
			HttpRequestMessage request = new HttpRequestMessage(post ? HttpMethod.Post : HttpMethod.Get, url);
			if (post && data != null)
			{
				request.Content = new ByteArrayContent(data);
			}
			using (HttpResponseMessage response = client_.Send(request))
			{
				MemoryStream ms = new MemoryStream();
				response.Content.ReadAsStream().CopyTo(ms);
				byte[] body = ms.ToArray();
				if (!response.IsSuccessStatusCode)
				{
					string text = Encoding.UTF8.GetString(body).Trim();
					errorText_ = text.Length > 0 ? text : null;
					throw new IOException("HTTP " + (int)response.StatusCode + " " + url);
				}
				return body;
			}
		}

		public static string GetErrorText()
		{
			return errorText_;
		}
	}
}
