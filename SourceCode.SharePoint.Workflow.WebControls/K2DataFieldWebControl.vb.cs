/*
 * Works out whether the control sits on an association, instantiation or task page by the page's
 * type name, then gathers SharePoint context such as the web, list, workflow and template. It
 * looks up the K2 server name and service URL in the root web's list named "_" plus that web's ID,
 * and stores the process data XML returned by the K2 runtime service functions in _k2ProcessData.
 * GetDataField, GetXmlField, GetAllFields and GetProcessDataFields all parse that stored string,
 * so they give useful results only after OnLoad has run. TypePage records the page kind for
 * subclasses, and most failures are logged or swallowed and turned into empty strings or null.
 */
using System;
using System.Collections;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Microsoft.SharePoint;
using System.Xml;
using System.IO;
using Microsoft.SharePoint.Workflow;
using Microsoft.SharePoint.WebControls;
using SourceCode.Workflow.RuntimeServices.Functions;

namespace SourceCode.SharePoint.Workflow.WebControls
{

    public class K2DataFieldWebControl : WebControl
    {

        #region "  Class variables "

        protected SPList List;
        protected SPListItem m_task;
        protected SPWorkflow workflow;
        /// <summary>
        /// Holds the task item's Title once OnLoadTask has run.
        /// </summary>
        protected string m_taskData;
        protected string m_taskName;
        protected SPWorkflowAssociation assocTemplate;
        protected string _taskstatus;
        protected Hashtable _taskhashtable;

        /// <summary>
        /// Current user name on task pages, or the item's OriginatorFQN extended property when the
        /// current user can't be read.
        /// </summary>
        protected string _UserLogName = "";
        protected string _ActivityName = "";
        protected string _SerialNr = "";
        private string _typePage = "";


        /// <summary>
        /// Filled only through the ref parameters of GetK2ServerName, and stays empty when no list
        /// entry matches or the lookup fails.
        /// </summary>
        private string _k2RuntimeServiceUrl = "";
        private string _k2ServerName = "";
        private string _k2ManagementServerName = "";
        private string _k2WorkflowName = "";
        /// <summary>
        /// Raw process XML from the runtime service, with Process/DataFields and Process/XmlFields
        /// children, parsed again on every field lookup.
        /// </summary>
        private string _k2ProcessData = "";
        private string _eventname = "";

        protected System.Collections.ArrayList datafields1 = null;
        protected System.Collections.ArrayList datafields2 = null;
        protected SPWeb _web;

        /// <summary>
        /// Set by getinstworkflowname on instantiation pages; AssInst reads its Name with a
        /// null-conditional because the lookup can fail.
        /// </summary>
        protected SPWorkflowAssociation m_assocTemplate;

        private string _associationdata;
        private string __AssociationName;
        private string _Aname;
        private SPWorkflowTemplate m_baseTemplate;
        #endregion



        #region "  Control Events  "

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
        }

        #endregion

        /// <summary>
        /// OnLoadTask replaces this with a new empty table on every task-page load.
        /// </summary>
        public Hashtable TaskHashTable
        {
            get
            {
                return _taskhashtable;
            }
            set
            {
                _taskhashtable = value;
            }
        }
        /// <summary>
        /// Appended to "WI_ProcessFieldsTask_" by GetProcessDataFields to pick the field list for a
        /// task event.
        /// </summary>
        public string EventName
        {
            get
            {
                return _eventname;
            }
            set
            {
                _eventname = value;
            }
        }

        /// <summary>
        /// "a", "i" or "t" once OnLoad has run; empty before that.
        /// </summary>
        public string TypePage
        {
            get
            {
                return _typePage;
            }
            set
            {
                _typePage = value;
            }
        }
        public string TaskStatus
        {
            get
            {
                return _taskstatus;
            }
            set
            {
                _taskstatus = value;
            }
        }


