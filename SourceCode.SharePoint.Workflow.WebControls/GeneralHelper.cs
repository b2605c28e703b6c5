/*
 * Static helpers for the workflow web controls, built around a small "Fields" XML format.
 * GetAssociationData writes Fields/Comments, Fields/DataFields and Fields/XmlFields from posted
 * form values, and GetComments and GetDataFieldsFromString read that same shape back, the latter
 * filling HTML table templates from resources. Two integration-item lookups run under elevated
 * SharePoint privileges and climb from a web to its parent webs until they find a match. Most
 * methods catch their own exceptions and return "", false or the input, so callers see failures
 * only as empty output.
 */
using System;
using System.Xml;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using System.Collections.Generic;
using SourceCode.SharePoint.Common;
using SourceCode.Workflow.RuntimeServices.Objects;
using SourceCode.SharePoint.Workflow.WebControls.Resources;
using SourceCode.Xml;

namespace SourceCode.SharePoint.Workflow.WebControls
{
    /// <summary>
    /// Helper methods
    /// </summary>
    public static class GeneralHelper
    {
        /// <summary>
        /// Matches on each field's display Title with a case-sensitive ordinal comparison, not on
        /// its internal name; any exception while reading the fields is logged as a warning and
        /// reported as false.
        /// </summary>
        private static bool FieldExists(SPListItem listItem, string fieldName)
        {
            try
            {
                for (int i = 0; i < listItem.Fields.Count; i++)
                {
                    if (listItem.Fields[i].Title.Equals(fieldName)) return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                EventLogAssist.WriteWarningToLog("[GeneralHelper:FieldExists], " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Gets the Server name from a url
        /// </summary>
        /// <param name="server"></param>
        /// <returns></returns>
        public static string ServerName(string server)
        {
            if (server.Contains(":"))
            {
                // Keeps the text before the first colon, so "srv01:8080" gives "srv01"; a string
                // without a colon comes back unchanged.
                server = server.Split(':')[0];
            }
            return server;
        }

        /// <summary>
        /// Gets a URL string and returns a fomatted html link for the url
        /// </summary>
        /// <param name="linkURL"></param>
        /// <returns></returns>
        public static string GenerateLinkURL(string linkURL)
        {
            // The same string fills both the href attribute and the link text, inserted as given.
            return "<a href=\"" + linkURL + "\">" + linkURL + "</a>";
        }

        /// <summary>
        /// Renders the Fields XML as one HTML table: each data field and XML field becomes a copy
        /// of the DataFieldTableRow2 template, and the joined rows replace $saferepeater$ in the
        /// DataFieldTable template. With UseTrueData the values come from the live K2Process
        /// instead of the Value stored in the XML.
        /// </summary>
        public static string GetDataFieldsFromString(string WI_ProcessFields, bool UseTrueData, K2Process K2Process)
        {
            try
            {
                string _safetext = "";
                string _safename = "";
                string _safevalue = "";
                string _safexpath = "";
                // Empty input returns "" at once, without the table shell.
                if (WI_ProcessFields == string.Empty) return "";
                XmlDocument xmlDoc = XmlExtensions.CreateXmlDocument(WI_ProcessFields, false);

                string table_row = Resource1.DataFieldTable;

                string datafieldrow = "";
                datafieldrow = Resource1.DataFieldTableRow2;

                string thisrow = "";
                string rows = "";
                table_row = table_row.Replace("$safeobjectname$", "K2 Datafields");

                //Fill base datafields
                try
                {
                    // Each section has its own empty catch: a missing DataFields node, a missing
                    // child element, or a null K2Process with UseTrueData ends only this loop,
                    // keeping the rows already added and dropping the failing one.
                    foreach (XmlNode xNode in xmlDoc.SelectSingleNode("Fields/DataFields").ChildNodes)
                    {
                        _safename = xNode.SelectSingleNode("Name").InnerXml;
                        if (UseTrueData == true)
                        {
                            _safevalue = K2Process.DataFields[_safename].Value.ToString();
                        }
                        else
                        {
                            _safevalue = xNode.SelectSingleNode("Value").InnerText;
                        }
                        thisrow = datafieldrow;
                        thisrow = thisrow.Replace("$safename$", _safename);
                        // Data fields use Name for both the label and the input name, the same
                        // Name + "_datafield" key that GetAssociationData reads back; only the
                        // value is HTML-encoded before it goes in.
                        thisrow = thisrow.Replace("$safeinput$", _safename);
                        thisrow = thisrow.Replace("$safevalue$", System.Web.HttpUtility.HtmlEncode(_safevalue));
                        rows += thisrow;
                    }

                }
                catch { }

                //Fill XML Nodes
                try
                {
                    foreach (XmlNode xNode in xmlDoc.SelectSingleNode("Fields/XmlFields").ChildNodes)
                    {
                        _safetext = xNode.SelectSingleNode("Text").InnerXml;
                        _safename = xNode.SelectSingleNode("Name").InnerXml;
                        _safexpath = xNode.SelectSingleNode("XPath").InnerXml;
                        if (UseTrueData == true)
                        {
                            // Name keys the process XML field and the stored XPath picks the node;
                            // with Clean false the node's inner XML comes back unconverted, or ""
                            // if the path matches nothing.
                            _safevalue = SourceCode.SharePoint.Workflow.WebControls.XmlHelper.GetXmlValue(K2Process.XmlFields[_safename].Value.ToString(), _safexpath, false);
                        }
                        else
                        {
                            _safevalue = xNode.SelectSingleNode("Value").InnerText;
                        }
                        thisrow = datafieldrow;
                        // XML fields use Text for label and input name, the key under which
                        // GetAssociationData reads their posted values.
                        thisrow = thisrow.Replace("$safename$", _safetext);
                        thisrow = thisrow.Replace("$safeinput$", _safetext);
                        thisrow = thisrow.Replace("$safevalue$", System.Web.HttpUtility.HtmlEncode(_safevalue));
                        rows += thisrow;

                    }

                }
                catch { }

                // Runs even if either loop stopped early, so a partial table is still returned;
                // only failures outside the loops give "".
                table_row = table_row.Replace("$saferepeater$", rows);

                return table_row;
            }
            catch
            {
                return "";
            }

        }

        public static string GetComments(string AssociationData)
        {
            try
            {
                XmlDocument xmlDoc = XmlExtensions.CreateXmlDocument(AssociationData, false);
                
                // Reads the Comments element that GetAssociationData writes; a missing node throws
                // on InnerText and gives "" through the catch.
                return xmlDoc.SelectSingleNode("Fields/Comments").InnerText.ToString();

            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Builds the Fields XML string saved as association data: the escaped comments, then one
        /// DataField or XmlField element per field in WI_ProcessFields, valued from the posted
        /// form. Guid, ValueType, Text and Scope are copied from the source node as inner XML, so
        /// their existing escaping is kept.
        /// </summary>
        public static string GetAssociationData(string WI_ProcessFields, string Comments, K2Process K2Process, System.Web.UI.Page Page)
        {
            try
            {

                string _safetext = "";
                string _safename = "";
                string _safevalue = "";
                string _safexpath = "";
                string _fields = "";
 
                _fields = _fields + "<Fields>";
                _fields = _fields + "<Comments>" + System.Security.SecurityElement.Escape(Comments) + "</Comments>";


                // With no field definitions the result holds only the comments, e.g.
                // "<Fields><Comments>ok</Comments></Fields>".
                if (WI_ProcessFields == string.Empty)
                {
                    _fields = _fields + "</Fields>";
                    return _fields;
                }

                XmlDocument xmlDoc = XmlExtensions.CreateXmlDocument(WI_ProcessFields, false);




                _fields = _fields + "<DataFields>";

                //Fill base datafields
                try
                {
                    foreach (XmlNode xNode in xmlDoc.SelectSingleNode("Fields/DataFields").ChildNodes)
                    {

                        _safename = xNode.SelectSingleNode("Name").InnerXml;
                        // The posted key is the field Name plus "_datafield"; a missing key gives
                        // null, which SecurityElement.Escape passes through and concatenation
                        // turns into an empty element. The value is written as both Value and
                        // DesignTimeValue.
                        _safevalue = System.Security.SecurityElement.Escape(Page.Request.Params[_safename + "_datafield"]);

                        _fields = _fields + "<DataField>";
                        _fields = _fields + "<Name>" + _safename + "</Name>";
                        _fields = _fields + "<Value>" + _safevalue + "</Value>";
                        _fields = _fields + "<DesignTimeValue>" + _safevalue + "</DesignTimeValue>";
                        _fields = _fields + "<Guid>" + xNode.SelectSingleNode("Guid").InnerXml + "</Guid>";
                        _fields = _fields + "<ValueType>" + xNode.SelectSingleNode("ValueType").InnerXml + "</ValueType>";
                        _fields = _fields + "<Text>" + xNode.SelectSingleNode("Text").InnerXml + "</Text>";
                        _fields = _fields + "<Scope>" + xNode.SelectSingleNode("Scope").InnerXml + "</Scope>";
                        // Plain data fields carry an empty XPath; only XML fields keep theirs.
                        _fields = _fields + "<XPath></XPath>";
                        _fields = _fields + "<Category>DataFieldPart</Category>";
                        _fields = _fields + "</DataField>";

                    }

                }
                catch (Exception) { }

                // Appended whether or not the loop above finished, as is each later closing tag.
                _fields = _fields + "</DataFields>";



                _fields = _fields + "<XmlFields>";

                //Fill XML Nodes
                try
                {
                    foreach (XmlNode xNode in xmlDoc.SelectSingleNode("Fields/XmlFields").ChildNodes)
                    {
                        _safetext = xNode.SelectSingleNode("Text").InnerXml;
                        _safename = xNode.SelectSingleNode("Name").InnerXml;
                        _safexpath = xNode.SelectSingleNode("XPath").InnerXml;

                        // XML fields are read from the form under their Text, not their Name, plus
                        // "_datafield".
                        _safevalue = System.Security.SecurityElement.Escape(Page.Request.Params[_safetext + "_datafield"]);

                        _fields = _fields + "<XmlField>";
                        _fields = _fields + "<Name>" + _safename + "</Name>";
                        _fields = _fields + "<Value>" + _safevalue + "</Value>";
                        _fields = _fields + "<DesignTimeValue>" + _safevalue + "</DesignTimeValue>";
                        _fields = _fields + "<Guid>" + xNode.SelectSingleNode("Guid").InnerXml + "</Guid>";
                        _fields = _fields + "<ValueType>" + xNode.SelectSingleNode("ValueType").InnerXml + "</ValueType>";
                        _fields = _fields + "<Text>" + xNode.SelectSingleNode("Text").InnerXml + "</Text>";
                        _fields = _fields + "<Scope>" + xNode.SelectSingleNode("Scope").InnerXml + "</Scope>";
                        _fields = _fields + "<XPath>" + _safexpath + "</XPath>";
                        _fields = _fields + "<Category>DataFieldPart</Category>";
                        _fields = _fields + "</XmlField>";


                    }
                }
                catch (Exception) { }

                _fields = _fields + "</XmlFields>";
                _fields = _fields + "</Fields>";

                return _fields;
            }
            catch
            {
                // Any failure outside the inner loops, such as building the source document,
                // returns "" instead of a partial string.
                return "";
            }
        }

        /// <summary>
        /// Remove spaces from a string
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public static string RemoveSpaces(string val)
        {
            try
            {
                // Removes only the ordinary space character; tabs and other whitespace stay.
                return val.Replace(" ", "");
            }
            catch
            {
                // A null input throws inside the try and is returned unchanged, i.e. null.
                return val;
            }
        }

        /// <summary>
        /// Looks the item up in the given web's integration list under elevated privileges, then
        /// repeats on each parent web while ProcFullName is still null. The result comes from the
        /// nearest web with a match; if none has one, the item from the top web is returned.
        /// </summary>
        internal static K2IntegrationItem GetIntegrationItemForK2Workflow(SPWeb web, string processName, string IntegrationTitle, Guid AssociationID)
        {
            K2IntegrationItem item = new K2IntegrationItem();
            Microsoft.SharePoint.SPSecurity.RunWithElevatedPrivileges(
                delegate()
                {
                    using (SourceCode.SharePoint.Common.SPObject spObject = new SourceCode.SharePoint.Common.SPObject())
                    {
                        spObject.SPSite = web.Site;
                        spObject.SPWeb = web;
                        using (K2IntegrationList list = new K2IntegrationList(spObject))
                        {
                            item = list.GetIntegrationItemForK2Workflow(processName, IntegrationTitle, AssociationID);
                        }
                    }
                    // The SPObject and list are disposed when the using blocks above end, before
                    // the recursive call opens its own for the parent web.
                    if (item.ProcFullName == null && web.ParentWeb != null)
                    {
                        item = GeneralHelper.GetIntegrationItemForK2Workflow(web.ParentWeb, processName, IntegrationTitle, AssociationID);                        
                    }
                }
            );
            return item; 
        }

        /// <summary>
        /// Same climb as the single-item lookup: returns the list from the nearest web, starting at
        /// this one, that has any items for formsTechnology. Lists of higher webs are not merged
        /// in, and an empty list comes back when no web has any.
        /// </summary>
        internal static List<K2IntegrationItem> GetIntegrationItemsForK2Workflows(SPWeb web, string formsTechnology)
        {
            List<K2IntegrationItem> list = new List<K2IntegrationItem>();
            Microsoft.SharePoint.SPSecurity.RunWithElevatedPrivileges(
                delegate()
                {
                    using (SourceCode.SharePoint.Common.SPObject spObject = new SourceCode.SharePoint.Common.SPObject())
                    {
                        spObject.SPSite = web.Site;
                        spObject.SPWeb = web;
                        using (K2IntegrationList integrationList = new K2IntegrationList(spObject))
                        {
                            list = integrationList.GetIntegrationItemsForK2Workflows(formsTechnology);
                        }
                    }
                    if (list.Count == 0 && web.ParentWeb != null)
                    {
                        list = GeneralHelper.GetIntegrationItemsForK2Workflows(web.ParentWeb, formsTechnology);
                    }
                }
            );
            return list;                                         
        }
    }
}
