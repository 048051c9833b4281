using System;
using System.IO;
using System.Net;
using Fabric.Internal.Editor.Net;

// Installs the packaged root certificates, then makes one GET under Fabric's TLS checks.
// Usage: FabricExample [dataPath] [url]; dataPath defaults to the folder that holds Fabric/Managed/Certificates.
string dataPath = args.Length > 0 ? args[0] : AppContext.BaseDirectory;
Console.WriteLine("Initialize: " + Validator.Initialize(dataPath));

if (args.Length > 1)
{
    string body = Validator.MakeRequest(() =>
    {
        using (var response = WebRequest.Create(args[1]).GetResponse())
        using (var reader = new StreamReader(response.GetResponseStream()))
        {
            return reader.ReadToEnd();
        }
    }, e => Console.WriteLine("Request failed: " + e.Message));
    if (body != null)
    {
        Console.WriteLine(body);
    }
}
