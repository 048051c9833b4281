using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using Fabric.Internal.Editor.Net;
using Xunit;

public class FabricTests
{
    static readonly string[] Names = { "DigiCertHighAssuranceEVRootCA", "GeoTrustGlobalCA", "GlobalSignRootCAR2" };

    static void RemoveFromRoot(params X509Certificate2[] certificates)
    {
        using (var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser))
        {
            store.Open(OpenFlags.ReadWrite);
            foreach (var certificate in certificates)
            {
                store.Remove(certificate);
            }
        }
    }

    [Fact]
    public void InitializeInstallsThePackagedRootsOnlyWhereTheyAre()
    {
        string folder = Path.Combine(AppContext.BaseDirectory, "Fabric", "Managed", "Certificates");
        var roots = Names.Select(n => new X509Certificate2(Path.Combine(folder, n))).ToArray();
        try
        {
            Assert.True(Validator.Initialize(AppContext.BaseDirectory));
            using (var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser))
            {
                store.Open(OpenFlags.ReadOnly);
                Assert.All(roots, r => Assert.Contains(store.Certificates.Cast<X509Certificate2>(), c => c.Thumbprint == r.Thumbprint));
            }
            Assert.False(Validator.Initialize(Path.GetTempPath()));
        }
        finally
        {
            RemoveFromRoot(roots);
        }
    }

    [Fact]
    public void MakeRequestReturnsTheValueAndHandsOnFailures()
    {
        Assert.Equal(7, Validator.MakeRequest(() => 7));
        Assert.Null(ServicePointManager.ServerCertificateValidationCallback);

        Exception seen = null;
        Assert.Equal(0, Validator.MakeRequest<int>(() => throw new IOException("down"), e => seen = e));
        Assert.Equal("down", seen.Message);
        Assert.Throws<IOException>(() => Validator.MakeRequest<int>(() => throw new IOException("down")));
        Assert.Null(ServicePointManager.ServerCertificateValidationCallback);
    }

    // One loopback listener answers the CONNECT as a proxy, then serves TLS itself with the current leaf.
    static X509Certificate2 leaf;

    static async Task Serve(TcpListener listener)
    {
        while (true)
        {
            var client = await listener.AcceptTcpClientAsync();
            _ = Task.Run(async () =>
            {
                using (client)
                {
                    try
                    {
                        var stream = client.GetStream();
                        await ReadHeader(stream);
                        await stream.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection established\r\n\r\n"));
                        using (var tls = new SslStream(stream))
                        {
                            await tls.AuthenticateAsServerAsync(leaf);
                            await ReadHeader(tls);
                            await tls.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nok"));
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            });
        }
    }

    static async Task ReadHeader(Stream stream)
    {
        var seen = new StringBuilder();
        var one = new byte[1];
        while (!seen.ToString().EndsWith("\r\n\r\n") && await stream.ReadAsync(one) == 1)
        {
            seen.Append((char)one[0]);
        }
    }

    static X509Certificate2 Issue(X509Certificate2 root, string commonName)
    {
        var key = RSA.Create(2048);
        var request = new CertificateRequest("CN=" + commonName, key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        var serial = BitConverter.GetBytes(DateTime.UtcNow.Ticks);
        return request.Create(root, DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddDays(1), serial).CopyWithPrivateKey(key);
    }

    static string Get(string host, int port)
    {
        return Validator.MakeRequest(() =>
        {
            var request = (HttpWebRequest)WebRequest.Create("https://" + host + "/");
            request.Proxy = new WebProxy("http://127.0.0.1:" + port);
            request.KeepAlive = false;
            using (var response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                return reader.ReadToEnd();
            }
        }, e => { });
    }

    [Fact]
    public void RequestsPassOnlyForFabricNamesThatFitTheHost()
    {
        var rootRequest = new CertificateRequest("CN=Fabric Test Root", RSA.Create(2048), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        rootRequest.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, false, 0, true));
        var root = rootRequest.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddDays(2));
        string dataPath = Path.Combine(Path.GetTempPath(), "fabric-" + Guid.NewGuid());
        string folder = Path.Combine(dataPath, "Fabric", "Managed", "Certificates");
        Directory.CreateDirectory(folder);
        foreach (string name in Names)
        {
            File.WriteAllBytes(Path.Combine(folder, name), root.Export(X509ContentType.Cert));
        }

        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        _ = Serve(listener);
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        try
        {
            Assert.True(Validator.Initialize(dataPath));

            leaf = Issue(root, "*.fabric.io");
            Assert.Equal("ok", Get("api.fabric.io", port));
            Assert.Equal("ok", Get("fabric.io", port));
            Assert.Null(Get("a.b.fabric.io", port));

            leaf = Issue(root, "fabric.io");
            Assert.Null(Get("api.fabric.io", port));

            leaf = Issue(root, "example.test");
            Assert.Equal("ok", Get("example.test", port));
            Assert.Null(Get("other.test", port));
        }
        finally
        {
            listener.Stop();
            RemoveFromRoot(root);
            Directory.Delete(dataPath, true);
        }
    }
}
