namespace SourceCode.SharePoint15.WorkflowIntegration.Utilities
{
    /// <summary>Site addresses as the integration's general settings keep them: a root site URL and a site-relative URL.</summary>
    public static class SiteUrl
    {
        /// <summary>The address of the web: the root site URL followed by the site-relative URL ("/" or "" is the root web).</summary>
        public static string Combine(string rootSiteUrl, string siteRelativeUrl)
        {
            string relative = (siteRelativeUrl ?? "").Trim('/');
            return rootSiteUrl.TrimEnd('/') + (relative.Length == 0 ? "" : "/" + relative);
        }
    }
}
