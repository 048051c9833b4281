/*
 * Tests Validator from Fabric's editor networking code against the current user's real root
 * certificate store and a local proxy. The first test installs the packaged roots found under the
 * test binaries, and the second generates its own root and writes it under the same file names in
 * a temporary data path. A background loopback listener then acts as both HTTP proxy and HTTPS
 * server and presents whichever leaf the static field holds, so each request checks one
 * certificate name against one host. Both tests remove the roots they add.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Fabric.Internal.Editor.Net;
using Xunit;

// Installing the packaged roots, and requests under Fabric's TLS checks.
public class FabricTests
{
    /// <summary>
    /// File names of the packaged roots under Fabric/Managed/Certificates; the second test writes
    /// its generated root under each of them.
    /// </summary>
    static readonly string[] Names = { "DigiCertHighAssuranceEVRootCA", "GeoTrustGlobalCA", "GlobalSignRootCAR2" };

    static X509Store Root()
    {
        var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
        store.Open(OpenFlags.ReadWrite);
        return store;
    }

    [Fact]
    public void InitializeInstallsThePackagedRootsOnlyWhereTheyAre()
    {
        string folder = Path.Combine(AppContext.BaseDirectory, "Fabric", "Managed", "Certificates");
        var roots = new X509Certificate2Collection(Names.Select(n => new X509Certificate2(Path.Combine(folder, n))).ToArray());
        try
        {
            Assert.True(Validator.Initialize(AppContext.BaseDirectory));
            Assert.All(roots, r => Assert.NotEmpty(Root().Certificates.Find(X509FindType.FindByThumbprint, r.Thumbprint, false)));
            // The temp folder has no Fabric/Managed/Certificates files, so Initialize is expected
            // to report false there.
            Assert.False(Validator.Initialize(Path.GetTempPath()));
        }
        finally
        {
            Root().RemoveRange(roots);
        }
    }

    /// <summary>
    /// Serve reads this on its background thread at each handshake, and the second test swaps it
    /// between requests; with KeepAlive off, each request presents the current leaf.
    /// </summary>
    static X509Certificate2 leaf;

    // One loopback listener answers the CONNECT as a proxy, then serves TLS itself with the current leaf.
    static void Serve(TcpListener listener)
    {
        while (true)
        {
            using (var client = listener.AcceptTcpClient())
            {
                try
                {
                    Stream stream = client.GetStream();
                    var reader = new StreamReader(stream);
                    // Skips the CONNECT request and its headers up to the blank line; a null at
                    // end of stream also stops the loop.
                    while (reader.ReadLine()?.Length > 0)
                    {
                    }
                    stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection established\r\n\r\n"));
                    var tls = new SslStream(stream);
                    tls.AuthenticateAsServer(leaf);
                    new StreamReader(tls).ReadLine();
                    tls.Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nok"));
                }
                catch (Exception)
                {
                }
            }
        }
    }

    // A root when there is no issuer, else a leaf that the issuer signs.
    static X509Certificate2 Certificate(string commonName, X509Certificate2 issuer = null)
    {
        var key = RSA.Create(2048);
        var request = new CertificateRequest("CN=" + commonName, key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        request.CertificateExtensions.Add(new X509BasicConstraintsExtension(issuer == null, false, 0, true));
        DateTimeOffset from = DateTimeOffset.UtcNow.AddDays(-1), to = from.AddDays(issuer == null ? 3 : 2);
        // Create returns the leaf without its private key, and AuthenticateAsServer needs that
        // key, so it is copied in; the leaf's validity ends inside the root's, and the GUID gives
        // a 16-byte serial.
        return issuer == null ? request.CreateSelfSigned(from, to) : request.Create(issuer, from, to, Guid.NewGuid().ToByteArray()).CopyWithPrivateKey(key);
    }

    static string Get(string host, int port)
    {
        // Every request goes through the loopback proxy, so only the certificate check tells hosts
        // apart; the empty handler lets the tests expect null when a request fails.
        return Validator.MakeRequest(() =>
        {
            var request = (HttpWebRequest)WebRequest.Create("https://" + host + "/");
            (request.Proxy, request.KeepAlive) = (new WebProxy("http://127.0.0.1:" + port), false);
            using (var response = request.GetResponse())
            {
                return new StreamReader(response.GetResponseStream()).ReadToEnd();
            }
        }, e => { });
    }

    [Fact]
    public void RequestsPassOnlyForFabricNamesThatFitTheHost()
    {
        var root = Certificate("Fabric Test Root");
        string dataPath = Directory.CreateTempSubdirectory().FullName, folder = Path.Combine(dataPath, "Fabric", "Managed", "Certificates");
        Directory.CreateDirectory(folder);
        Array.ForEach(Names, n => File.WriteAllBytes(Path.Combine(folder, n), root.Export(X509ContentType.Cert)));
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        System.Threading.Tasks.Task.Run(() => Serve(listener));
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        try
        {
            Assert.True(Validator.Initialize(dataPath));
            leaf = Certificate("*.fabric.io", root);
            // A wildcard leaf is expected to pass for one extra label and for the bare name, and
            // to fail for two labels.
            Assert.Equal(("ok", "ok", null), (Get("api.fabric.io", port), Get("fabric.io", port), Get("a.b.fabric.io", port)));
            leaf = Certificate("fabric.io", root);
            Assert.Null(Get("api.fabric.io", port));
            leaf = Certificate("example.test", root);
            Assert.Equal(("ok", null), (Get("example.test", port), Get("other.test", port)));
            // With no issuer this leaf is self-signed and its root was never installed, so the
            // request must fail.
            leaf = Certificate("*.google-analytics.com");
            Assert.Null(Get("ssl.google-analytics.com", port));
            // Without an error handler the exception is expected to reach the caller.
            Assert.Throws<IOException>(() => Validator.MakeRequest<int>(() => throw new IOException()));
            Assert.Null(ServicePointManager.ServerCertificateValidationCallback);
        }
        finally
        {
            listener.Stop();
            Root().Remove(root);
            Directory.Delete(dataPath, true);
        }
    }
}
