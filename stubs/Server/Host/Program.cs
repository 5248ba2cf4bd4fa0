// Stand-in for the remote server: a small web server in place of IIS (Debian's xsp4 does not start on
// Mono 6.8). It hosts the ASMX services of the site folder (*.asmx, bin/*.dll) in an ASP.NET
// application domain and answers them over an HttpListener on 127.0.0.1 only.
//   TMPDIR=<folder> mono STGServerHost.exe [--port 8090] [--site <folder>] [--data <folder>]
// ASP.NET keeps its shadow copies under the temp folder, which Mono reads before Main runs: the
// caller sets TMPDIR. The services keep their storage in the data folder (default: site/App_Data).
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Web.Hosting;

namespace STGServer.Host
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string exeDir = Path.GetDirectoryName(typeof(Program).Assembly.Location);
			int port = 8090;
			string site = Path.Combine(exeDir, "site");
			string data = null;
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				switch (args[i])
				{
					case "--port": port = int.Parse(args[i + 1]); break;
					case "--site": site = args[i + 1]; break;
					case "--data": data = args[i + 1]; break;
					default:
						Console.Error.WriteLine("usage: STGServerHost.exe [--port N] [--site FOLDER] [--data FOLDER]");
						return 2;
				}
			}
			site = Path.GetFullPath(site);
			data = Path.GetFullPath(data ?? Path.Combine(site, "App_Data"));
			// The application domain loads this assembly from the site's bin folder.
			string binCopy = Path.Combine(site, "bin", Path.GetFileName(typeof(Program).Assembly.Location));
			if (!File.Exists(binCopy))
				File.Copy(typeof(Program).Assembly.Location, binCopy);

			sSite = site;
			sData = data;
			StartApplication(null);

			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			Console.WriteLine("STG server stand-in listening on http://127.0.0.1:" + port + "/ (site " + site + ", data " + data + ")");
			while (listener.IsListening)
			{
				HttpListenerContext context = listener.GetContext();
				ThreadPool.QueueUserWorkItem(delegate { Serve(context); });
			}
			return 0;
		}

		private static readonly object sLock = new object();
		private static string sSite;
		private static string sData;
		private static AppHost sHost;

		/// <summary>
		/// The application domain of the site, started anew when ASP.NET has unloaded the one
		/// inUnloaded (it does when files in the site change).
		/// </summary>
		private static AppHost StartApplication(AppHost inUnloaded)
		{
			lock (sLock)
			{
				if (sHost == inUnloaded)
				{
					sHost = (AppHost)ApplicationHost.CreateApplicationHost(typeof(AppHost), "/", sSite);
					sHost.SetDataFolder(sData);
				}
				return sHost;
			}
		}

		private static void Serve(HttpListenerContext context)
		{
			HttpListenerRequest request = context.Request;
			HttpListenerResponse response = context.Response;
			try
			{
				byte[] body;
				using (MemoryStream buffer = new MemoryStream())
				{
					request.InputStream.CopyTo(buffer);
					body = buffer.ToArray();
				}
				string[] headers = new string[request.Headers.Count * 2];
				for (int i = 0; i < request.Headers.Count; i++)
				{
					headers[i * 2] = request.Headers.GetKey(i);
					headers[i * 2 + 1] = request.Headers.Get(i);
				}
				string path = request.Url.AbsolutePath.TrimStart('/');
				string query = request.Url.Query.TrimStart('?');
				AppHost host = sHost;
				AppHost.Reply reply;
				try
				{
					reply = host.Process(request.HttpMethod, path, query, headers, body, request.RemoteEndPoint.Address.ToString());
				}
				catch (AppDomainUnloadedException)
				{
					reply = StartApplication(host).Process(request.HttpMethod, path, query, headers, body, request.RemoteEndPoint.Address.ToString());
				}

				response.StatusCode = reply.Status;
				for (int i = 0; i + 1 < reply.Headers.Length; i += 2)
				{
					if (string.Equals(reply.Headers[i], "Content-Length", StringComparison.OrdinalIgnoreCase))
						continue;
					if (string.Equals(reply.Headers[i], "Content-Type", StringComparison.OrdinalIgnoreCase))
						response.ContentType = reply.Headers[i + 1];
					else
						response.AddHeader(reply.Headers[i], reply.Headers[i + 1]);
				}
				response.ContentLength64 = reply.Body.Length;
				response.OutputStream.Write(reply.Body, 0, reply.Body.Length);
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
				try { response.StatusCode = 500; } catch (Exception) { }
			}
			finally
			{
				try { response.Close(); } catch (Exception) { }
			}
		}
	}
}
