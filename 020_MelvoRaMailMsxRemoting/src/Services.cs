using System.Collections.Generic;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace MelvoRa.Mail.Msx.Remoting
{
    /// <summary>
    /// This class used to provide stuff needed by the proxies.
    /// </summary>
    public static class Services
    {
        /// <summary>
        /// Initialize TLS.
        /// </summary>
        public static void InitTLS(bool deactivateTls12 = false)
        {
            // The callback is process-wide; it accepts a certificate only when there are no policy
            // errors at all.
            ServicePointManager.ServerCertificateValidationCallback = ValidateCertificate;
            // The validation callback is installed even when TLS 1.2 is not enforced.
            if (deactivateTls12)
                return;
            // Replaces the process-wide protocol list with TLS 1.2 only, which affects all later
            // connections in the process.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
        }

        /// <summary>
        /// Convert a list of string to a string.
        /// </summary>
        public static string ListToString(List<string> lst)
        {
            // An empty list gives an empty string, and null items become empty entries.
            return string.Join(";", lst);
        }
        private static bool ValidateCertificate(object sender, X509Certificate certificate, X509Chain chain,
            SslPolicyErrors error) => error == SslPolicyErrors.None;
    }
}
