using System;
using System.IO;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Net;
using System.Net.Security;

namespace Fabric.Internal.Editor.Net
{
    public class Validator
    {
        /// <summary>
        /// Relative to dataPath, e.g. dataPath/Fabric/Managed/Certificates.
        /// </summary>
        private static readonly string CertificatePath = Path.Combine(Path.Combine("Fabric", "Managed"), "Certificates");
        private static readonly string[] Certificates = new[]
        {
            "DigiCertHighAssuranceEVRootCA",
            "GeoTrustGlobalCA",
            "GlobalSignRootCAR2"
        };

        private static readonly HashSet<string> ValidCommonNames = new HashSet<string>
        {
            "fabric.io",
            "*.fabric.io",
            "*.crashlytics.com",
            "*.google-analytics.com"
        };

        // Ideally, we should be checking the chain for all valid Common Names, instead of only checking for
        // ssl.google-analytics.com. However, there seems to be a problem checking the ssl.google-analytics chain
        // on Windows and Linux. I've tested this both from Unity and outside of Unity, and the chain is invalid in
        // both cases. For some reason the chain seems to be valid on OSX though.
        private static readonly HashSet<string> SkipChainValidationCommonNames = new HashSet<string>
        {
            "ssl.google-analytics.com"
        };

        public Validator()
        {
        }

        public static bool Initialize(string dataPath)
        {
            string certificateFullPath = Path.Combine(dataPath, Validator.CertificatePath);

            var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
            try
            {
                store.Open(OpenFlags.ReadWrite);
                foreach (string certificate in Validator.Certificates)
                {
                    string certificatePath = Path.Combine(certificateFullPath, certificate);
                    var certificateObject = new X509Certificate2(certificatePath);
                    // Removing first means repeated runs replace any copy already in the store.
                    store.Remove(certificateObject);
                    store.Add(certificateObject);
                }
            }
            catch (Exception)
            {
                // Any failure, such as a missing file or a denied store, reports false.
                // Certificates added before the failure stay in the store.
                return false;
            }
            finally
            {
                store.Close();
            }

            return true;
        }

        // This function validates the SSL handshake against the list of certificates packaged up above.
        // We do not customize any of the trust validation steps, just the identity validation. This
        // means that we're adding an additional check based on project certificate.
        private static bool ValidationCallback(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors errors)
        {
            // The callback is registered process-wide, so connections not made through WebRequest
            // keep the platform's own verdict unchanged.
            if (!(sender is WebRequest))
            {
                return errors == SslPolicyErrors.None;
            }

            // Rebuild a certificate here in the event that the cert passed in is a
            // X509Certificate instead of X509Certificate2.
            var certificate = new X509Certificate2(cert);

            // Disallow revocation checking since we don't get the same list of intermediates as 
            // a browser does. In network stacks that support the status_request TLS extension,
            // this will disable OCSP.
            chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;

            String requestHost = (sender as WebRequest).RequestUri.DnsSafeHost;
            String commonName = certificate.GetNameInfo(X509NameType.DnsName, false);

            // The set uses the default case-sensitive comparer, so a name differing only in case
            // is left to the platform's verdict.
            if (!ValidCommonNames.Contains(commonName))
            {
                return errors == SslPolicyErrors.None;
            }

            if (!ValidateHost(requestHost, commonName))
            {
                return false;
            }

            // Do not build the chain against the packaged roots for certain hosts due to known issues on
            // other platforms. We still need the request host to match the commonName above, and the
            // platform's own checks to pass.
            try
            {
                // This matches the request host, not the certificate name, so a host like
                // ssl.google-analytics.com under "*.google-analytics.com" still has to pass
                // ValidateHost first.
                if (SkipChainValidationCommonNames.Contains(requestHost))
                {
                    return errors == SslPolicyErrors.None;
                }

                // For listed names, the result of this chain build replaces the platform's policy
                // errors, so those errors are not consulted on this path.
                return chain.Build(certificate);
            }
            catch (Exception)
            {
            }
            // An exception from building the chain rejects the connection.
            return false;
        }

