// Stands in for a SharePoint server: starts the in-memory site with its _vti_bin SOAP services.
using System;
using System.IO;
using System.Xml.Serialization;
using SourceCode.SharePoint.WebServices;

namespace SharePointSite
{
    internal static class Program
    {
        // SharePointSite.exe [siteUrl] [site.xml]: siteUrl defaults to http://127.0.0.1:8080/; site.xml
        // is an XML-serialized K2SPSite whose RootWeb (webs, lists, folders, fields, groups) the site
        // starts with.
        private static int Main(string[] args)
        {
            string url = args.Length > 0 ? args[0] : "http://127.0.0.1:8080/";
            using (SharePointSite site = new SharePointSite(url))
            {
                if (args.Length > 1)
                {
                    using (Stream stream = File.OpenRead(args[1]))
                    {
                        K2SPSite loaded = (K2SPSite)new XmlSerializer(typeof(K2SPSite)).Deserialize(stream);
                        site.Load(loaded.RootWeb);
                    }
                }
                site.Start();
                Console.WriteLine("SharePoint site stand-in listening on " + site.Url + " (Enter stops it)");
                Console.ReadLine();
            }
            return 0;
        }
    }
}
