// Stand-in for the code portal and the update service, which can't be had: serves the files of a
// data folder over HTTP on 127.0.0.1 (see README.md). Not part of the app.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;

namespace CodePortal
{
    public static class Portal
    {
        static readonly Dictionary<string, string> ContentTypes = new Dictionary<string, string>
        {
            { ".txt", "text/plain" }, { ".html", "text/html" }, { ".png", "image/png" }, { ".zip", "application/zip" },
            { ".pdf", "application/pdf" }, { ".apk", "application/vnd.android.package-archive" },
        };

        static int Main(string[] args)
        {
            if (args.Length != 4 || args[0] != "--port" || args[2] != "--data")
            {
                Console.Error.WriteLine("usage: CodePortal --port PORT --data DIR");
                return 2;
            }
            Start(int.Parse(args[1]), args[3]);
            Console.WriteLine("code portal on http://127.0.0.1:" + args[1] + "/ serving " + Path.GetFullPath(args[3]));
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        /// <summary>Serves the data folder on the port until the listener is stopped.</summary>
        public static HttpListener Start(int port, string data)
        {
            var listener = new HttpListener();
            var root = "http://127.0.0.1:" + port;
            listener.Prefixes.Add(root + "/");
            listener.Start();
            Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    var context = await listener.GetContextAsync();
                    _ = Task.Run(() => Handle(context, data, root));
                }
            });
            return listener;
        }

        static void Handle(HttpListenerContext context, string data, string root)
        {
            var request = context.Request;
            var response = context.Response;
            var path = request.Url.AbsolutePath;
            try
            {
                if (path.StartsWith("/api/code/"))
                {
                    var file = Path.Combine(data, "codes", Path.GetFileName(path.Substring(10)) + ".json");
                    Send(response, File.Exists(file)
                        ? Absolute(File.ReadAllText(file), root)
                        : JsonSerializer.Serialize(new { status = "404", message = "The code " + path.Substring(10) + " does not exist." }));
                }
                else if (path == "/api/configuration")
                    Send(response, Absolute(File.ReadAllText(Path.Combine(data, "configuration.json")), root));
                else if (path == "/api/checkversion")
                    Send(response, CheckVersion(request, data, root));
                else if (path.StartsWith("/files/") && File.Exists(Path.Combine(data, "files", Path.GetFileName(path))))
                {
                    var file = Path.Combine(data, "files", Path.GetFileName(path));
                    response.ContentType = ContentTypes.GetValueOrDefault(Path.GetExtension(file), "application/octet-stream");
                    response.AddHeader("Content-Disposition", "attachment; filename=\"" + Path.GetFileName(file) + "\"");
                    var bytes = File.ReadAllBytes(file);
                    response.ContentLength64 = bytes.Length;
                    if (request.HttpMethod != "HEAD") response.OutputStream.Write(bytes, 0, bytes.Length);
                }
                else
                    response.StatusCode = 404;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(path + ": " + e.Message);
                response.StatusCode = 500;
            }
            response.Close();
        }

        /// <summary>Update "on" when the data's latest version is above the app-version header.</summary>
        static string CheckVersion(HttpListenerRequest request, string data, string root)
        {
            var version = JsonNode.Parse(Absolute(File.ReadAllText(Path.Combine(data, "version.json")), root));
            var latest = (int)version["latest_version"];
            var update = int.TryParse(request.Headers["app-version"], out var current) && latest > current;
            var answer = new JsonObject
            {
                ["status"] = "200",
                ["update"] = update ? "on" : "off",
                ["server_app_version"] = latest,
                ["update_url"] = version["update_url"]?.DeepClone(),
            };
            foreach (var field in version.AsObject().Where(f => f.Key.StartsWith("front_message_")))
                answer[field.Key] = field.Value?.DeepClone();
            return answer.ToJsonString();
        }

        /// <summary>Makes each string that starts with "/" an URL on this server; text that isn't JSON stays as it is.</summary>
        static string Absolute(string json, string root)
        {
            JsonNode node;
            try { node = JsonNode.Parse(json); }
            catch (JsonException) { return json; }
            foreach (var value in Strings(node).ToList())
                value.ReplaceWith(root + value.GetValue<string>());
            return node.ToJsonString();
        }

        static IEnumerable<JsonValue> Strings(JsonNode node)
        {
            if (node is JsonValue value && value.TryGetValue<string>(out var text) && text.StartsWith("/")) yield return value;
            var children = node is JsonObject o ? o.Select(p => p.Value) : node is JsonArray a ? a : Enumerable.Empty<JsonNode>();
            foreach (var child in children.Where(c => c != null))
                foreach (var found in Strings(child)) yield return found;
        }

        static void Send(HttpListenerResponse response, string json)
        {
            var bytes = Encoding.UTF8.GetBytes(json);
            response.ContentType = "application/json";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }
    }
}