        /// <summary>
        /// This function checks to see if the request host matches this common name, which may
        /// be a wildcard.
        /// </summary>
        private static bool ValidateHost(string requestHost, string commonName)
        {
            if (commonName.StartsWith("*."))
            {
                // Strips the "*." prefix, e.g. "*.fabric.io" becomes "fabric.io".
                return ValidateHostWildcard(requestHost, commonName.Substring(2));
            }

            // Else, this is a single domain, and we just compare them against what we sent
            return requestHost.Equals(commonName, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// This function assumes the wildcard will be provided in the format "*.host.com".
        /// It will not validate objects that are deeper into
        /// the chain such as "a.b.host.com" if the wildcard is *.host.com".
        /// </summary>
        private static bool ValidateHostWildcard(string requestHost, string commonName)
        {
            if (string.IsNullOrEmpty(requestHost) || string.IsNullOrEmpty(commonName))
                return false;

            // Fast compare for equivalent stuff. Handle the case where they really aren't the same
            return requestHost.Equals(commonName, StringComparison.OrdinalIgnoreCase) ||
                ValidateHostWildcard(requestHost.Split('.'), commonName.Split('.'));
        }


        /// <summary>
        /// Validate the string parts of the requestHost against what we're expecting. This function allows
        /// for *one* sub-domain. That ensures that: *.host.com will match:
        ///     sub.host.com        allows for single subdomain
        /// but not match: 
        ///     a.b.host.com        more than one subdomain
        /// and is inclusive of the more specific version
        ///     1.host.com
        /// </summary>
        private static bool ValidateHostWildcard(string[] requestHostParts, string[] commonNameParts)
        {

            // There are more domain parts we can see than the valid host, which
            if (requestHostParts.Length > commonNameParts.Length + 1)
            {
                // E.g. "a.b.fabric.io" has 4 parts against 2 + 1 allowed.
                return false;
            }
            // Or there are less domain parts then the cert valid common name
            if (requestHostParts.Length < commonNameParts.Length)
            {
                return false;
            }

            // Compares from the right, e.g. "api.fabric.io" against ["fabric", "io"] matches "io",
            // then "fabric", and the single leading label is left unchecked.
            return CompareArrays(requestHostParts, requestHostParts.Length, commonNameParts, commonNameParts.Length);
        }

        /// <summary>
        /// The length checks done by the caller keep the unchecked leftover to at most one label of
        /// a.
        /// </summary>
        private static bool CompareArrays(string[] a, int aLength, string[] b, int bLength)
        {
            // End of our depth match
            if (aLength == 0 || bLength == 0)
                return true;

            // Check next step depth match
            if (a[aLength - 1].Equals(b[bLength - 1], StringComparison.OrdinalIgnoreCase))
                return CompareArrays(a, aLength - 1, b, bLength - 1);

            return false;
        }

        private static void InstallValidationCallback()
        {
            ServicePointManager.ServerCertificateValidationCallback += ValidationCallback;
        }

        private static void UninstallValidationCallback()
        {
            ServicePointManager.ServerCertificateValidationCallback -= ValidationCallback;
        }

        public static T MakeRequest<T>(Func<T> request)
        {
            // The default handler rethrows, so failures reach the caller after the callback has
            // been removed.
            return MakeRequest(request, e => { throw e; });
        }

        public static T MakeRequest<T>(Func<T> request, Action<Exception> onFailure)
        {
            try
            {
                // Adding the callback inside the try means finally always removes it, even when
                // the request or onFailure throws.
                InstallValidationCallback();
                return request();
            }
            catch (Exception e)
            {
                onFailure(e);
                // Reached only when onFailure returns instead of throwing.
                return default(T);
            }
            finally
            {
                UninstallValidationCallback();
            }
        }
    }
}