        /// <summary>
        /// Task-page load. It resolves the list from the "List" query value and the item from the
        /// "ID" parameter, then opens the workflow instance named in the item. After that it
        /// fetches the server name and finally the task's process data, keyed by the SerialNr
        /// extended property. It is the only load path that calls base.OnLoad.
        /// </summary>
        protected void OnLoadTask(EventArgs a)
        {
            //calls the baseclass control events
            base.OnLoad(a);

            //Create our collection 
            datafields1 = new System.Collections.ArrayList();

            //Get Access to our current web
            string listId1 = Page.Request.QueryString["List"];
            _web = ((K2TaskWebPage)Page).Web;
            // List is only resolved when the query string carries a list id; GetItemById below
            // relies on it being set.
            if (listId1 != null)
            {
                List = ((K2TaskWebPage)Page).Web.Lists[new Guid(listId1)];
            }

            //Create our ListItem object
            m_task = List.GetItemById(Convert.ToInt32(Page.Request.Params["ID"]));

            //Create the collection for our WorkFlow tasks
            TaskHashTable = new Hashtable();

            //Ensure we get the correct task
            try
            {
                // The item's WorkflowInstanceID column must hold a GUID string; a failure to parse
                // it or open the instance becomes the SPException below.
                Guid instId = new Guid((string)m_task["WorkflowInstanceID"]);
                workflow = new SPWorkflow(((K2TaskWebPage)Page).Web, instId);
            }
            catch
            {
                throw new SPException("This list Item is has not beeing created by a workflow. You can;t apply this Content type");
            }

            SPList parentList = null;

            // Errors reading ParentList are swallowed so that the null check below reports them
            // with one message.
            try
            { parentList = workflow.ParentList; }
            catch { }
            if (parentList == null)
            {
                throw new Microsoft.SharePoint.SPException("The association has no Parent List");
            }
            else
            {
                SPWorkflowAssociationCollection assColl = parentList.WorkflowAssociations;
            }
            m_taskName = (string)m_task["Title"];

            try
            {
                _UserLogName = ((K2TaskWebPage)Page).Web.CurrentUser.ToString();
            }
            catch
            {
                _UserLogName = GetExtendedProp("OriginatorFQN");
            }

            SPWeb subWeb = _web.Site.RootWeb;
            string K2SubLibraryName = "_" + subWeb.ID.ToString();
            SPList K2SubLibrary = subWeb.Lists[K2SubLibraryName];

            // The task's WorkflowName column is the association name, which GetK2ServerName
            // matches against list entry titles.
            __AssociationName = (string)m_task["WorkflowName"];

            // The base template name is what GetTaskProcessData sends to the service as the
            // workflow name.
            _k2WorkflowName = workflow.ParentAssociation.BaseTemplate.Name;

            // _k2ServerName is read from the matching entry of the root web's "_<webId>" list.
            GetK2ServerName(__AssociationName, subWeb.ID, parentList.ID, subWeb.Url, ref _k2ServerName, ref _k2RuntimeServiceUrl);
            // Must run after GetK2ServerName, because it sends _k2ServerName.
            _k2ProcessData = GetTaskProcessData();
        }

