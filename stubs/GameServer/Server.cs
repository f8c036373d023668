// Stand-in for the game's HTTP server: answers GET /arrow/operation?content=<json>&key=<n>&...
// on 127.0.0.1 with {"code":0,"key":n,"message":"","data":{...}}, one handler per task key, and
// serves the files of its cdn/ folder under /downloadFile/ in place of the CDN.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;

namespace GameServer
{
    public class Server
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Handlers handlers = new Handlers();

        public string Url { get; private set; }

        /// <summary>Starts on the given loopback port, or a free one for 0.</summary>
        public static Server Start(int port = 0)
        {
            if (port == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Server server = new Server();
            server.Url = "http://127.0.0.1:" + port;
            server.listener.Prefixes.Add(server.Url + "/");
            server.listener.Start();
            new Thread(server.Serve) { IsBackground = true }.Start();
            return server;
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    string path = context.Request.Url.AbsolutePath;
                    string file = Path.Combine(AppContext.BaseDirectory, "cdn", path.Substring(path.IndexOf('/', 1) + 1));
                    bool cdn = path.StartsWith("/downloadFile/"), missing = cdn && !File.Exists(file);
                    string body = !cdn ? Answer(context.Request.QueryString["key"], context.Request.QueryString["content"]).ToJsonString()
                        : missing ? "not found" : File.ReadAllText(file);
                    byte[] bytes = Encoding.UTF8.GetBytes(body);
                    context.Response.StatusCode = missing ? 404 : 200;
                    context.Response.ContentType = "application/json; charset=utf-8";
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
                catch (Exception)
                {
                    // The server was stopped, or the client went away, while answering.
                }
            }
        }

        /// <summary>The reply to one request: its handler's data, or a non-zero code.</summary>
        public JsonObject Answer(string key, string content)
        {
            int n;
            int.TryParse(key, out n);
            JsonObject reply = new JsonObject { ["code"] = 0, ["key"] = n, ["message"] = "" };
            Func<JsonObject, JsonObject> handler;
            if (!handlers.ByKey.TryGetValue(n, out handler))
            {
                reply["code"] = -1;
                reply["message"] = "unknown key " + key;
                return reply;
            }
            try
            {
                lock (handlers)
                {
                    reply["data"] = handler(JsonNode.Parse(content ?? "{}").AsObject());
                }
            }
            catch (Exception e)
            {
                reply["code"] = -2;
                reply["message"] = e.Message;
            }
            return reply;
        }

        public static void Main(string[] args)
        {
            Server server = Start(args.Length > 0 ? int.Parse(args[0]) : 0);
            Console.WriteLine("game server on " + server.Url);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
