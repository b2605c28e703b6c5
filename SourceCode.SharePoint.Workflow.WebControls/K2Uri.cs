using System;

namespace SourceCode.Workflow.Common.Validation
{
    /// <summary>
    /// Simple helper for formatting URI's
    /// </summary>
    public class K2Uri : Uri
    {
        private string _uri = string.Empty;
        /// <summary>
        /// Returns a string value of the formatted URI
        /// </summary>
        public string FormattedUri
        {
            get { return _uri; }
        }


        #region "Constructor"
        /// <summary>
        /// Constructor, takes in the SharePoint site URI and formats it
        /// </summary>
        /// <param name="uriString"></param>
        public K2Uri(string uriString)
            : base(uriString)
        {
            _uri = uriString;
        }

        /// <summary>
        /// Destructor method
        /// </summary>
        ~K2Uri()
        {
        }
        #endregion

        /// <summary>
        /// Accepts only http and https addresses.
        /// </summary>
        public void ValidateScheme()
        {
            if (Scheme != UriSchemeHttp && Scheme != UriSchemeHttps)
                throw new UriFormatException("The URI provided is invalid. Please ensure the URI is in the correct format.");
        }

        #region "FormatURI(bool addTrailingSlash)"
        /// <summary>
        /// Formats a validated Uri into a standard format, used in SmartObject URI configuration within the SharePoint Connection Editor dialog
        /// </summary>
        /// <returns></returns>
        public string FormatURI(bool addTrailingSlash)
        {
            Uri _uri = new Uri(this._uri);
            string[] segments = _uri.Segments;

            string _sanitisedUrl = string.Empty;

            //Remove any forward slashes occurences between the leading and trailing slashes
            foreach (string str in segments)
            {
                if (str != "/")
                {
                    _sanitisedUrl = _sanitisedUrl + str;
                }
            }
            if (addTrailingSlash && _sanitisedUrl != string.Empty)
            {
                if (!_sanitisedUrl.EndsWith("/"))
                {
                    _sanitisedUrl = _sanitisedUrl + "/";
                }
            }


            return _uri.Scheme + "://" + _uri.Authority + "/" + _sanitisedUrl;
        }
        #endregion

        #region "FormatURI(bool addTrailingSlash, string URI)"
        /// <summary>
        /// Formats a validated Uri into a standard format, used in SmartObject URI configuration within the SharePoint Connection Editor dialog
        /// </summary>
        /// <returns></returns>
        public string FormatURI(string URI, bool addTrailingSlash)
        {
            Uri _uri = new Uri(URI);
            string[] segments = _uri.Segments;

            string _sanitisedUrl = string.Empty;
            
            //Remove any forward slashes occurences between the leading and trailing slashes
            foreach (string str in segments)
            {
                if (str != "/")
                {
                    _sanitisedUrl = _sanitisedUrl + str;
                }
            }
            if (addTrailingSlash && _sanitisedUrl != string.Empty)
            {
                if (!_sanitisedUrl.EndsWith("/"))
                {
                    _sanitisedUrl = _sanitisedUrl + "/";
                }
            }


            return _uri.Scheme + "://" + _uri.Authority + "/" + _sanitisedUrl;
        }
        #endregion
    }
}
