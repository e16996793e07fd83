/*
 * Tests the RestService client against an ExampleServer on a free loopback port, created once for
 * the class and shared by its tests. The echo answers used in the asserts report the method, the
 * X-Client header and the body the server received.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using Cylazo.RestService.Example;
using Xunit;
using static Cylazo.Tests.TestEnvironment;
using Service = Cylazo.RestService.RestService;

namespace Cylazo.Tests
{
    public class RestServiceTests
    {
        private static readonly ExampleServer Server = new ExampleServer(FreePort());

        [Fact]
        public void ExamplePrintsWhatEachCallReturned()
        {
            // Program.Main prints to the console, so output is captured here, and the old writer
            // is restored in finally even when Main throws.
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                Program.Main();
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.Equal(new[]
            {
                "GET:  GET X-Client=example body=",
                "POST: POST X-Client=example body={\"verb\":\"parler\"}",
                "DownloadFile: file contents",
                "Basic authentication: <html>Welcome user – ¡Bienvenido!</html>"
            }, output.ToString().Trim().Split(new[] { Environment.NewLine }, StringSplitOptions.None));
        }

        [Fact]
        public void PostSendsBodyAndContentTypeGetSendsNone()
        {
            var service = new Service(Server.BaseUrl) { CustomHeaders = new NameValueCollection { { "X-Client", "test" } } };
            // A POST sends its body, even an empty one; a GET sends none whatever it is given; a
            // null body throws ArgumentNullException.
            Assert.Equal("POST X-Client=test body=çà", service.CallRestService("echo", "çà", Service.MethodType.POST, "text/plain; charset=utf-8"));
            Assert.Equal("POST X-Client=test body=", service.CallRestService("echo", "", Service.MethodType.POST));
            Assert.Equal("GET X-Client=test body=", service.CallRestService("echo", "ignored", Service.MethodType.GET));
            Assert.Throws<ArgumentNullException>(() => service.CallRestService("echo", null, Service.MethodType.POST));
        }

        [Fact]
        public void ErrorStatusAndTimeoutReachTheCaller()
        {
            var service = new Service(Server.BaseUrl);
            // Error statuses and timeouts reach the caller as WebException, with the response kept
            // for a 404.
            var missing = Assert.Throws<WebException>(() => service.CallRestService("missing", null, Service.MethodType.GET));
            Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)missing.Response).StatusCode);
            service.Timeout = 300;
            var late = Assert.Throws<WebException>(() => service.CallRestService("slow", null, Service.MethodType.GET));
            Assert.Equal(WebExceptionStatus.Timeout, late.Status);

            // A failed download creates no file at the target path.
            var file = Path.Combine(Root, "missing.txt");
            Assert.Throws<WebException>(() => service.DownloadFile(Server.BaseUrl + "missing", file));
            Assert.False(File.Exists(file));
        }
    }
}
