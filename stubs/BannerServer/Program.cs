// Stand-in for the cross-promotion banner server that DownloadBanners (the "more games" scene)
// talks to: a small HTTP server on 127.0.0.1. It answers
//   POST /banners_getBanner.php (form field appID): the banners of the data file (banners.json
//     beside it), each an array of Banner's ten constructor fields, the image path made absolute
//     with the server's own address;
//   GET an image path the data file names: a blank placeholder PNG;
//   GET /: a plain "ok", for DownloadBanners' connection test.
//   dotnet run --project stubs/BannerServer -- PORT [DATAFILE]     (PORT 0: a free port)
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using System.Web;

namespace BannerServer
{
    public sealed class Server : IDisposable
    {
        // The placeholder image: a blank (white) 2x2 PNG.
        private static readonly byte[] BlankPng = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAIAAAACCAIAAAD91JpzAAAADklEQVR4nGP4DwYMEAoAU7oL9ZisIGcAAAAASUVORK5CYII=");
        private readonly HttpListener listener = new HttpListener();
        private readonly string dataFile;

        /// <summary>The server's own address, e.g. http://127.0.0.1:8080 (no trailing slash).</summary>
        public string Address { get; private set; }

        /// <summary>Starts listening on the port (0: a free one) and serves the data file's banners.</summary>
        public Server(int port, string dataFile = null)
        {
            this.dataFile = dataFile ?? Path.Combine(AppContext.BaseDirectory, "banners.json");
            if (port == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Address = "http://127.0.0.1:" + port;
            listener.Prefixes.Add(Address + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext c;
                try
                {
                    c = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Answer(c);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("banner server: " + e.Message);
                    Send(c, 500, "text/plain", Encoding.UTF8.GetBytes(e.Message));
                }
            }
        }

        private void Answer(HttpListenerContext c)
        {
            string path = c.Request.Url.AbsolutePath;
            JsonArray banners = JsonNode.Parse(File.ReadAllText(dataFile)).AsArray();
            if (c.Request.HttpMethod == "POST" && path == "/banners_getBanner.php")
            {
                string form = new StreamReader(c.Request.InputStream, Encoding.UTF8).ReadToEnd();
                Console.WriteLine("banner list asked for by appID " + HttpUtility.ParseQueryString(form)["appID"]);
                foreach (JsonNode banner in banners)
                {
                    banner[5] = Address + (string)banner[5];
                }
                Send(c, 200, "application/json", Encoding.UTF8.GetBytes(banners.ToJsonString()));
            }
            else if (c.Request.HttpMethod == "GET" && path == "/")
            {
                Send(c, 200, "text/plain", Encoding.UTF8.GetBytes("ok"));
            }
            else if (c.Request.HttpMethod == "GET" && banners.Any(b => (string)b[5] == path))
            {
                Send(c, 200, "image/png", BlankPng);
            }
            else
            {
                Send(c, 404, "text/plain", Encoding.UTF8.GetBytes("not found"));
            }
        }

        private static void Send(HttpListenerContext c, int status, string type, byte[] body)
        {
            c.Response.StatusCode = status;
            c.Response.ContentType = type;
            c.Response.ContentLength64 = body.Length;
            c.Response.OutputStream.Write(body, 0, body.Length);
            c.Response.Close();
        }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: BannerServer PORT [DATAFILE]");
                return 2;
            }
            using (Server server = new Server(port, args.Length > 1 ? args[1] : null))
            {
                Console.WriteLine("banner server at " + server.Address + " (Ctrl+C stops it)");
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
