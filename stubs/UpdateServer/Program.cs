// Stand-in update server, for trying the update check without the real server.
// Usage: UpdateServer.exe <port> <version>. Listens on 127.0.0.1:<port>; version.php names an
// update to <version> only when it is newer than the request's appVersion (its part before any
// '+', '-' or space; unreadable: 500), and setup.exe serves StandInInstaller.exe from this
// program's folder. Any other path gets 404.
using System;
using System.IO;
using System.Net;
using System.Text;

static class Program
{
	static void Main(string[] args)
	{
		string prefix = "http://127.0.0.1:" + int.Parse(args[0]) + "/";
		Version version = new Version(args[1]);
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add(prefix);
		listener.Start();
		Console.WriteLine("Listening on " + prefix);
		while (true)
		{
			HttpListenerContext context = listener.GetContext();
			byte[] body = new byte[0];
			switch (context.Request.Url.AbsolutePath)
			{
				case "/version.php":
					Version appVersion;
					if (!Version.TryParse((context.Request.QueryString["appVersion"] ?? "").Split(' ', '+', '-')[0], out appVersion))
					{
						context.Response.StatusCode = 500;
						break;
					}
					string update = version > appVersion
						? "<updatedVersionNumber>" + version + "</updatedVersionNumber><updatedVersionInstaller>" + prefix + "setup.exe</updatedVersionInstaller>"
						: "";
					body = Encoding.UTF8.GetBytes("<?xml version=\"1.0\"?><checkForUpdatesResponse>" + update + "</checkForUpdatesResponse>");
					context.Response.ContentType = "text/xml";
					break;
				case "/setup.exe":
					body = File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StandInInstaller.exe"));
					break;
				default:
					context.Response.StatusCode = 404;
					break;
			}
			Console.WriteLine(context.Request.Url + " -> " + context.Response.StatusCode);
			context.Response.ContentLength64 = body.Length;
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}
	}
}
