// Stand-in for Unity's WWW and WWWForm: real HTTP through HttpClient. GET without a form, POST with
// one (multipart when it holds a file, else url-encoded).
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		internal List<(string name, byte[] data, string fileName, string mimeType)> files = new List<(string, byte[], string, string)>();
		/// <summary>
		/// Nothing reads these headers, so none reach the request; in Unity the property gives the
		/// headers for posting the form, such as its Content-Type.
		/// </summary>
		public Dictionary<string, string> headers = new Dictionary<string, string>();

		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
		public void AddBinaryData(string fieldName, byte[] contents, string fileName = null, string mimeType = null)
		{
			files.Add((fieldName, contents, fileName ?? fieldName + ".dat", mimeType ?? "application/octet-stream"));
		}

		internal HttpContent Content()
		{
			if (files.Count == 0) return new FormUrlEncodedContent(fields);
			var multipart = new MultipartFormDataContent();
			foreach (var f in fields) multipart.Add(new StringContent(f.Value), f.Key);
			foreach (var f in files)
			{
				var part = new ByteArrayContent(f.data);
				part.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(f.mimeType);
				multipart.Add(part, f.name, f.fileName);
			}
			return multipart;
		}
	}

	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(20), DefaultRequestHeaders = { ConnectionClose = true } };
		readonly Task task;
		public string error;
		public byte[] bytes = new byte[0];

		public WWW(string url) : this(url, null) { }
		public WWW(string url, WWWForm form)
		{
			task = Fetch(url, form);
		}

		async Task Fetch(string url, WWWForm form)
		{
			try
			{
				var reply = form == null ? await client.GetAsync(url) : await client.PostAsync(url, form.Content());
				bytes = await reply.Content.ReadAsByteArrayAsync();
				if (!reply.IsSuccessStatusCode) error = (int)reply.StatusCode + " " + reply.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		public bool isDone { get { return task.IsCompleted; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }
		/// <summary>
		/// Unity decodes the downloaded image; this stub only wraps the bytes.
		/// </summary>
		public Texture2D texture { get { return new Texture2D(bytes); } }
	}
}
