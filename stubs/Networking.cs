/*
 * Stand-in for UnityWebRequest (UnityEngine.Networking): the level server and the network are not
 * rebuilt. A request for http://HOST/PATH reads web/HOST/PATH beside the binaries (stubs/web holds
 * what the server serves); a missing file is the error "404 Not Found".
 */
using System;
using System.IO;
using System.Text;

namespace UnityEngine.Networking
{
	public class UnityWebRequest : IDisposable
	{
		readonly string url;

		public DownloadHandler downloadHandler;
		public string error;

		public UnityWebRequest(string url) { this.url = url; }

		public static UnityWebRequest Get(string url) => new UnityWebRequest(url) { downloadHandler = new DownloadHandler() };

		public AsyncOperation Send()
		{
			var uri = new Uri(url);
			var file = Path.Combine(AppContext.BaseDirectory, "web", uri.Host + Uri.UnescapeDataString(uri.AbsolutePath));
			if (File.Exists(file))
				downloadHandler?.Receive(File.ReadAllBytes(file));
			else
				error = "404 Not Found";
			return new AsyncOperation();
		}

		public void Dispose() { }
	}

	public class DownloadHandler
	{
		byte[] data = new byte[0];

		public string text => Encoding.UTF8.GetString(data);

		internal virtual void Receive(byte[] received) => data = received;
	}

	public class DownloadHandlerTexture : DownloadHandler
	{
		public Texture2D texture;

		public DownloadHandlerTexture(bool readable) { }

		internal override void Receive(byte[] received)
		{
			base.Receive(received);
			texture = new Texture2D(2, 2);
			texture.LoadImage(received);
		}
	}
}
