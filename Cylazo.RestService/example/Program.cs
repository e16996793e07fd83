/*
 * Finds a free loopback port and starts the example server on it. It then calls RestService's GET,
 * POST, file download and Basic-authentication methods against that server and prints each result.
 * One service instance shares the base URL, the five-second timeout and the X-Client header across
 * all the calls.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace Cylazo.RestService.Example
{
    /// <summary>
    /// Calls each RestService method against a loopback listener and prints what came back.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // Port 0 lets the system pick an unused port; stopping the listener frees it just
            // before the server binds it.
            var port = new TcpListener(IPAddress.Loopback, 0);
            port.Start();
            var free = ((IPEndPoint)port.LocalEndpoint).Port;
            port.Stop();
            var server = new ExampleServer(free);

            var service = new RestService(server.BaseUrl) { Timeout = 5000 };
            // The echo endpoint writes this header back, which shows that custom headers reach the
            // server.
            service.CustomHeaders = new NameValueCollection { { "X-Client", "example" } };
            Console.WriteLine("GET:  " + service.CallRestService("echo", null, RestService.MethodType.GET));
            Console.WriteLine("POST: " + service.CallRestService("echo", "{\"verb\":\"parler\"}", RestService.MethodType.POST));

            // DownloadFile is given a full URL rather than a path relative to the base URL.
            var file = Path.Combine(Path.GetTempPath(), "restservice-example.txt");
            service.DownloadFile(server.BaseUrl + "file", file);
            Console.WriteLine("DownloadFile: " + File.ReadAllText(file));

            Console.WriteLine("Basic authentication: " + service.LoadHttpPageWithBasicAuthentication(server.BaseUrl + "page", "user", "secret"));
        }
    }
}
