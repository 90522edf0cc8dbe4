// Stand-in for Unity's WWW and WWWForm: real HTTP through HttpClient (GET, or POST of the form). The standard
// http_proxy setting, or WWW.proxy set by a test, points it at the web stand-in on this machine. A request
// is made when the WWW is created, so it is done by the time the game first looks at it.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;

namespace UnityEngine
{
	public class WWWForm
	{
		internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string name, string value) { fields.Add(new KeyValuePair<string, string>(name, value)); }
		public void AddField(string name, int value) { AddField(name, value.ToString()); }
	}

	public class WWW
	{
		public static string proxy = Environment.GetEnvironmentVariable("http_proxy");
		public string url { get; private set; }
		public string data { get; private set; }
		public string error { get; private set; }
		public bool isDone { get { return true; } }

		public WWW(string url) : this(url, null) { }
		public WWW(string url, WWWForm form)
		{
			this.url = url;
			HttpClientHandler handler = new HttpClientHandler();
			if (!string.IsNullOrEmpty(proxy)) handler.Proxy = new WebProxy(proxy);
			else handler.UseProxy = false;
			using (HttpClient client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) })
			{
				try
				{
					HttpResponseMessage answer = form == null
						? client.GetAsync(url).Result
						: client.PostAsync(url, new FormUrlEncodedContent(form.fields)).Result;
					data = answer.Content.ReadAsStringAsync().Result;
					if (!answer.IsSuccessStatusCode) { error = (int)answer.StatusCode + " " + answer.ReasonPhrase; data = string.Empty; }
				}
				catch (Exception e)
				{
					error = (e.InnerException ?? e).Message;
					data = string.Empty;
				}
			}
		}

		public static string EscapeURL(string s) { return Uri.EscapeDataString(s ?? string.Empty).Replace("%20", "+"); }
		public static string UnEscapeURL(string s) { return Uri.UnescapeDataString((s ?? string.Empty).Replace("+", " ")); }
	}
}
