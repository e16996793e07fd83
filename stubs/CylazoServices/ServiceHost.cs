// Stand-in for the Cylazo web services: one small HTTP server on 127.0.0.1 for the update
// service (GET update), the translation service (GET translate?term=&from=&to=, looked up in
// glossary.txt) and the licence service (POST activate, which refuses every key).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CylazoServices
{
    public class ServiceHost
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _latestVersion;
        private readonly string _downloadLink;
        private readonly List<Dictionary<string, string>> _glossary;

        public ServiceHost(int port, string latestVersion, string downloadLink, string glossaryFile)
        {
            _latestVersion = latestVersion;
            _downloadLink = downloadLink;
            _glossary = File.ReadAllLines(glossaryFile, Encoding.UTF8)
                .Where(l => l.Length > 0 && !l.StartsWith("#"))
                .Select(l => l.Split(' ').Select(p => p.Split(':')).ToDictionary(p => p[0], p => p[1]))
                .ToList();
            _listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
        }

        public void Start()
        {
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                var context = _listener.GetContext();
                var path = context.Request.Url.AbsolutePath.Trim('/');
                object answer;
                if (path == "update")
                {
                    answer = new { Version = _latestVersion, DownloadLink = _downloadLink };
                }
                else if (path == "translate")
                {
                    answer = Translate(context.Request.QueryString["term"], context.Request.QueryString["from"], context.Request.QueryString["to"]);
                }
                else if (path == "activate" && context.Request.HttpMethod == "POST")
                {
                    string body;
                    using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    {
                        body = reader.ReadToEnd();
                    }
                    var key = (string)JObject.Parse(body)["Key"];
                    answer = new
                    {
                        Activated = false,
                        Message = string.IsNullOrEmpty(key) ? "No key was entered." : string.Format("The key '{0}' is not valid.", key)
                    };
                }
                else
                {
                    context.Response.StatusCode = 404;
                    context.Response.Close();
                    continue;
                }
                var bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer));
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        private IEnumerable<object> Translate(string term, string fromCode, string toCode)
        {
            return _glossary
                .Where(m => m.ContainsKey(fromCode ?? "") && m.ContainsKey(toCode ?? "") && m[fromCode] == term)
                .Select(m => (object)new { Term = term, Language = toCode, Translation = m[toCode] })
                .ToList();
        }
    }

    public static class Program
    {
        /// <summary>
        /// Arguments: port, latest version, download link.
        /// </summary>
        public static void Main(string[] args)
        {
            var glossary = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "glossary.txt");
            var host = new ServiceHost(int.Parse(args[0]), args.Length > 1 ? args[1] : "10.0.0.0", args.Length > 2 ? args[2] : "http://www.conjugator.example/download", glossary);
            host.Start();
            Console.WriteLine("Cylazo services stand-in on http://127.0.0.1:{0}/", args[0]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
