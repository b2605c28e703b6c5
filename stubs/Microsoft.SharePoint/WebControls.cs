// Stands in for SharePoint's page base classes and form controls (Microsoft.SharePoint.WebControls)
// and its URL helpers (Microsoft.SharePoint.Utilities), working on the current ASP.NET request.
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Microsoft.SharePoint.WebControls
{
    /// <summary>A _layouts page: its web and site are those the request addresses.</summary>
    public class UnsecuredLayoutsPageBase : Page
    {
        public SPWeb Web { get { return SPContext.Current.Web; } }
        public SPSite Site { get { return SPContext.Current.Site; } }
    }

    public class LayoutsPageBase : UnsecuredLayoutsPageBase
    {
    }

    public class InputFormTextBox : TextBox
    {
    }

    /// <summary>A people picker: the account names as text.</summary>
    public class PeopleEditor : TextBox
    {
    }
}

namespace Microsoft.SharePoint.Utilities
{
    [Flags]
    public enum SPRedirectFlags
    {
        Default = 0,
        CheckUrl = 1,
        Trusted = 2,
        RelativeToLayoutsPage = 4,
        UseSource = 8,
        Static = 16
    }

    public static class SPUtility
    {
        /// <summary>The server-relative path the browser asked for.</summary>
        public static string OriginalServerRelativeRequestUrl
        {
            get { return HttpContext.Current.Request.Url.AbsolutePath; }
        }

        /// <summary>Redirects to the URL, or with UseSource to the request's Source parameter when it is a relative URL.</summary>
        public static bool Redirect(string url, SPRedirectFlags flags, HttpContext context)
        {
            string source = (flags & SPRedirectFlags.UseSource) != 0 ? context.Request.QueryString["Source"] : null;
            if (!string.IsNullOrEmpty(source) && source.StartsWith("/")) url = source;
            if ((flags & SPRedirectFlags.RelativeToLayoutsPage) != 0) url = "/_layouts/" + url;
            context.Response.Redirect(url, true);
            return true;
        }
    }

    public static class SPHttpUtility
    {
        public static string UrlKeyValueEncode(string keyOrValueToEncode)
        {
            return keyOrValueToEncode == null ? null : Uri.EscapeDataString(keyOrValueToEncode);
        }

        public static string UrlPathEncode(string urlToEncode, bool allowHashParameter)
        {
            string encoded = Uri.EscapeUriString(urlToEncode);
            return allowHashParameter ? encoded : encoded.Replace("#", "%23");
        }

        public static string UrlPathDecode(string urlToDecode, bool allowHashParameter)
        {
            return Uri.UnescapeDataString(urlToDecode);
        }
    }
}

// Namespaces the callers import without using a type from them.
namespace Microsoft.SharePoint.Administration
{
    public enum SPObjectStatus { Online, Disabled }
}

namespace Microsoft.SharePoint.WebPartPages
{
    public class WebPartPage : Page { }
}

namespace Microsoft.SharePoint.Security
{
    public enum SharePointPermissionKind { ObjectModel, Impersonate, UnsafeSaveOnGet }
}
