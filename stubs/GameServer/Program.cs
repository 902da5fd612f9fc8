// Stand-in for the game's HTTP server: answers the promo "init" request (GameConstants.interstitialLink,
// /games/init) with a JSON file, serves promo images / also-play JSON from a folder, and logs every POST
// (feedback form, push registration) as one line on stdout. Loopback only, HttpListener, no ASP.NET.
//
// Usage: GameServer [--port N] [--init FILE] [--files DIR]
//   --port N     listen on http://127.0.0.1:N/ (default 8077)
//   --init FILE  body for GETs to .../games/init; without it: {}
//   --files DIR  other GETs serve DIR/<path> if it exists, else 404
// Runs until killed (Ctrl-C).

using System;
using System.IO;
using System.Linq;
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
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--port") port = int.Parse(args[i + 1]);
			else if (args[i] == "--init") initJson = File.ReadAllText(args[i + 1]);
			else if (args[i] == "--files") filesDir = args[i + 1];
			else
			{
				Console.Error.WriteLine("usage: GameServer [--port N] [--init FILE] [--files DIR]");
				return 2;
			}
		}

		string prefix = "http://127.0.0.1:" + port + "/";
		var listener = new HttpListener();
		listener.Prefixes.Add(prefix);
		listener.Start();
		Say("GameServer listening on " + prefix);
		while (true)
		{
			var ctx = listener.GetContext();
			Task.Run(() => Handle(ctx));
		}
	}

	static void Say(string line)
	{
		lock (outLock) { Console.Out.WriteLine(line); Console.Out.Flush(); }
	}

	static void Handle(HttpListenerContext ctx)
	{
		var req = ctx.Request;
		var res = ctx.Response;
		string path = req.Url.AbsolutePath;
		if (req.HttpMethod == "POST")
		{
			// form-urlencoded; the Android push registration posts its "?a=b&c=d" query as a raw body
			string body = new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd().TrimStart('?');
			var fields = body.Split('&', StringSplitOptions.RemoveEmptyEntries)
				.Select(pair => WebUtility.UrlDecode(pair).Replace("\r", "\\r").Replace("\n", "\\n"));
			Say("POST " + path + " " + string.Join("&", fields));
			Send(res, 200, Encoding.UTF8.GetBytes("{\"status\":\"ok\"}"));
		}
		else if (path.TrimEnd('/').EndsWith("/games/init"))
			Send(res, 200, Encoding.UTF8.GetBytes(initJson));
		else
		{
			string file = filesDir == null ? null : Path.Combine(filesDir, Uri.UnescapeDataString(path).TrimStart('/'));
			if (file != null && File.Exists(file)) Send(res, 200, File.ReadAllBytes(file));
			else Send(res, 404, Encoding.UTF8.GetBytes("not found"));
		}
	}

	static void Send(HttpListenerResponse res, int status, byte[] data)
	{
		res.StatusCode = status;
		res.ContentLength64 = data.Length;
		res.OutputStream.Write(data, 0, data.Length);
		res.Close();
	}
}
