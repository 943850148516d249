// Stand-in for Unity's WWW: a real HTTP GET (text, error, texture); a coroutine can `yield return` it.
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient s_Client = new HttpClient();

		readonly Task m_Task;
		byte[] m_Bytes = new byte[0];
		string m_Error;

		public string url { get; private set; }

		public WWW(string url)
		{
			this.url = url;
			m_Task = Task.Run(() => Fetch(url));
		}

		async Task Fetch(string target)
		{
			try
			{
				Uri uri = new Uri(target);
				// This machine reaches no other host: only loopback is fetched.
				if (!uri.IsLoopback) { m_Error = "Couldn't connect to host " + uri.Host + " (only loopback is reachable)"; return; }
				using (HttpResponseMessage r = await s_Client.GetAsync(uri).ConfigureAwait(false))
				{
					m_Bytes = await r.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
					if (!r.IsSuccessStatusCode) m_Error = (int)r.StatusCode + " " + r.ReasonPhrase;
				}
			}
			catch (Exception e) { m_Error = e.InnerException != null ? e.InnerException.Message : e.Message; }
		}

		/// <summary>Lets go of the downloaded data.</summary>
		public void Dispose() { m_Bytes = new byte[0]; }

		public bool isDone { get { return m_Task.IsCompleted; } }
		// Reading the results before the request is done waits for it.
		public string error { get { m_Task.Wait(); return m_Error; } }
		public byte[] bytes { get { m_Task.Wait(); return m_Bytes; } }
		public string text { get { m_Task.Wait(); return Encoding.UTF8.GetString(m_Bytes); } }
		/// <summary>A new texture with the image's size (PNG), or 8x8 when the data is not an image.</summary>
		public Texture2D texture
		{
			get
			{
				Texture2D t = new Texture2D(2, 2);
				t.LoadImage(bytes);
				t.name = url;
				return t;
			}
		}
	}
}
