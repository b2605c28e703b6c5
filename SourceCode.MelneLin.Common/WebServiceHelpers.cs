/*
 * Checks only that a non-empty string is a well-formed absolute URI after unescaping and
 * re-escaping it. No connection is attempted.
 */
using System;

namespace SourceCode.MelneLin.Common
{
    public static class WebServiceHelpers
    {
        public static bool CanConnectToWebSerive(string service)
        {
            if (string.IsNullOrEmpty(service))
            {
                return false;
            }

            string encodedUri = Uri.EscapeUriString(Uri.UnescapeDataString(service));
            if (!Uri.IsWellFormedUriString(encodedUri, UriKind.Absolute))
            {
                return false;
            }
            return true;
        }
    }
}
