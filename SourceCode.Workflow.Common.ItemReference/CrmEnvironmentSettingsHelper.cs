/*
 * Reads a key=value setting from a semicolon-separated settings string and turns its URL entry, or
 * the whole string, into an absolute Uri.
 */
namespace SourceCode.Workflow.Common.ItemReference;

using System.Globalization;
using System.Text.RegularExpressions;

public static class CrmEnvironmentSettingsHelper {
    private const string _webServiceUrlPropertyName = "URL";

    public static string GetPropertyValue(string propertyName, string fieldValue) {
        // Matches case-insensitively and lazily up to the next ';' or the end, so "URL=a;Org=b"
        // yields "a"; with no match the group value is an empty string.
        var propertyPattern = string.Format(CultureInfo.InvariantCulture, "\\s*{0}\\s*=\\s*(?<{0}>.*?)(;|$)", propertyName);
        return Regex.Match(fieldValue, propertyPattern, RegexOptions.IgnoreCase).Groups[propertyName].Value;
    }

    public static Uri? GetWebServiceUrl(string fieldValue) {
        var url = GetPropertyValue(_webServiceUrlPropertyName, fieldValue);
        if (string.IsNullOrEmpty(url)) { url = fieldValue; }
        // A relative or malformed value gives null rather than an exception.
        if (Uri.IsWellFormedUriString(url, UriKind.Absolute)) { return new Uri(url); }
        return null;
    }
}
