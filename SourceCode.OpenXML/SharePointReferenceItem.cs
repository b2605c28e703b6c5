/*
 * Describes a SharePoint file by site, library, folder and filename plus its full location, and
 * builds lists of such references from three sources: rows returned by the query service, an XML
 * list of items and plain URLs. Only the site, library, folder and filename constructor derives
 * the location, through SharePointFileHelper.CreateUri; the other paths take the location as
 * given.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.XPath;
using System.IO;

namespace SourceCode.OpenXML
{
    public class SharePointReferenceItem : ReferenceItemBase
    {
        #region Properties

        public string SiteUrl { get; private set; }
        public string Library { get; private set; }
        public string Folder { get; private set; }
        
        #endregion

        #region Construtors
        public SharePointReferenceItem(string siteUrl, string library, string folder, string filename)
            :this(siteUrl, library,
                folder, filename,
                SharePointFileHelper.CreateUri(siteUrl, library, folder, filename))
        {
        }
       
        /// <summary>
        /// Only the filename, taken after the last "/", and the location are known; SiteUrl,
        /// Library and Folder stay null.
        /// </summary>
        public SharePointReferenceItem(string location)
            :this(null, null, null,
                SharePointFileHelper.GetFilename(location),
                location)
        {
        }
        
        private SharePointReferenceItem(string siteUrl, string library, string folder, string filename, string location)
            : base(filename, location)
        {
            this.SiteUrl = siteUrl;
            this.Library = library;
            this.Folder = folder;
        }
        #endregion

        #region Static constructors
        /// <summary>
        /// Each row must hold at least seven pairs in a fixed order: site at 0, library at 1,
        /// filename at 2 and folder at 6; other positions are ignored. A null array throws.
        /// </summary>
        public static List<IReferenceItem> Create(SourceCode.SharePoint.WebServices.KeyValueCollection[] results)
        {
            List<IReferenceItem> network = new List<IReferenceItem>();
            for(int i = 0; i  < results.Length; i ++)
            {
                SharePoint.WebServices.KeyValuePair[] keyValuePairs = results[i].KeyValuePairs;
                string siteUrl = keyValuePairs[0].Value;
                string library = keyValuePairs[1].Value;
                string folder = keyValuePairs[6].Value;
                string filename = keyValuePairs[2].Value;

                network.Add(new SharePointReferenceItem(siteUrl, library, folder, filename));
            }
            return network;
        }
        
        /// <summary>
        /// Expects an Items root whose Item children each hold SiteURL, ListURL, FolderURL, Item
        /// and URL elements; an Item missing any of them throws when its Value is read. DTD
        /// processing is prohibited and no resolver is set, so no external DTD or entity is loaded.
        /// </summary>
        public static List<IReferenceItem> Create (string itemReferenceXml)
        {
            List<IReferenceItem> items = new List<IReferenceItem>();
            using (StringReader sr = new StringReader (itemReferenceXml))
            using (XmlReader reader = XmlReader.Create (sr, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
            {
                XPathDocument document = new XPathDocument (reader);
                XPathNavigator navigator = document.CreateNavigator ();
                foreach (XPathNavigator itemNavigator in navigator.Select("Items/Item"))
                {
                    string siteUrl = itemNavigator.SelectSingleNode ("SiteURL").Value;
                    string library = itemNavigator.SelectSingleNode ("ListURL").Value;
                    string folder = itemNavigator.SelectSingleNode ("FolderURL").Value;
                    string filename = itemNavigator.SelectSingleNode ("Item").Value;
                    string location = itemNavigator.SelectSingleNode ("URL").Value;

                    items.Add (new SharePointReferenceItem (siteUrl, library, folder, filename, location));
                }
            }
            return items;
        }

        /// <summary>
        /// Gives one reference per URL, in order; an empty array gives an empty list.
        /// </summary>
        public static List<IReferenceItem> Create(string[] urlList)
        {
            List<IReferenceItem> network = new List<IReferenceItem>();
            foreach (string url in urlList)
            {
                network.Add(new SharePointReferenceItem(url));
            }
            return network;
        }
        
        #endregion
    }
}