        /// <summary>
        /// Resolves the association from the "TemplateID" parameter, looking first in the list's
        /// associations and then in the item's content type, and returns the base template name. As
        /// a side effect it sets m_assocTemplate and m_baseTemplate. Any failure returns "", and
        /// m_assocTemplate then keeps whatever value it had reached.
        /// </summary>
        protected string getinstworkflowname(string m_list)
        {
            try
            {

                SPList List = _web.Lists[new Guid(m_list)];
                SPListItem m_task = List.GetItemById(Convert.ToInt32(Page.Request.Params["ID"]));
                Guid assocID = new Guid(Page.Request.Params["TemplateID"]);
                m_assocTemplate = List.WorkflowAssociations[assocID];
                if (m_assocTemplate == null)
                {
                    // Associations bound to a content type are not in the list's own collection,
                    // so the item's content type is searched next.
                    SPContentTypeId m_ctype = (SPContentTypeId)m_task["ContentTypeId"];
                    SPContentType ctype = List.ContentTypes[m_ctype];
                    m_assocTemplate = ctype.WorkflowAssociations[assocID];
                }

                if (m_assocTemplate == null)
                {
                    throw new SPException("The requested workflow could not be found.");
                }
                // Casts the page to K2InstantiationWebPage, so this only works on instantiation
                // pages.
                m_baseTemplate = ((K2InstantiationWebPage)Page).Web.WorkflowTemplates[m_assocTemplate.BaseId];


                return m_baseTemplate.Name;
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Shared load for association pages (IsAss true) and instantiation pages. It sets _web and
        /// _k2WorkflowName, looks up the server, and loads process data. On postback it copies
        /// posted form values into the association XML. The whole body is wrapped in an empty
        /// catch, so a failure part-way leaves fields at whatever they had reached.
        /// </summary>
        protected void AssInst(EventArgs a, bool IsAss)
        {
            try
            {
                string m_workflowname = Page.Request.Params["WorkflowName"];

                string m_list = Page.Request.Params["List"];

                if (IsAss)
                {
                  _web = ((K2AssociationWebPage)Page).Web;

                  // On association pages the "WorkflowDefinition" parameter is the workflow
                  // template's GUID.
                  m_baseTemplate = ((K2AssociationWebPage)Page).Web.WorkflowTemplates[new Guid(Page.Request.Params["WorkflowDefinition"])];
                  _k2WorkflowName = m_baseTemplate.Name;
                }
                else
                {
                    _web = ((K2InstantiationWebPage)Page).Web;
                  // Also sets m_assocTemplate, which the server lookup below reads.
                  _k2WorkflowName = getinstworkflowname(m_list);
                }

                SPWeb subWeb = _web.Site.RootWeb;
                string K2SubLibraryName = "_" + subWeb.ID.ToString();
                SPList K2SubLibrary = subWeb.Lists[K2SubLibraryName];

                _Aname = m_workflowname;
                // Without a "List" parameter the lookup is skipped, and _k2ServerName stays empty
                // for GetProcessData.
                if (m_list != null)
                {
                    // Association pages match list entries by the "WorkflowName" query value, and
                    // instantiation pages by the resolved association's name, which is null if
                    // that lookup failed.
                    GetK2ServerName(IsAss ? _Aname : m_assocTemplate?.Name, subWeb.ID, new Guid(m_list), subWeb.Url, ref _k2ServerName, ref _k2RuntimeServiceUrl);
                }
                _k2ProcessData = GetProcessData();

                bool wasPostbacked = false;
                if (IsAss)
                {
                    // On association pages a postback is recognised by the presence of this fixed
                    // posted field name rather than by IsPostBack.
                    if (Page.Request["ctl00$PlaceHolderMain$K2UserControl1$K2WorkflowAssociationPanel1"] != null) wasPostbacked = true;
                }
                else
                {
                    if (this.Page.IsPostBack) wasPostbacked = true;
                }

                if (wasPostbacked)
                {

                    //Replace the XmlData with the user input
                    XmlDocument xmlData = new XmlDocument();
                    xmlData.LoadXml(_associationdata);
                    string dataFieldName = "";
                    //find all the data fields we displayed
                    foreach (XmlNode dataFieldNode in xmlData.SelectSingleNode("/DataFields").ChildNodes)
                    {
                        dataFieldName = dataFieldNode.SelectSingleNode("Name").InnerText;
                        // Each DataFields entry takes the form value posted as "<Name>_datafield";
                        // for example, a field named Amount reads Request["Amount_datafield"].
                        dataFieldNode.SelectSingleNode("Value").InnerText = Page.Request[dataFieldName + "_datafield"];
                    }
                    _associationdata = xmlData.InnerXml;
                }
            }
            catch
            {
            }
        }



        /// <summary>
        /// Picks the field definition by page title: a title containing "task" reads XML field
        /// "WI_ProcessFieldsTask", and any other title reads "WI_ProcessFields". The definition's
        /// Fields/DataFields names are listed first with values from GetDataField, then the
        /// Fields/XmlFields names with their whole XML values. Any error is logged and null is
        /// returned.
        /// </summary>
        public System.Collections.ArrayList GetAllFields()
        {
            try
            {

                string _processpath = "";
                if (Page.Title.ToLower().Contains("task"))
                {
                  _processpath = GetXmlField("WI_ProcessFieldsTask", ""); //Fields/DataFields
                
                }
                else
                {
                  _processpath = GetXmlField("WI_ProcessFields", ""); //Fields/DataFields
                }
                XmlDocument oXmlDoc = new XmlDocument();
                oXmlDoc.LoadXml(_processpath);

                System.Collections.ArrayList listDataFieldsList = new System.Collections.ArrayList();
                System.Collections.ArrayList listXMLDataFieldsList = new System.Collections.ArrayList();

                // "//" finds DataFields at any depth under any Fields element; SelectSingleNode
                // takes only the first match.
                foreach (XmlNode dataField in oXmlDoc.SelectSingleNode("//Fields//DataFields").ChildNodes)
                {
                    listDataFieldsList.Add(dataField.SelectSingleNode("Name").InnerText);
                }

                foreach (XmlNode dataField in oXmlDoc.SelectSingleNode("//Fields//XmlFields").ChildNodes)
                {
                    listXMLDataFieldsList.Add(dataField.SelectSingleNode("Name").InnerText);
                }

                System.Collections.ArrayList allDataFieldsList = new System.Collections.ArrayList();

                foreach (string datafield in listDataFieldsList)
                {
                    GenDataField genDataField = new GenDataField();

                    genDataField.Name = datafield;

                    genDataField.Value = GetDataField(datafield);
                    allDataFieldsList.Add(genDataField);
                }

                foreach (string datafield in listXMLDataFieldsList)
                {
                    GenDataField genDataField = new GenDataField();
                    genDataField.Name = datafield;
                    // The lookup uses the field name and returns the whole value.
                    genDataField.Value = GetXmlField(datafield, "");
                    allDataFieldsList.Add(genDataField);
                }

                return allDataFieldsList;
            }
            catch (Exception ex)
            {
                EventLogAssist.WriteWarningToLog("[K2DataFieldWebControl:GetAllFields], " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Reparses _k2ProcessData on each call and returns the Value of the first data field whose
        /// name matches after lower-casing and trimming, so " Amount " matches "amount". Returns ""
        /// when nothing matches or the XML can't be parsed.
        /// </summary>
        public string GetDataField(string FieldName)
        {
            try
            {
                System.Xml.XmlDocument oXmlDoc = new XmlDocument();
                oXmlDoc.LoadXml(_k2ProcessData);
                foreach (XmlNode DataField in oXmlDoc.SelectSingleNode("Process/DataFields").ChildNodes)
                {
                    if (DataField.SelectSingleNode("Name").InnerText.ToLower().Trim().Equals(FieldName.ToLower().Trim()))
                    {
                        return DataField.SelectSingleNode("Value").InnerText;
                    }
                }
                return "";
            }
            catch (Exception ex)
            {
                EventLogAssist.WriteWarningToLog("[K2DataFieldWebControl:GetDataField], " + ex.ToString());
                return "";
            }
        }

        /// <summary>
        /// Finds the XML field by the same trimmed, case-insensitive name match as GetDataField.
        /// With an empty xPath it decodes the field's raw InnerXml. Otherwise it decodes the field,
        /// parses it, selects xPath, and decodes that node's InnerXml a second time. Returns ""
        /// when no field matches or on error.
        /// </summary>
        public string GetXmlField(string FieldName, string xPath)
        {
            try
            {
                string s = _k2ProcessData;

                System.Xml.XmlDocument oXmlDoc = new XmlDocument();
                oXmlDoc.LoadXml(_k2ProcessData);
                foreach (XmlNode XmlField in oXmlDoc.SelectSingleNode("Process/XmlFields").ChildNodes)
                {
                    if (XmlField.SelectSingleNode("Name").InnerText.ToLower().Trim().Equals(FieldName.ToLower().Trim()))
                    {
                        string xmlData = "";
                        // A null xPath takes the XPath branch below, not this one.
                        if (xPath == String.Empty)
                        {
                            xmlData = XmlField.SelectSingleNode("Value").InnerXml;
                        }
                        else
                        {
                            try
                            {
                                // If decoding, parsing or selecting fails, the warning is logged
                                // and xmlData stays empty before the final decode.
                                string decodedXml = EncryptionDecryption.decode(XmlField.SelectSingleNode("Value").InnerXml);
                                XmlDocument xmlFieldDoc = new XmlDocument();
                                xmlFieldDoc.LoadXml(decodedXml);
                                xmlData = xmlFieldDoc.SelectSingleNode(xPath).InnerXml;
                            }
                            catch (Exception eG)
                            {
                                EventLogAssist.WriteWarningToLog("[K2DataFieldWebControl:GetXmlField], " + eG.ToString());
                            }
                        }
                        return EncryptionDecryption.decode(xmlData);
                    }
                }
                return "";
            }
            catch (Exception ex)
            {
                EventLogAssist.WriteWarningToLog("[K2DataFieldWebControl:GetXmlField], " + ex.ToString());
                return "";
            }
        }


        protected void OnLoadAssociation(EventArgs a)
        {
            AssInst(a, true);
        }

        protected void OnLoadInstantiation(EventArgs a)
        {
            AssInst(a, false);
        }

        /// <summary>
        /// Matching is a case-insensitive substring test on the page object's ToString, which for a
        /// page is its type name unless overridden. "ass" is tested before "ins", and a name
        /// containing neither is treated as a task page. The return statements keep each page kind
        /// to a single load path.
        /// </summary>
        protected override void OnLoad(EventArgs a)
        {

            string filename = this.Page.ToString();
            if (filename.ToLower().Contains("ass"))
            {
                TypePage = "a";
                OnLoadAssociation(a);
                return;
            }
            if (filename.ToLower().Contains("ins"))
            {
                TypePage = "i";
                OnLoadInstantiation(a);
                return;
            }
            TypePage = "t";
            OnLoadTask(a);
        }

        private void ExtractDataFields(string xmlMappings)
        {
            //Extract data fields
            try
            {
                XmlDocument dOc = new XmlDocument();
                dOc.LoadXml(xmlMappings);
                string bXML = "";
                datafields1 = new System.Collections.ArrayList();
                for (int i = 0; i <= dOc.ChildNodes[1].ChildNodes.Count - 1; i++)
                {
                    bXML = dOc.ChildNodes[1].ChildNodes[i].Attributes["Name"].InnerText;
                    datafields1.Add(bXML);
                }
            }
            catch
            {
            }
        }

        private MemoryStream StringToStream(string StringToConvert)
        {
            int messageLength = int.Parse(StringToConvert.Length.ToString());
            byte[] messageBuffer = new byte[StringToConvert.Length];
            ASCIIEncoding aEncode = new ASCIIEncoding();
            return new MemoryStream(aEncode.GetBytes(StringToConvert));
        }

        /// <summary>
        /// Pulls one value out of the item's ExtendedProperties text by splitting on
        /// "ows_&lt;PropName&gt;='" and then on "' ows_". For example, "ows_A='1' ows_SerialNr='42'
        /// ows_B='x'" with SerialNr gives "42". A property that isn't present makes the first split
        /// yield one part, the [1] index throws, and "" is returned.
        /// </summary>
        private string GetExtendedProp(string PropName)
        {
            try
            {
              string ExtProp = (string)m_task["ExtendedProperties"] + "ows_";
                string lstrsplit = "ows_" + PropName + "='";
                string[] strsplit = new string[1];
                strsplit[0] = lstrsplit.ToString();
                string tmpString = ExtProp.Split(strsplit, StringSplitOptions.None)[1];
                strsplit[0] = "' ows_";
                return tmpString.Split(strsplit, StringSplitOptions.None)[0];
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Compares display titles exactly and case-sensitively, stopping at the first match.
        /// </summary>
        private static bool FieldExists(SPListItem listItem, string fieldName)
        {
            bool retVal = false;
            for (int i = 0; i < listItem.Fields.Count; i++)
            {
                if (listItem.Fields[i].Title == fieldName)
                {
                    retVal = true;
                    break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Opens the site at SiteURL and reads the list named "_" plus that web's ID. For each item
        /// whose Title matches workflowTitle case-insensitively and whose SourceId equals the list
        /// GUID, it copies the K2ServerName and K2ServiceURL columns that exist into the ref
        /// parameters. A later matching item overwrites an earlier one. The return value is "" on
        /// both paths, so results come only through the refs, which are left unchanged when nothing
        /// matches or an error occurs.
        /// </summary>
        internal static string GetK2ServerName(string workflowTitle, Guid webId, Guid origSPListId, string SiteURL, ref string K2ServerName, ref string K2ServiceURL)
        {

            SPSite site = null;
            try
            {
                site = new SPSite(SiteURL);
                SPWeb web = site.OpenWeb();
                string listName = "_" + web.ID.ToString();

                foreach (SPListItem aItem in web.Lists[listName].Items)
                {
                    // Both sides are lower-cased, so a SourceId stored as an upper-case GUID
                    // string still matches Guid.ToString's form.
                    if (aItem["Title"].ToString().ToLower() == workflowTitle.ToLower() && aItem["SourceId"].ToString().ToLower() == origSPListId.ToString().ToLower())
                    {
                        if (FieldExists(aItem, "K2ServerName"))
                            K2ServerName = aItem["K2ServerName"].ToString();

                        if (FieldExists(aItem, "K2ServiceURL"))
                            K2ServiceURL = aItem["K2ServiceURL"].ToString();
                    }
                }
                return "";
            }
            catch (Exception)
            {
                return "";
            }
            finally
            {
                // The SPSite is created here, so it is closed and disposed here on every path.
                if (site != null)
                {
                    site.Close();
                    site.Dispose();
                }
            }
        }

        public System.Collections.ArrayList GetDataFields()
        {
            try
            {
                System.Collections.ArrayList alDataFields = new System.Collections.ArrayList();
                GenDataField df1 = new GenDataField();
                df1.Name = "datafield 1";
                df1.Value = "datafield 1";
                alDataFields.Add(df1);

                df1 = new GenDataField();
                df1.Name = "datafield 2";
                df1.Value = "datafield 2";
                alDataFields.Add(df1);

                return alDataFields;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// On pages whose type name contains "task", it reads the field definition
        /// "WI_ProcessFieldsTask_" + EventName; for example, EventName "Approve" gives
        /// "WI_ProcessFieldsTask_Approve". Other pages read "WI_ProcessFields". Data fields come
        /// first with values from GetDataField, then XML fields with values from GetXmlField using
        /// their XPath. Returns null on error.
        /// </summary>
        public System.Collections.ArrayList GetProcessDataFields()
        {
            try
            {
                string _processpath = "";
                if (Page.ToString().ToLower().Contains("task"))
                {
                    _processpath = GetXmlField("WI_ProcessFieldsTask_" + EventName, ""); //Fields/DataFields
                }
                else
                {
                    _processpath = GetXmlField("WI_ProcessFields", ""); //Fields/DataFields
                }
                System.Collections.ArrayList DcombinedList1 = new System.Collections.ArrayList();
                System.Collections.ArrayList Dlist1 = new System.Collections.ArrayList();
                System.Collections.ArrayList Dlist2 = new System.Collections.ArrayList();
                GenDataField tField = new GenDataField();
                XmlDocument oXmlDoc = new XmlDocument();
                // An empty definition skips parsing, so the result is an empty list rather than
                // null.
                if (_processpath != String.Empty)
                {
                    oXmlDoc.LoadXml (_processpath);


                    // Each section has its own try, so a definition missing DataFields still
                    // yields its XmlFields.
                    try
                    {
                    foreach (XmlNode XmlNode in oXmlDoc.SelectSingleNode("Fields/DataFields").ChildNodes)
                    {
                        tField = new GenDataField();
                        tField.Name = XmlNode.SelectSingleNode("Name").InnerXml;
                        tField.XPath = "";
                        tField.XMLNode = "";
                        Dlist1.Add(tField);
                    }
                    }
                    catch { }


                    try
                    {
                    foreach (XmlNode XmlNode in oXmlDoc.SelectSingleNode("Fields/XmlFields").ChildNodes)
                    {
                        tField = new GenDataField();
                        // For XML fields, XMLNode holds the field name used for the lookup, Name
                        // holds the display Text, and XPath selects the part shown.
                        tField.XMLNode = XmlNode.SelectSingleNode("Name").InnerXml;
                        tField.Name = XmlNode.SelectSingleNode("Text").InnerXml;
                        tField.XPath = XmlNode.SelectSingleNode("XPath").InnerXml;
                        Dlist2.Add(tField);
                    }
                    }
                    catch { }
                }

                foreach (GenDataField Type in Dlist1)
                {
                    Type.Value = GetDataField(Type.Name);                   
                    DcombinedList1.Add(Type);
                }
                 foreach (GenDataField Type in Dlist2)
                {
                    Type.Value = GetXmlField(Type.XMLNode,Type.XPath);
                    DcombinedList1.Add(Type);
                }

                return DcombinedList1;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Sends the server name, workflow name and current user's login to the runtime service; it
        /// relies on AssInst having set all three first.
        /// </summary>
        public string GetProcessData()
        {
            return SourceCode.Workflow.RuntimeServices.Functions.SharePointServiceFunctions.GetK2ProcessData(_k2ServerName, _k2WorkflowName, _web.CurrentUser.LoginName.ToString()); 
        }
        /// <summary>
        /// Same as GetProcessData, but also passes the task's SerialNr extended property, so the
        /// data comes from that work item.
        /// </summary>
        public string GetTaskProcessData()
        {
            return SourceCode.Workflow.RuntimeServices.Functions.SharePointServiceFunctions.GetK2ProcessData(_k2ServerName, _k2WorkflowName, GetExtendedProp("SerialNr"), _web.CurrentUser.LoginName.ToString());
        }
    }
}
