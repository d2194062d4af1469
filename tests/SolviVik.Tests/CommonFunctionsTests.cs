/*
 * Exercises CommonFunctions against a real local HTTP server and against the device folder. The
 * API test picks a free port, runs an HttpListener on it, and answers two CallWebAPI requests by
 * hand: first a normal JSON exchange, then an error status. The file test checks where a path
 * written with a leading folder ends up.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Android.Content;
using Android.Host;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WMMobileAndriodGUI;
using Xunit;

namespace SolviVik.Tests
{
    public class CommonFunctionsTests : OnDevice
    {
        public class Request
        {
            public string Name { get; set; }
        }

        public class Response
        {
            public string Greeting { get; set; }
        }

        [Fact]
        public async Task CallWebAPIPostsJsonAndDeserializesTheAnswer()
        {
            // Port 0 lets the system pick a free port; the probe is stopped at once so the
            // HttpListener can bind that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string apiURL = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/api";
            probe.Stop();
            using HttpListener server = new HttpListener();
            server.Prefixes.Add(apiURL + "/");
            server.Start();
            CommonFunctions functions = new CommonFunctions(new Context());

            // The call is started but not awaited, because it completes only after the server
            // below has answered; awaiting it first would block the test.
            Task<Response> call = functions.CallWebAPI<Response, Request>(new Request { Name = "Vik" }, "Greet", "Member", apiURL);
            HttpListenerContext exchange = await server.GetContextAsync();
            string body = new StreamReader(exchange.Request.InputStream).ReadToEnd();
            Assert.Equal("POST", exchange.Request.HttpMethod);
            // The path is apiURL followed by the third argument and then the second, so "Member"
            // comes before "Greet".
            Assert.Equal("/api/Member/Greet", exchange.Request.Url.AbsolutePath);
            Assert.Equal("application/json", exchange.Request.ContentType);
            // The reply echoes the Name from the posted JSON, which shows that Request was
            // serialized and the reply deserialized into Response.
            byte[] answer = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new { Greeting = "Hello " + JObject.Parse(body)["Name"] }));
            exchange.Response.OutputStream.Write(answer);
            exchange.Response.Close();
            Assert.Equal("Hello Vik", (await call).Greeting);

            call = functions.CallWebAPI<Response, Request>(new Request(), "Greet", "Member", apiURL);
            exchange = await server.GetContextAsync();
            // On a 500 status, CallWebAPI is expected to return null instead of throwing.
            exchange.Response.StatusCode = 500;
            exchange.Response.Close();
            Assert.Null(await call);
        }

        [Fact]
        public void ConvertToFileSavesIntoTheAppFolder()
        {
            // The leading "/ScannedDocs" turns into an "app_ScannedDocs" folder under
            // Device.Folder.
            new CommonFunctions(new Context()).ConvertToFile(new byte[] { 1, 2, 3 }, "/ScannedDocs/challan.pdf");

            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(Device.Folder, "app_ScannedDocs", "challan.pdf")));
        }
    }
}
