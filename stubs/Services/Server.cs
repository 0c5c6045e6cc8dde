// Stand-in for every web service the add-in calls: a small HTTP/1.1 server bound to 127.0.0.1.
// Requests reach it directly (hosts the settings point here) or as a proxy (http_proxy set to it),
// in which case the request line holds the absolute address; either way the host and path route it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Valdavia.Stubs.Services
{
    public class Request
    {
        public string Method;
        public string Host;
        public string Path;
        public System.Collections.Specialized.NameValueCollection Query;
        public string Body;
    }

    public class Response
    {
        public int Status = 200;
        public string ContentType = "text/html; charset=utf-8";
        public string Body = "";
    }

    public class ServicesServer
    {
        private readonly TcpListener listener;
        private readonly Routes routes;
        private volatile bool running;

        public ServicesServer(int port, string dataFolder, string recordFolder)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            routes = new Routes(new Knowledge(dataFolder), recordFolder);
        }

        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        /// <summary>Starts listening (port 0: a free one) and serves on background threads.</summary>
        public void Start()
        {
            listener.Start();
            running = true;
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            running = false;
            listener.Stop();
        }

        private void Accept()
        {
            while (running)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (SocketException) { return; }
                catch (ObjectDisposedException) { return; }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    stream.ReadTimeout = 10000;
                    Request request = Read(stream);
                    if (request == null) return;
                    Response response;
                    try { response = routes.Handle(request); }
                    catch (Exception ex) { response = new Response { Status = 500, ContentType = "text/plain; charset=utf-8", Body = ex.Message }; }
                    byte[] body = Encoding.UTF8.GetBytes(response.Body ?? "");
                    // Every status but 200 is sent with the reason phrase "Error", where HTTP
                    // gives each status its own phrase.
                    string head = "HTTP/1.1 " + response.Status + (response.Status == 200 ? " OK" : " Error") + "\r\nContent-Type: " + response.ContentType
                        + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n";
                    byte[] headBytes = Encoding.ASCII.GetBytes(head);
                    stream.Write(headBytes, 0, headBytes.Length);
                    stream.Write(body, 0, body.Length);
                }
                catch (IOException) { }
            }
        }

        private static Request Read(NetworkStream stream)
        {
            List<byte> data = new List<byte>();
            int headerEnd = -1;
            byte[] buffer = new byte[8192];
            while (headerEnd < 0)
            {
                int n = stream.Read(buffer, 0, buffer.Length);
                if (n <= 0) return null;
                for (int i = 0; i < n; i++) data.Add(buffer[i]);
                headerEnd = IndexOf(data, "\r\n\r\n");
            }
            string head = Encoding.ASCII.GetString(data.ToArray(), 0, headerEnd);
            string[] lines = head.Split(new[] { "\r\n" }, StringSplitOptions.None);
            string[] first = lines[0].Split(' ');
            Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 1; i < lines.Length; i++)
            {
                int colon = lines[i].IndexOf(':');
                if (colon > 0) headers[lines[i].Substring(0, colon).Trim()] = lines[i].Substring(colon + 1).Trim();
            }
            // Only Content-Length sizes the body. A chunked request body is not decoded here,
            // although HTTP/1.1 servers are required to accept one.
            int length = 0;
            string value;
            if (headers.TryGetValue("Content-Length", out value)) int.TryParse(value, out length);
            if (headers.TryGetValue("Expect", out value) && value.StartsWith("100") && data.Count - headerEnd - 4 < length)
            {
                byte[] cont = Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n");
                stream.Write(cont, 0, cont.Length);
            }
            while (data.Count - headerEnd - 4 < length)
            {
                int n = stream.Read(buffer, 0, buffer.Length);
                if (n <= 0) break;
                for (int i = 0; i < n; i++) data.Add(buffer[i]);
            }
            string target = first.Length > 1 ? first[1] : "/";
            string host = headers.TryGetValue("Host", out value) ? value : "";
            if (target.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
            {
                Uri uri = new Uri(target);
                host = uri.Authority;
                target = uri.PathAndQuery;
            }
            int q = target.IndexOf('?');
            return new Request
            {
                Method = first[0],
                Host = host.ToLowerInvariant(),
                Path = Uri.UnescapeDataString(q >= 0 ? target.Substring(0, q) : target),
                Query = System.Web.HttpUtility.ParseQueryString(q >= 0 ? target.Substring(q + 1) : "", Encoding.UTF8),
                Body = Encoding.UTF8.GetString(data.ToArray(), headerEnd + 4, Math.Max(0, data.Count - headerEnd - 4))
            };
        }

        private static int IndexOf(List<byte> data, string marker)
        {
            for (int i = 0; i + marker.Length <= data.Count; i++)
            {
                int j = 0;
                while (j < marker.Length && data[i + j] == marker[j]) j++;
                if (j == marker.Length) return i;
            }
            return -1;
        }
    }

    public static class Program
    {
        /// <summary>Services.exe PORT [DATA_FOLDER [RECORD_FOLDER]]: serves until ended.</summary>
        public static int Main(string[] args)
        {
            string here = AppDomain.CurrentDomain.BaseDirectory;
            int port = args.Length > 0 ? int.Parse(args[0]) : 8765;
            string data = args.Length > 1 ? args[1] : Path.Combine(here, "data");
            string records = args.Length > 2 ? args[2] : Path.Combine(here, "records");
            ServicesServer server = new ServicesServer(port, data, records);
            server.Start();
            Console.WriteLine("services stand-in on http://127.0.0.1:" + server.Port + "/ (records in " + records + ")");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
