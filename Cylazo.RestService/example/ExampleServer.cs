/*
 * Runs a small HTTP listener on a loopback port and answers one request at a time with a UTF-8
 * text body chosen by the request path. The constructor registers the prefix and picks Basic
 * authentication for "/page" only. It then starts the listener and the serving thread, so requests
 * can arrive as soon as it returns. Serve loops forever: it blocks on GetContext, builds the text,
 * writes it and closes the response.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace Cylazo.RestService.Example
{
    /// <summary>
    /// A loopback listener for the example: "echo" answers with the method, the X-Client header
    /// and the body; "file" serves bytes; "page" asks for HTTP Basic authentication; "slow"
    /// answers after two seconds; anything else is 404.
    /// </summary>
    public class ExampleServer
    {
        private readonly HttpListener _listener = new HttpListener();

        public ExampleServer(int port)
        {
            BaseUrl = string.Format("http://127.0.0.1:{0}/", port);
            _listener.Prefixes.Add(BaseUrl);
            // The selector runs per request; for "/page", HttpListener itself challenges a client
            // that sends no Basic credentials, so the "/page" case only runs for requests that
            // carry them.
            _listener.AuthenticationSchemeSelectorDelegate = request =>
                request.Url.AbsolutePath == "/page" ? AuthenticationSchemes.Basic : AuthenticationSchemes.Anonymous;
            _listener.Start();
            // A background thread does not keep the process alive once Main returns.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string BaseUrl { get; private set; }

        private void Serve()
        {
            while (true)
            {
                var context = _listener.GetContext();
                var request = context.Request;
                string text;
                switch (request.Url.AbsolutePath)
                {
                    case "/echo":
                        using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                        {
                            text = string.Format("{0} X-Client={1} body={2}", request.HttpMethod, request.Headers["X-Client"], reader.ReadToEnd());
                        }
                        break;
                    case "/file":
                        text = "file contents";
                        break;
                    case "/page":
                        var identity = (HttpListenerBasicIdentity)context.User.Identity;
                        text = string.Format("<html>Welcome {0} – ¡Bienvenido!</html>", identity.Name);
                        break;
                    case "/slow":
                        // Requests are served one after another, so this delay also holds back
                        // every request queued behind it.
                        Thread.Sleep(2000);
                        text = "late";
                        break;
                    default:
                        context.Response.StatusCode = 404;
                        text = "not found";
                        break;
                }
                // The status stays at its default of 200 except on the 404 branch.
                var bytes = Encoding.UTF8.GetBytes(text);
                try
                {
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
                catch (HttpListenerException)
                {
                    // The client gave up waiting (the timeout case).
                }
            }
        }
    }
}
