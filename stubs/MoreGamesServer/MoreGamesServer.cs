// Stand-in for the "more games" web server: serves the files under this folder (copied beside the program) by request path on 127.0.0.1, requests in proxy form (a whole URL) included, so that HTTP_PROXY pointed here serves the address fixed in loadMoreGames.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public class MoreGamesServer
{
	/// <summary>
	/// The port is the first argument, else MOREGAMES_PORT, else 8642.
	/// </summary>
	static void Main(string[] args)
	{
		int port = int.Parse(args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("MOREGAMES_PORT") ?? "8642");
		Listen(port);
		Console.WriteLine("More games server on 127.0.0.1:" + port);
		Thread.Sleep(Timeout.Infinite);
	}

	/// <summary>
	/// Serves on a background thread until the returned listener is stopped; port 0 takes a free one.
	/// </summary>
	public static TcpListener Listen(int port)
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Thread thread = new Thread(() =>
		{
			try
			{
				while (true)
				{
					Answer(listener.AcceptTcpClient());
				}
			}
			catch (SocketException)
			{
			}
		});
		thread.IsBackground = true;
		thread.Start();
		return listener;
	}

	static void Answer(TcpClient client)
	{
		using (client)
		using (NetworkStream stream = client.GetStream())
		{
			StreamReader reader = new StreamReader(stream, Encoding.ASCII);
			string[] request = (reader.ReadLine() ?? string.Empty).Split(' ');
			while (!string.IsNullOrEmpty(reader.ReadLine()))
			{
			}
			// Both "/a/b" and "http://host/a/b" name the file a/b.
			string path = new Uri(new Uri("http://localhost/"), request.Length > 1 ? request[1] : "/").AbsolutePath;
			string file = Path.Combine(AppContext.BaseDirectory, Uri.UnescapeDataString(path).TrimStart('/'));
			byte[] body = File.Exists(file) ? File.ReadAllBytes(file) : Encoding.ASCII.GetBytes("Not found");
			string head = (File.Exists(file) ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found") + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n";
			stream.Write(Encoding.ASCII.GetBytes(head), 0, head.Length);
			stream.Write(body, 0, body.Length);
		}
	}
}
