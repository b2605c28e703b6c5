using System;
using System.Data.Common;
using System.Security.Cryptography.X509Certificates;
using System.Web.Services.Protocols;

namespace SourceCode.Workflow.Common.Authentication
{
    /// <summary>
    /// Attaches the SSL client certificate of the host named in a host server connection string
    /// to a web service proxy that calls an https address.
    /// </summary>
    public class ProxyCertification : IDisposable
    {
        private readonly string _host;
        private X509Store _store;

        public ProxyCertification(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString ?? string.Empty;
            object host;
            _host = builder.TryGetValue("Host", out host) ? Convert.ToString(host) : string.Empty;
        }

        /// <summary>
        /// For an https proxy URL, adds the certificates of the current user's personal store issued
        /// to the host of the connection string; plain http proxies are left as they are.
        /// </summary>
        public void GetCertificateForSsl(HttpWebClientProtocol proxy)
        {
            if (string.IsNullOrEmpty(proxy.Url) || !proxy.Url.StartsWith(Uri.UriSchemeHttps + "://", StringComparison.OrdinalIgnoreCase) || _host.Length == 0)
                return;
            if (_store == null)
            {
                _store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
                _store.Open(OpenFlags.ReadOnly);
            }
            proxy.ClientCertificates.AddRange(_store.Certificates.Find(X509FindType.FindBySubjectName, _host, true));
        }

        public void Dispose()
        {
            if (_store != null)
                _store.Close();
            _store = null;
        }
    }
}
