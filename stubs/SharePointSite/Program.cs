// Stands in for a SharePoint server: starts the in-memory site with its _vti_bin SOAP services.
using System;
using System.Threading;

namespace SharePointSite
{
    internal static class Program
    {
        // SharePointSite.exe [siteUrl] [site.xml]: siteUrl defaults to http://127.0.0.1:8080/; site.xml
        // is an XML-serialized K2SPSite whose RootWeb (webs, lists, folders, fields, groups) the site
        // starts with, and beside it the K2Process elements of the processes it runs (see site.xml).
        private static int Main(string[] args)
        {
            string url = args.Length > 0 ? args[0] : "http://127.0.0.1:8080/";
            using (SharePointSite site = new SharePointSite(url))
            {
                if (args.Length > 1)
                    site.Load(args[1]);
                site.Start();
                Console.WriteLine("SharePoint site stand-in listening on " + site.Url + " until stopped");
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
