// Stand-in for the Unity engine (UnityEngine): WWW and WWWForm, a real HTTP request started in the
// constructor (POST bodies form-url-encoded). Only loopback hosts are reached; others fail.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient(new SocketsHttpHandler { UseProxy = false }) { Timeout = TimeSpan.FromSeconds(30) };
		readonly Task request;
		byte[] body = new byte[0];
		string failure;
		Texture2D tex;

		public string url { get; }
		public WWW(string url) : this(url, (byte[])null) { }
		public WWW(string url, byte[] postData)
		{
			this.url = url;
			request = Fetch(postData);
		}

		async Task Fetch(byte[] post)
		{
			try
			{
				var uri = new Uri(url);
				if (!uri.IsLoopback) throw new InvalidOperationException("Cannot connect to destination host " + uri.Host + " (only 127.0.0.1 is reachable)");
				HttpResponseMessage r;
				if (post == null) r = await client.GetAsync(uri).ConfigureAwait(false);
				else
				{
					var content = new ByteArrayContent(post);
					content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
					r = await client.PostAsync(uri, content).ConfigureAwait(false);
				}
				body = await r.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
				if (!r.IsSuccessStatusCode) failure = (int)r.StatusCode + " " + r.ReasonPhrase;
			}
			catch (Exception e) { failure = e.Message; }
		}

		internal void WaitDone(int milliseconds) => request.Wait(milliseconds);

		public bool isDone => request.IsCompleted;
		public string error => isDone ? failure : null;
		public string text => isDone ? Encoding.UTF8.GetString(body) : "";
		// A texture of the bytes (null on error).
		public Texture2D texture
		{
			get
			{
				if (!isDone || failure != null) return null;
				if (tex == null) { tex = new Texture2D(2, 2) { name = url }; tex.LoadImage(body); }
				return tex;
			}
		}
		/// <summary>
		/// Does nothing here, so an unfinished request keeps running, whereas Unity's Dispose
		/// aborts it.
		/// </summary>
		public void Dispose() { }
	}

	public class WWWForm
	{
		readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
		// The fields, url-encoded (name=value&...).
		public byte[] data
		{
			get
			{
				var sb = new StringBuilder();
				foreach (var f in fields)
					sb.Append(sb.Length > 0 ? "&" : "").Append(Uri.EscapeDataString(f.Key)).Append('=').Append(Uri.EscapeDataString(f.Value));
				return Encoding.UTF8.GetBytes(sb.ToString());
			}
		}
	}
}
