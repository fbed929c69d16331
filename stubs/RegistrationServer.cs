// Stand-in for the registration web server, on 127.0.0.1, asked as a proxy: "duplicate" for a name it has, else "created".
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Web;

public class RegistrationServer {
	readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
	readonly HashSet<string> users = new HashSet<string>();

	public RegistrationServer () {
		listener.Start();
		Task.Run(Serve);
	}

	public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

	async Task Serve () {
		while (true) {
			using (TcpClient client = await listener.AcceptTcpClientAsync()) {
				NetworkStream stream = client.GetStream();
				StreamReader reader = new StreamReader(stream);
				string name = HttpUtility.ParseQueryString(reader.ReadLine().Split(' ', '?')[2])["username"];
				while (!string.IsNullOrEmpty(reader.ReadLine())) { }
				string answer = users.Add(name) ? "created" : "duplicate";
				stream.Write(Encoding.UTF8.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + answer.Length + "\r\nConnection: close\r\n\r\n" + answer));
			}
		}
	}
}
