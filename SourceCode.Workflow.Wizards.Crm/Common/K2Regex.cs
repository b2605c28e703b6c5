using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;

namespace SourceCode.Workflow.Wizards.Crm.Common
{
    /// <summary>The checks the SharePoint field evaluations run on a typed value.</summary>
    public static class K2Regex
    {
        /// <summary>The content types a page value is checked against, by its file extension.</summary>
        public enum MimeType
        {
            ApplicationVndMsSharepointPage
        }

        private static readonly Regex _invalidName = new Regex("[~\"#%&*:<>?\\\\{|}]|\\.\\.|^\\.|\\.$");

        /// <summary>Whether the value is an absolute http(s) URL; with ping, also whether the site answers with the credentials.</summary>
        public static bool CheckForUrl(string url, bool ping, CredentialCache credentialCache)
        {
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
                return false;
            if (!ping)
                return true;
            try
            {
                WebRequest request = WebRequest.Create(uri);
                request.Credentials = credentialCache != null ? (ICredentials)credentialCache : CredentialCache.DefaultCredentials;
                using (request.GetResponse())
                    return true;
            }
            catch (WebException)
            {
                return false;
            }
        }

        /// <summary>Whether the name holds characters (or dots) a SharePoint folder, list or page name may not hold.</summary>
        public static bool CheckForExpression(string value)
        {
            return _invalidName.IsMatch(value);
        }

        /// <summary>Whether the name's extension is that of the content type.</summary>
        public static bool CheckForMimeType(string value, MimeType mimeType)
        {
            string extension = Path.GetExtension(value ?? string.Empty);
            switch (mimeType)
            {
                case MimeType.ApplicationVndMsSharepointPage:
                    return string.Equals(extension, ".aspx", StringComparison.OrdinalIgnoreCase);
                default:
                    return false;
            }
        }
    }
}
