// Stand-in for the Android host (Mono.Android): the java.util calendar, java.net URL connections (real requests) and java.io errors.
using System;
using System.Net.Http;

namespace Java.Util {

	public enum CalendarField {
		Second = 13,
	}

	public class Calendar : Java.Lang.Object {
		DateTimeOffset time = DateTimeOffset.UtcNow;

		public static Calendar Instance => new Calendar ();

		public void Add (CalendarField field, int value)
		{
			// Only seconds can be added; any other field throws, unlike java.util.Calendar, which
			// handles every field.
			if (field != CalendarField.Second)
				throw new NotSupportedException (field.ToString ());
			time = time.AddSeconds (value);
		}

		public long TimeInMillis => time.ToUnixTimeMilliseconds ();
	}
}

namespace Java.IO {

	public class IOException : Java.Lang.Exception {
		public IOException (string message) : base (message) { }
	}
}

namespace Java.Net {

	public enum HttpStatus {
		Ok = 200,
		NotFound = 404,
	}

	public class URL : Java.Lang.Object {
		readonly string spec;
		public URL (string spec) { this.spec = new Uri (spec).ToString (); }
		public URLConnection OpenConnection () => new HttpURLConnection (spec);
		public override string ToString () => spec;
	}

	public abstract class URLConnection : Java.Lang.Object {
		public int ConnectTimeout { get; set; }
		public abstract void Connect ();
	}

	public class HttpURLConnection : URLConnection {
		readonly string url;
		readonly HttpRequestMessage request = new HttpRequestMessage ();
		HttpStatus? status;

		internal HttpURLConnection (string url) { this.url = url; }

		public string RequestMethod { get; set; } = "GET";

		public void SetRequestProperty (string field, string newValue) => request.Headers.TryAddWithoutValidation (field, newValue);

		/// <summary>Sends the request; network failures surface as Java.IO.IOException, as on a device.</summary>
		public override void Connect ()
		{
			if (status != null)
				return;
			// Redirects are not followed, whereas Java's HttpURLConnection follows them by
			// default.
			var handler = new SocketsHttpHandler { AllowAutoRedirect = false };
			if (ConnectTimeout > 0)
				handler.ConnectTimeout = TimeSpan.FromMilliseconds (ConnectTimeout);
			using (var client = new HttpClient (handler)) {
				request.Method = new HttpMethod (RequestMethod);
				request.RequestUri = new Uri (url);
				try {
					using (var response = client.Send (request, HttpCompletionOption.ResponseHeadersRead))
						status = (HttpStatus) (int) response.StatusCode;
				} catch (Exception e) when (e is HttpRequestException || e is OperationCanceledException) {
					throw new Java.IO.IOException (e.Message);
				}
			}
		}

		public HttpStatus ResponseCode {
			get {
				Connect ();
				return status.Value;
			}
		}

		public void Disconnect () => request.Dispose ();
	}
}
