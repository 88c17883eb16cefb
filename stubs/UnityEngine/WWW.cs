// Stand-in for the Unity engine's WWW and WWWForm (not the real engine): real HTTP GET, or POST of form fields,
// on a background task. Every URL is sent to the server named by the GAME_SERVER environment variable (its scheme,
// host and port replace the URL's; path and query are kept); without it, or unreachable, the request ends with an
// error and 0 bytes. A frame waits for requests still under way, so each ends within the frame after it started.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine {
	public class WWW : IDisposable {
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		static readonly List<Task> running = new List<Task>();
		readonly bool isBundle;
		volatile bool done;
		string failure;
		byte[] data = new byte[0];
		AssetBundle bundle;

		public WWW(string url) : this(url, null, false) {
		}

		public WWW(string url, WWWForm form) : this(url, form, false) {
		}

		WWW(string url, WWWForm form, bool isBundle) {
			this.url = url;
			this.isBundle = isBundle;
			string target = Redirect(url);
			if (target == null) {
				failure = "Couldn't resolve host name";
				done = true;
				return;
			}
			Task t = Task.Run(() => Fetch(target, form));
			lock (running)
				running.Add(t);
		}

		public static WWW LoadFromCacheOrDownload(string url, int version) {
			return new WWW(url, null, true);
		}

		public string url { get; private set; }
		public bool isDone { get { return done; } }
		public float progress { get { return done ? 1f : 0f; } }
		public string error { get { return done ? failure : null; } }
		public byte[] bytes { get { return done ? data : new byte[0]; } }
		public int bytesDownloaded { get { return bytes.Length; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }

		// A downloaded bundle stands for art and data that don't exist here: it is blank.
		public AssetBundle assetBundle {
			get {
				if (isBundle && done && failure == null && bundle == null)
					bundle = new AssetBundle();
				return bundle;
			}
		}

		public void Dispose() {
		}

		async Task Fetch(string target, WWWForm form) {
			try {
				HttpResponseMessage r = form == null ? await http.GetAsync(target) : await http.PostAsync(target, new FormUrlEncodedContent(form.fields));
				data = await r.Content.ReadAsByteArrayAsync();
				if (!r.IsSuccessStatusCode)
					failure = (int)r.StatusCode + " " + r.ReasonPhrase;
			} catch (Exception e) {
				data = new byte[0];
				failure = e.Message;
			}
			done = true;
		}

		static string Redirect(string url) {
			string server = Environment.GetEnvironmentVariable("GAME_SERVER");
			Uri u;
			if (string.IsNullOrEmpty(server) || !Uri.TryCreate(url, UriKind.Absolute, out u))
				return null;
			return server.TrimEnd('/') + u.PathAndQuery;
		}

		internal static void WaitPending() {
			Task[] tasks;
			lock (running) {
				tasks = running.ToArray();
				running.Clear();
			}
			try {
				Task.WaitAll(tasks, TimeSpan.FromSeconds(15));
			} catch (AggregateException) {
			}
		}
	}

	public class WWWForm {
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) {
			fields.Add(new KeyValuePair<string, string>(fieldName, value));
		}
	}
}
