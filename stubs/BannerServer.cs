// Stand-in for the self-promotion banner server, which is not on this machine: a small HTTP server
// on 127.0.0.1, on a free port, that serves the files of a folder by their path (the query string
// is ignored) and answers 404 for any other path. Its folder, banners/, holds a settings reply for
// each banner (marketId*imageName) and blank placeholder PNG images.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

public class BannerServer : IDisposable
{
	readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
	readonly string folder;
	// The path and query of each request, in order.
	public readonly List<string> requests = new List<string>();

	public BannerServer(string folder = null)
	{
		this.folder = folder ?? Path.Combine(AppContext.BaseDirectory, "banners");
		listener.Start();
		Task.Run(Serve);
	}

	public string url => "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";

	async Task Serve()
	{
		while (true)
		{
			TcpClient client;
			try { client = await listener.AcceptTcpClientAsync(); }
			catch (Exception) { return; }
			using (client)
			{
				NetworkStream stream = client.GetStream();
				var reader = new StreamReader(stream, Encoding.ASCII);
				string target = (await reader.ReadLineAsync() ?? "").Split(' ')[1];
				while (!string.IsNullOrEmpty(await reader.ReadLineAsync())) { }
				lock (requests)
					requests.Add(target);
				string file = Path.Combine(folder, Uri.UnescapeDataString(target.Split('?')[0].TrimStart('/')));
				bool found = File.Exists(file);
				byte[] body = found ? File.ReadAllBytes(file) : Encoding.ASCII.GetBytes("not found");
				byte[] head = Encoding.ASCII.GetBytes((found ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found") +
					"\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
				await stream.WriteAsync(head);
				await stream.WriteAsync(body);
			}
		}
	}

	public void Dispose() => listener.Stop();
}
