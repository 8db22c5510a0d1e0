// Stand-in for Unity's WWW, Texture, MovieTexture and AudioClip. WWW downloads file: and http:
// URLs for real, in the background; the media it hands out are not decoded: a texture is named
// after its URL, and a movie or clip is ready to play once its download is done without error.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class Texture : Object {}

	public class AudioClip : Object
	{
		private WWW _source;
		internal AudioClip(WWW source) { _source = source; name = source.url; }

		public bool isReadyToPlay { get { return _source.isDone && _source.error == null; } }
	}

	public class MovieTexture : Texture
	{
		private WWW _source;
		internal MovieTexture(WWW source) { _source = source; name = source.url; }

		public bool loop;
		public bool isPlaying { get; private set; }
		public bool isReadyToPlay { get { return _source.isDone && _source.error == null; } }
		public AudioClip audioClip { get { return new AudioClip(_source); } }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class WWW
	{
		private static HttpClient _client = new HttpClient();
		private Task _download;
		private byte[] _bytes = new byte[0];

		public string url { get; private set; }
		/// <summary>Null until the download fails, then what went wrong.</summary>
		public string error { get; private set; }
		public bool isDone { get { return _download.IsCompleted; } }

		public WWW(string url)
		{
			this.url = url;
			_download = Task.Run(async () => {
				try
				{
					Uri uri = new Uri(url);
					if (uri.IsFile)
						_bytes = File.ReadAllBytes(uri.LocalPath);
					else
					{
						HttpResponseMessage response = await _client.GetAsync(uri);
						if (!response.IsSuccessStatusCode)
							error = (int)response.StatusCode + " " + response.ReasonPhrase;
						else
							_bytes = await response.Content.ReadAsByteArrayAsync();
					}
				}
				catch (Exception e) { error = e.Message; }
			});
		}

		public string text { get { return Encoding.UTF8.GetString(_bytes); } }
		public Texture texture { get { return isDone && error == null ? new Texture { name = url } : null; } }
		public MovieTexture movie { get { return new MovieTexture(this); } }
		public AudioClip audioClip { get { return new AudioClip(this); } }
	}
}
