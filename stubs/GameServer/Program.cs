// Stand-in for the game's HTTP server: answers the promo "init" request (GameConstants.interstitialLink,
// /games/init) with a JSON file, serves promo images / also-play JSON from a folder, and logs every POST
// (feedback form, push registration) as one line on stdout. Loopback only, HttpListener, no ASP.NET.
//
// Usage: GameServer [--port N] [--init FILE] [--files DIR]
//   --port N     listen on http://127.0.0.1:N/ (default 8077)
//   --init FILE  body for GETs to .../games/init (or a last path segment "init"); without it: {}
//   --files DIR  other GETs serve DIR/<path> if it exists, else 404
// Runs until killed (Ctrl-C).

using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;

static class Program
{
	static readonly object outLock = new object();
	static string initJson = "{}";
	static string filesDir;

	static int Main(string[] args)
	{
		int port = 8077;
		string initFile = null;
		for (int i = 0; i < args.Length; i++)
		{
			string a = args[i];
			if (i + 1 >= args.Length && (a == "--port" || a == "--init" || a == "--files"))
				return Usage("missing value for " + a);
			if (a == "--port") { if (!int.TryParse(args[++i], out port) || port < 1 || port > 65535) return Usage("bad port"); }
			else if (a == "--init") initFile = args[++i];
			else if (a == "--files") filesDir = args[++i];
			else return Usage("unknown argument " + a);
		}
		if (initFile != null)
		{
			if (!File.Exists(initFile)) return Usage("init file not found: " + initFile);
			initJson = File.ReadAllText(initFile);
		}
		if (filesDir != null)
		{
			if (!Directory.Exists(filesDir)) return Usage("files directory not found: " + filesDir);
			filesDir = Path.GetFullPath(filesDir);
		}

		string prefix = "http://127.0.0.1:" + port + "/";
		var listener = new HttpListener();
		listener.Prefixes.Add(prefix);
		listener.Start();
		Say("GameServer listening on " + prefix);

		while (true)
		{
			HttpListenerContext ctx;
			try { ctx = listener.GetContext(); }
			catch (HttpListenerException) { break; }
			catch (ObjectDisposedException) { break; }
			Task.Run(() => Handle(ctx));
		}
		return 0;
	}

	static int Usage(string error)
	{
		Console.Error.WriteLine("GameServer: " + error);
		Console.Error.WriteLine("usage: GameServer [--port N] [--init FILE] [--files DIR]");
		return 2;
	}

	static void Say(string line)
	{
		lock (outLock) { Console.Out.WriteLine(line); Console.Out.Flush(); }
	}

	static void Handle(HttpListenerContext ctx)
	{
		var req = ctx.Request;
		var res = ctx.Response;
		try
		{
			string path = req.Url.AbsolutePath;
			if (req.HttpMethod == "POST")
			{
				byte[] body;
				using (var ms = new MemoryStream()) { req.InputStream.CopyTo(ms); body = ms.ToArray(); }
				Say("POST " + path + " " + FormatFields(ParseForm(req.ContentType, body)));
				Send(res, 200, "application/json", Encoding.UTF8.GetBytes("{\"status\":\"ok\"}"));
			}
			else if (req.HttpMethod == "GET" || req.HttpMethod == "HEAD")
			{
				string trimmed = path.TrimEnd('/');
				if (trimmed.EndsWith("/games/init", StringComparison.Ordinal) || trimmed.EndsWith("/init", StringComparison.Ordinal))
				{
					Send(res, 200, "application/json", Encoding.UTF8.GetBytes(initJson));
					return;
				}
				string file = ResolveFile(path);
				if (file == null) Send(res, 404, "text/plain", Encoding.UTF8.GetBytes("not found"));
				else Send(res, 200, ContentType(file), File.ReadAllBytes(file));
			}
			else
			{
				Send(res, 405, "text/plain", Encoding.UTF8.GetBytes("method not allowed"));
			}
		}
		catch (ObjectDisposedException)
		{
			// the listener already answered this request itself (e.g. 411 for a body-less PUT)
		}
		catch (Exception e)
		{
			lock (outLock) { Console.Error.WriteLine("GameServer: error on " + req.HttpMethod + " " + req.Url + ": " + e.Message); }
			try { Send(res, 500, "text/plain", Encoding.UTF8.GetBytes("error")); } catch { }
		}
		finally
		{
			try { res.Close(); } catch { }
		}
	}

	static void Send(HttpListenerResponse res, int status, string contentType, byte[] data)
	{
		res.StatusCode = status;
		res.ContentType = contentType;
		res.ContentLength64 = data.Length;
		res.OutputStream.Write(data, 0, data.Length);
	}

