/*
 * Drives the web licence client ZentaRel to its refusal codes. Each test points XDG_CONFIG_HOME at
 * a temp folder and may redirect Helper's static server URLs, and Dispose restores both. Because
 * these settings are process-wide, the class belongs to a collection that never runs beside other
 * tests. Licence files are written through WeblizenzFileHandler, and a refused activation is
 * served by an HttpListener on a free loopback port.
 */
using System.Net;
using System.Net.Sockets;
using Xunit;
using ZentaRel;

namespace AVA.Tests.Licence
{
    /// <summary>
    /// The web licence refuses: no server (E0), a licence file of another device (E2), an expired
    /// licence (E3), a server that says no. The licence files live in a folder of the test's own.
    /// </summary>
    [Collection(WebLicenceFiles.Name)]
    public class ZentaRelTests : IDisposable
    {
        private const int AvaModule = (int)global::ZentaRel.ZentaRel.SydanixProgTyp.SydanixAva;
        private const int Customer = 4711;
        private readonly string _appData = Path.Combine(Path.GetTempPath(), "zentarel-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The previous values are kept so that Dispose can put the process-wide settings back.
        /// </summary>
        private readonly string _oldConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        private readonly string _oldServer = Helper.ServerBaseUrl;

        public ZentaRelTests()
        {
            Directory.CreateDirectory(_appData);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _appData);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _oldConfigHome);
            Helper.ServerBaseUrl = _oldServer;
            Directory.Delete(_appData, true);
        }

        /// <summary>
        /// Binding to port 0 lets the OS pick a free port. After Stop nothing listens there, so a
        /// request to it is refused unless a server is started on that port.
        /// </summary>
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Writes a licence for the AVA module whose single entry expires together with the
        /// licence. Only the device id and the expiry date vary between tests.
        /// </summary>
        private static void WriteLicence(string deviceId, DateTime expiration) =>
            WeblizenzFileHandler.WriteLicenseFile(global::ZentaRel.ZentaRel.SydanixProgTyp.SydanixAva, new WebLizenz
            {
                LicenseId = 20001,
                KundenId = Customer,
                DeviceId = deviceId,
                LicenseType = 1,
                ExpirationDate = expiration,
                Entries = { new WebLizenz.LicenseEntry { ModulNr = AvaModule, LicenseCount = 1, ExpirationDate = expiration } }
            });

        [Fact]
        public void NoLicenceFileAndNoServerIsE0()
        {
            // No server listens on the fresh port, so the request fails and the client reports E0.
            // No licence file is written in that case.
            Helper.ServerBaseUrl = $"http://127.0.0.1:{FreePort()}/Weblizenz/api/license/";
            var zr = new global::ZentaRel.ZentaRel();
            zr.InitLicRequestExternal(Customer, 20001, "Testgerät", "device-1", "127.0.0.1");

            // GetLicense returns 1 for every refusal in these tests, and the reason is read from
            // GetCurrentMessage.
            Assert.Equal(1, zr.GetLicense(AvaModule, Customer, 20001));
            Assert.Equal("E0", zr.GetCurrentMessage());
            Assert.False(File.Exists(Path.Combine(_appData, "Sydanix-Software", "awl.lic")));
        }

        [Fact]
        public void LicenceFileOfAnotherDeviceIsE2()
        {
            // The file names a device id other than this one and is valid for five more days, so
            // only the device check can refuse it.
            WriteLicence("fremdes-geraet", DateTime.Now.AddDays(5));
            var zr = new global::ZentaRel.ZentaRel();

            Assert.Equal(1, zr.GetLicense(AvaModule, Customer, 0));
            Assert.Equal("E2", zr.GetCurrentMessage());
        }

        [Fact]
        public void LicenceFileOfAnotherCustomerDoesNotDecryptAndIsE2()
        {
            var error = "";
            // This device's own id is used, so the device matches. The only change is the customer
            // number passed to GetLicense, 4712 instead of the file's 4711, and the file is
            // refused with E2 as well.
            WriteLicence(Helper.GetDeviceUuid(ref error), DateTime.Now.AddDays(5));
            var zr = new global::ZentaRel.ZentaRel();

            Assert.Equal(1, zr.GetLicense(AvaModule, Customer + 1, 0));
            Assert.Equal("E2", zr.GetCurrentMessage());
        }

        [Fact]
        public void ExpiredOneTimeLicenceIsE3()
        {
            // This licence expired yesterday. GetLicense loads the file first; CheckLicense with
            // the file's own device id then refuses with E3, the expiry code, rather than E2.
            WriteLicence("fremdes-geraet", DateTime.Now.AddDays(-1));
            var zr = new global::ZentaRel.ZentaRel();
            zr.GetLicense(AvaModule, Customer, 0);

            Assert.Equal(1, zr.CheckLicense("fremdes-geraet"));
            Assert.Equal("E3", zr.GetCurrentMessage());
        }

        [Fact]
        public async Task ActivationRefusedByTheServerShowsItsAnswer()
        {
            var port = FreePort();
            using var server = new HttpListener();
            server.Prefixes.Add($"http://127.0.0.1:{port}/");
            server.Start();
            var requests = new List<string>();
            // Serves exactly two requests on a background task. The IP check path gets status 200
            // with an address, and any other path gets 403 with the body "abgelehnt".
            var serving = Task.Run(() =>
            {
                for (var i = 0; i < 2; i++)
                {
                    var context = server.GetContext();
                    requests.Add(context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath);
                    var ip = context.Request.Url.AbsolutePath == "/ip";
                    var body = System.Text.Encoding.UTF8.GetBytes(ip ? "127.0.0.1" : "abgelehnt");
                    context.Response.StatusCode = ip ? 200 : 403;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            });
            var oldIp = Helper.IpCheckUrls;
            Helper.IpCheckUrls = new[] { $"http://127.0.0.1:{port}/ip" };
            Helper.ServerBaseUrl = $"http://127.0.0.1:{port}/Weblizenz/api/license/";
            try
            {
                var zr = new global::ZentaRel.ZentaRel();
                Assert.Equal(1, zr.ActivateDevice(AvaModule, Customer, "0000000000000000"));
                // The body of the 403 answer is passed through as the current message.
                Assert.Equal("abgelehnt", zr.GetCurrentMessage());
                // WhenAny with a five-second delay keeps a stuck server from blocking the test.
                // The server task must win, which means both requests were served.
                Assert.Same(serving, await Task.WhenAny(serving, Task.Delay(5000)));
                // The client asks for its IP first and then posts to activateDevice under the base
                // URL.
                Assert.Equal(new[] { "GET /ip", "POST /Weblizenz/api/license/activateDevice" }, requests);
            }
            finally
            {
                // Dispose does not restore IpCheckUrls, so it is put back here.
                Helper.IpCheckUrls = oldIp;
            }
        }
    }

    /// <summary>These tests move the application data folder, so they run alone.</summary>
    [CollectionDefinition(Name, DisableParallelization = true)]
    public class WebLicenceFiles
    {
        /// <summary>
        /// Test classes join this collection through [Collection(Name)]. DisableParallelization
        /// keeps the collection from running beside any other.
        /// </summary>
        public const string Name = "WebLicenceFiles";
    }
}
