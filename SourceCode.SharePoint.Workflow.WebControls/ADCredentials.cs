using System;
using System.Collections.Generic;
using System.Net;

namespace SourceCode.Workflow.Common.Authentication
{
    public class ADCredentials
    {
        public ADCredentials()
        {
        }
        ~ADCredentials()
        {
        }

        /// <summary>
        /// Adds default credentials to the provided Credentials Cache
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <returns></returns>
        public CredentialCache GetCredentials(string serverUrl)
        {
            return AddCredentials(null, null, serverUrl);
        }

        /// <summary>
        /// Adds default credentials to the provided Credentials Cache
        /// </summary>
        /// <param name="currentCredentials"></param>
        /// <param name="serverUrl"></param>
        /// <returns></returns>
        public CredentialCache GetCredentials(CredentialCache currentCredentials, string serverUrl)
        {
            return AddCredentials(currentCredentials, null, serverUrl);
        }

        /// <summary>
        /// Adds provided credentials to a new Credentials Cache
        /// </summary>
        /// <param name="serverUrl"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public CredentialCache GetCredentials(string serverUrl, string username, string password)
        {
            return GetCredentials(null, serverUrl, username, password);
        }

        public CredentialCache GetCredentials(CredentialCache currentCache, string serverUrl, string username, string password)
        {
            string _domain = string.Empty;

            if (username == string.Empty && password == string.Empty)
                return AddCredentials(null, null, serverUrl);

            if (username.IndexOf('\\') > -1)
            {
                string[] _userLogin = username.Split('\\');
                _domain = _userLogin.GetValue(0).ToString();
                username = _userLogin.GetValue(1).ToString();
            }

            NetworkCredential _credUser = null;
            if (_domain == string.Empty)
                _credUser = new NetworkCredential(username, password);
            else
                _credUser = new NetworkCredential(username, password, _domain);

            return AddCredentials(currentCache, _credUser, serverUrl);
        }

        /// <summary>
        /// Adds credentials to the provided Cache
        /// </summary>
        /// <param name="currentCache"></param>
        /// <param name="newCredentials"></param>
        /// <param name="serverUrl"></param>
        /// <returns></returns>
        private CredentialCache AddCredentials(CredentialCache currentCache, NetworkCredential newCredentials, string serverUrl)
        {
            if (currentCache == null)
                currentCache = new CredentialCache();
            if (newCredentials == null)
                newCredentials = CredentialCache.DefaultCredentials as NetworkCredential;


            Uri _HttpURI = new Uri(serverUrl);
            currentCache.Remove(_HttpURI, "Negotiate");
            currentCache.Remove(_HttpURI, "Kerberos");
            currentCache.Remove(_HttpURI, "NTLM");

            try
            {
                currentCache.Add(_HttpURI, "Negotiate", newCredentials.GetCredential(_HttpURI, "Negotiate"));
                currentCache.Add(_HttpURI, "Kerberos", newCredentials.GetCredential(_HttpURI, "Kerberos"));
                currentCache.Add(_HttpURI, "NTLM", newCredentials.GetCredential(_HttpURI, "NTLM"));
            }
            catch (ArgumentException) when (ReferenceEquals(newCredentials, CredentialCache.DefaultCredentials))
            {
                // Mono keeps no Windows sign-in of the process and refuses the default credentials
                // in a cache for every scheme: the cache stays without them and calls go anonymous.
            }

            return currentCache;
        }


    }
}