	// DIR/<path>, only if it exists and stays inside DIR.
	static string ResolveFile(string urlPath)
	{
		if (filesDir == null) return null;
		string rel = Uri.UnescapeDataString(urlPath).TrimStart('/');
		if (rel.Length == 0) return null;
		string full = Path.GetFullPath(Path.Combine(filesDir, rel));
		string root = filesDir.EndsWith(Path.DirectorySeparatorChar) ? filesDir : filesDir + Path.DirectorySeparatorChar;
		if (!full.StartsWith(root, StringComparison.Ordinal) || !File.Exists(full)) return null;
		return full;
	}

	static string ContentType(string file)
	{
		switch (Path.GetExtension(file).ToLowerInvariant())
		{
			case ".json": return "application/json";
			case ".png": return "image/png";
			case ".jpg": case ".jpeg": return "image/jpeg";
			case ".gif": return "image/gif";
			case ".txt": return "text/plain";
			case ".html": case ".htm": return "text/html";
			default: return "application/octet-stream";
		}
	}

	static List<KeyValuePair<string, string>> ParseForm(string contentType, byte[] body)
	{
		string ct = contentType ?? "";
		if (ct.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase))
			return ParseMultipart(ct, body);
		// form-urlencoded, and anything else (the Android push registration posts its "?a=b&c=d" query as a raw body)
		string text = Encoding.UTF8.GetString(body);
		if (text.StartsWith("?")) text = text.Substring(1);
		return ParseUrlEncoded(text);
	}

	static List<KeyValuePair<string, string>> ParseUrlEncoded(string text)
	{
		var fields = new List<KeyValuePair<string, string>>();
		foreach (string pair in text.Split('&'))
		{
			if (pair.Length == 0) continue;
			int eq = pair.IndexOf('=');
			string key = eq < 0 ? pair : pair.Substring(0, eq);
			string value = eq < 0 ? "" : pair.Substring(eq + 1);
			fields.Add(new KeyValuePair<string, string>(WebUtility.UrlDecode(key), WebUtility.UrlDecode(value)));
		}
		return fields;
	}

	static List<KeyValuePair<string, string>> ParseMultipart(string contentType, byte[] body)
	{
		var fields = new List<KeyValuePair<string, string>>();
		string boundary = null;
		foreach (string part in contentType.Split(';'))
		{
			string p = part.Trim();
			if (p.StartsWith("boundary=", StringComparison.OrdinalIgnoreCase))
				boundary = p.Substring(9).Trim('"');
		}
		if (string.IsNullOrEmpty(boundary)) return fields;

		// Latin-1 keeps one char per byte, so parts can be cut out and decoded as UTF-8 afterwards.
		string all = Encoding.Latin1.GetString(body);
		string delim = "--" + boundary;
		foreach (string chunk in all.Split(delim))
		{
			if (chunk.StartsWith("--")) break; // closing delimiter
			string c = chunk.StartsWith("\r\n") ? chunk.Substring(2) : chunk;
			int split = c.IndexOf("\r\n\r\n", StringComparison.Ordinal);
			if (split < 0) continue;
			string headers = c.Substring(0, split);
			string content = c.Substring(split + 4);
			if (content.EndsWith("\r\n")) content = content.Substring(0, content.Length - 2);

			string name = HeaderParam(headers, "name");
			if (name == null) continue;
			string fileName = HeaderParam(headers, "filename");
			string value = fileName != null
				? "<file " + fileName + ", " + content.Length + " bytes>"
				: Encoding.UTF8.GetString(Encoding.Latin1.GetBytes(content));
			fields.Add(new KeyValuePair<string, string>(name, value));
		}
		return fields;
	}

	// name="..." / filename="..." from a part's Content-Disposition header.
	static string HeaderParam(string headers, string param)
	{
		foreach (string line in headers.Split("\r\n"))
		{
			if (!line.StartsWith("Content-Disposition:", StringComparison.OrdinalIgnoreCase)) continue;
			foreach (string piece in line.Split(';'))
			{
				string p = piece.Trim();
				if (p.StartsWith(param + "=", StringComparison.OrdinalIgnoreCase))
					return p.Substring(param.Length + 1).Trim('"');
			}
		}
		return null;
	}

	// key=value&... with decoded text; line breaks are written as \n / \r so each POST stays on one line.
	static string FormatFields(List<KeyValuePair<string, string>> fields)
	{
		var sb = new StringBuilder();
		foreach (var kv in fields)
		{
			if (sb.Length > 0) sb.Append('&');
			sb.Append(OneLine(kv.Key)).Append('=').Append(OneLine(kv.Value));
		}
		return sb.ToString();
	}

	static string OneLine(string s)
	{
		return s.Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n");
	}
}
