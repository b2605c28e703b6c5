/*
 * Backs a workflow association form page by reading the posted form and writing a workflow
 * association to a list or a site content type. The page must call OnLoad first, which runs
 * LoadControlData: it reads the request parameters, finds any existing association by its Guid,
 * matches an integration item to the process full name, and asks the runtime service for that
 * process and its data. Submit then uses the same private fields: it creates task and history
 * lists when needed, creates or updates the association, records it on the integration item, and
 * adds it to the content type or list. Most failures are logged with a bracketed method tag and
 * then rethrown.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;


using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using Microsoft.SharePoint.Workflow;
using SourceCode.SharePoint.Common;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint;
using SourceCode.Workflow.RuntimeServices.Objects;
using SourceCode.Workflow.RuntimeServices.Functions;
using Microsoft.SharePoint.Security;

namespace SourceCode.SharePoint.Workflow.WebControls
{
    /// <summary>
    /// Holds the association state between OnLoad and Submit in private fields. It also uses
    /// members inherited from K2WebControl, such as _web, _list, _contentType,
    /// IsContentTypeTemplate and ContentType.
    /// </summary>
    public class K2AssociationWebControl : K2WebControl
    {
        #region Private Variables

        /// <summary>
        /// Filled from the WorkflowName request parameter. It becomes the association name and
        /// appears in the descriptions of any task or history list that Submit creates.
        /// </summary>
        private string _workflowName;

        /// <summary>
        /// Set only when the matching posted checkbox value is exactly "ON". Submit copies these
        /// flags onto the association.
        /// </summary>
        private Boolean _workflowOption_AllowManual;
        private Boolean _workflowOption_AutoStartCreate;
        private Boolean _workflowOption_AutoStartChange;

        /// <summary>
        /// An existing task list is held by its ID. A list still to be created is held by its name,
        /// with the ID left as Guid.Empty, and Submit treats the empty ID as the signal to create
        /// it.
        /// </summary>
        private Guid _workflowTaskListID;
        private string _workflowTaskListName;

        /// <summary>
        /// Uses the same ID-or-name rule as the task list fields.
        /// </summary>
        private Guid _workflowHistoryListID;
        private string _workflowHistoryListName;

        /// <summary>
        /// _isContentApproval comes from SetDefault, and _updateLists comes from UpdateLists
        /// compared against "TRUE" rather than "ON". _bLockItem becomes the association's LockItem.
        /// </summary>
        private Boolean _isContentApproval;
        private Boolean _updateLists;
        private Boolean _bLockItem;

        /// <summary>
        /// Resolved from the WorkflowDefinition Guid. It stays at its previous value when that
        /// parameter is absent, and IsLegacy reads it.
        /// </summary>
        private SPWorkflowTemplate _workflowTemplate;
        /// <summary>
        /// Null means Submit creates a new association. It is non-null only when GuidAssoc named an
        /// association in the collection.
        /// </summary>
        private SPWorkflowAssociation _associationTemplate;

        /// <summary>
        /// GetK2Process sets this to true before each call. EvaluateException clears it when the
        /// error message mentions a send failure.
        /// </summary>
        private bool _IsConnectedToK2 = false;

        /// <summary>
        /// Matched case-insensitively against ProcFullName of the integration items.
        /// PopulateK2Variables replaces it with the template name for legacy templates.
        /// </summary>
        private string _k2FullWorkflowName = "";
        /// <summary>
        /// Replaced by the deserialized service result in GetK2Process, so any references to the
        /// old object go stale.
        /// </summary>
        private K2Process _k2Process;
        /// <summary>
        /// Cached in ViewState under "K2IntegrationItems", so postbacks reuse the list instead of
        /// querying again.
        /// </summary>
        private List<K2IntegrationItem> _k2IntegrationItems = new List<K2IntegrationItem>();
        /// <summary>
        /// Points to the item matched by full name. Submit appends the new association's Guid to
        /// its Associations string.
        /// </summary>
        private K2IntegrationItem _k2IntegrationItem = new K2IntegrationItem();
        /// <summary>
        /// These three values are copied from the matched integration item. They stay empty when no
        /// item matches.
        /// </summary>
        private string _k2RuntimeServiceUrl = "";
        private string _k2ManagementServerName = "";
        private string _k2ServerName = "";
        /// <summary>
        /// Process data XML read by GetDataField and GetXmlField. While it is empty,
        /// XmlDocument.LoadXml throws, and both getters return "".
        /// </summary>
        private string _k2ProcessData = "";
        /// <summary>
        /// Starts empty. GetAssociationData fills it from an existing association, and Submit
        /// writes it back.
        /// </summary>
        private string _associationData = "";

        /// <summary>
        /// Defaults to true. EvaluateException sets it to false when the service reports that the
        /// user lacks permission to start the process.
        /// </summary>
        private bool _UserHasPersmissionsToStart = true;

        #endregion
                        
        #region Public Properties

        /// <summary>
        /// Read after GetK2Process to tell whether the current user may start the process.
        /// </summary>
        public bool UserHasPersmissionsToStart
        {
            get { return _UserHasPersmissionsToStart; }
            set { _UserHasPersmissionsToStart = value; }
        }

        /// <summary>
        /// Read after GetK2Process to tell whether the service call reached the server.
        /// </summary>
        public bool IsConnectedToK2
        {
            get { return _IsConnectedToK2; }
            set { _IsConnectedToK2 = value; }
        }

        public string AssociationData
        {
            get { return _associationData; }
            set { _associationData = value; }
        }

        public K2IntegrationItem K2IntegrationItem
        {
            get { return _k2IntegrationItem; }
            set { _k2IntegrationItem = value; }
        }

        public List<K2IntegrationItem> K2IntegrationItems
        {
            get { return _k2IntegrationItems; }
            set { _k2IntegrationItems = value; }
        }

        public string K2FullWorkflowName
        {
            get { return _k2FullWorkflowName; }
            set { _k2FullWorkflowName = value; }
        }

        public string K2RuntimeServiceUrl
        {
            get { return _k2RuntimeServiceUrl; }
            set { _k2RuntimeServiceUrl = value; }
        }

        public string K2ManagementServer
        {
            get { return _k2ManagementServerName; }
            set { _k2ManagementServerName = value; }
        }

        public string K2Server
        {
            get { return _k2ServerName; }
            set { _k2ServerName = value; }
        }
        
        public string WorkflowName
        {
            get { return _workflowName; }
            set { _workflowName = value; }
        }

        public SPWorkflowTemplate WorkflowTemplate
        {
            get { return _workflowTemplate; }
            set { _workflowTemplate = value; }
        }

        public SPWorkflowAssociation AssociationTemplate
        {
            get { return _associationTemplate; }
            set { _associationTemplate = value; }
        }

        public K2Process K2Process
        {
            get { return _k2Process; }
            set { _k2Process = value; }
        }
        /// <summary>
        /// Exposes the inherited _web field. LoggedOnUser and the elevated block in Submit use this
        /// property rather than the page's Web.
        /// </summary>
        public SPWeb Web
        {
            get { return _web; }
            set { _web = value; }
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Starts with a non-null K2Process so GetK2Process can set FullName on it before the first
        /// service call.
        /// </summary>
        public K2AssociationWebControl()
        {
            K2Process = new K2Process();
        }

        /// <summary>
        /// This is a plain public method, not an override, so the hosting page has to call it
        /// before calling Submit.
        /// </summary>
        public void OnLoad()
        {
            LoadControlData();
        }

        #endregion

        #region Methods

        /// <summary>
        /// The order matters here. FetchAssociationInfo sets _workflowTemplate, which IsLegacy in
        /// PopulateK2Variables reads, and it sets _associationTemplate, which GetAssociationData
        /// reads. base.OnLoad runs before any step that reads the inherited _contentType and _list.
        /// </summary>
        private void LoadControlData()
        {
            try
            {
                _web = ((K2AssociationWebPage)this.Page).Web;
                
                base.OnLoad();
                FetchAssociationInfo();
                PopulateK2Variables();
                GetAssociationData();
                GetTaskAndHistoryList();
            }
            catch (Exception ex)
            {
                // The original exception text, including its stack, is kept inside the message.
                // The caller receives a plain Exception, so the original exception type is not
                // available to it.
                string strErrorMessage = "[K2AssociationWebControl:OnLoad], " + ex.ToString();
                EventLogAssist.WriteErrorToLog(strErrorMessage);
                throw new Exception(strErrorMessage);
            }
        }

        #region Association - private methods

        /// <summary>
        /// Reads the form values and resolves the workflow template and any association being
        /// edited. It also rejects a name that another association in the same collection already
        /// uses.
        /// </summary>
        private void FetchAssociationInfo()
        {
            try
            {
                _associationTemplate = null;

                SPWorkflowAssociationCollection coll;

                Guid guidWorkflowDefinition = Guid.Empty;

                // This is null when the parameter is absent, and the name checks below then skip
                // the duplicate lookup.
                _workflowName = Page.Request.Params["WorkflowName"];

                string strWorkflowDefinition = Page.Request.Params["WorkflowDefinition"];

                // A malformed Guid string makes the Guid constructor throw a FormatException,
                // which the outer catch logs and wraps.
                if (strWorkflowDefinition != null && strWorkflowDefinition != string.Empty)
                {
                    guidWorkflowDefinition = new Guid(strWorkflowDefinition);

                }

                if (guidWorkflowDefinition != Guid.Empty)
                {

                    _workflowTemplate = ((K2AssociationWebPage)this.Page).Web.WorkflowTemplates[guidWorkflowDefinition];
                }

                // Save the collection to evaluate it after we've changed things.
                if (_contentType != null)
                {
                    // Content type scope takes precedence: the list's associations are used only
                    // when no content type is set.
                    coll = _contentType.WorkflowAssociations;
                }
                else
                {
                    coll = _list.WorkflowAssociations;
                }

                if (coll == null || coll.Count < 0)
                {
                    throw (new SPException("No Associations Found"));
                }

                // Store the values that the user entered in the form. (We may
                // no longer be able to get them from Page.Request after we change
                // the form values.)
                _workflowOption_AutoStartCreate = Page.Request.Params["AutoStartCreate"] == "ON";
                // Each comparison is case-sensitive and exact, so an absent parameter (null) or
                // any other value gives false.
                _workflowOption_AutoStartChange = Page.Request.Params["AutoStartChange"] == "ON";
                _workflowOption_AllowManual = Page.Request.Params["AllowManual"] == "ON";

                _bLockItem = Page.Request.Params["LockItem"] == "ON";

                _isContentApproval = Page.Request.Params["SetDefault"] == "ON";
                // Unlike the checkbox fields, this one expects the literal "TRUE".
                _updateLists = Page.Request.Params["UpdateLists"] == "TRUE";

                // This will hold the Id of the current association when the user is
                // editing an already existing association.
                string strWorkflowId;

                Guid guidWorkflowId = Guid.Empty;

                // GuidAssoc carries the Id of the association being edited and is empty when a new
                // association is being created.
                strWorkflowId = Page.Request.Params["GuidAssoc"];

                if (strWorkflowId != null && strWorkflowId != string.Empty)
                {
                    
                    _associationTemplate = coll[new Guid(strWorkflowId)];

                }
                SPWorkflowAssociation associationTemplate = null;

                // If the user provides a name for the workflow, check collection to see if an existing
                // association already has that name.
                if (_workflowName != null && _workflowName != string.Empty)
                {

                    // Looks up the name using the web's locale, so the comparison follows that
                    // culture.
                    associationTemplate = coll.GetAssociationByName(_workflowName, ((K2AssociationWebPage)this.Page).Web.Locale);
                }

                // If we found the association name...
                if (associationTemplate != null)
                {
                    // If we are creating a new association
                    if (_associationTemplate == null
                        || _associationTemplate.Id != associationTemplate.Id)
                    {
                        // Example: editing association A while typing the name of association B
                        // finds B, whose Id differs from A's, so this throws. Editing A and
                        // keeping A's own name finds A, the Ids match, and no exception is thrown.
                        throw (new SPException("Duplicate workflow name is detected."));
                    }
                }
            }
            catch (Exception ex)
            {
                string strErrorMessage = "[K2AssociationWebControl:FetchAssociationInfo], " + ex.ToString();
                EventLogAssist.WriteErrorToLog(strErrorMessage);
                throw new Exception(strErrorMessage);
            }
        }

        /// <summary>
        /// For list scope, each posted value is either the Guid of an existing list or 'z' followed
        /// by the title of a list to create. For example, "zApproval Tasks" gives the name
        /// "Approval Tasks" and leaves the ID empty. A proposed title that matches an existing list
        /// is rejected.
        /// </summary>
        private void GetTaskAndHistoryList()
        {
            try
            {
                // For content type scope, both parameters are kept as list titles, and Submit
                // looks the lists up by those titles.
                if (IsContentTypeTemplate)
                {
                    _workflowTaskListName = Page.Request.Params["TaskList"];
                    _workflowHistoryListName = Page.Request.Params["HistoryList"];
                }
                else
                {
                    string strValuesFromRequest;

                    strValuesFromRequest = Page.Page.Request.Params["TaskList"];

                    if (!String.IsNullOrEmpty(strValuesFromRequest))
                    {
                        // Any first character other than 'z' makes the whole value parse as a
                        // Guid. An invalid Guid throws, and the outer catch wraps it.
                        if (strValuesFromRequest[0] != 'z')
                        {
                            _workflowTaskListID = new Guid(strValuesFromRequest);
                        }
                        else
                        {
                            SPList existingList = null;

                            // Get the List Title
                            _workflowTaskListName = strValuesFromRequest.Substring(1);

                            try
                            {
                                // The catch below treats an ArgumentException from the title
                                // indexer as "no such list", which is the outcome wanted here.
                                existingList = ((K2AssociationWebPage)this.Page).Web.Lists[_workflowTaskListName];
                            }
                            catch (ArgumentException)
                            {
                                // We expect this exception when we provide a name that matches no List
                            }

                            if (existingList != null)
                            {
                                // A new list cannot reuse the title of an existing list, so the
                                // user must go back and pick another name or an existing list.
                                throw (new SPException("A list already exists with the same name as that proposed for the new task list. Use your browser's Back button and either change the name of the workflow or select an existing task list.&lt;br&gt;"));
                            }
                        }

                        // The history list value is parsed by the same 'z' rule, inside the same
                        // branch that runs when TaskList has a value.
                        strValuesFromRequest = Page.Request.Params["HistoryList"];
                    
                        if (strValuesFromRequest[0] != 'z')
                        {
                            _workflowHistoryListID = new Guid(strValuesFromRequest);
                        }
                        else
                        {
                            SPList existingList = null;

                            // Get the List Title
                            _workflowHistoryListName = strValuesFromRequest.Substring(1);

                            try
                            {
                                existingList = ((K2AssociationWebPage)this.Page).Web.Lists[_workflowHistoryListName];
                            }
                            catch (ArgumentException)
                            {
                                // We expect this exception when we provide a name that matches no List
                            }

                            if (existingList != null)
                            {
                                throw (new SPException("A list already exists with the same name as that proposed for the new history list. Use your browser's Back button and either change the name of the workflow or select an existing history list.&lt;br&gt;"));
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                string strErrorMessage = "[K2AssociationWebControl:GetTaskAndHistoryList], " + ex.ToString();
                EventLogAssist.WriteErrorToLog(strErrorMessage);
                throw new Exception(strErrorMessage);
            }
        }

        #endregion

        #region GetK2Process

        /// <summary>
        /// Resets both status flags to true and sends the serialized process, with FullName set, to
        /// the runtime service. It replaces K2Process with the deserialized reply and then fetches
        /// the process data XML. Failures never propagate: they only adjust the flags and are
        /// logged as warnings.
        /// </summary>
        public void GetK2Process()
        {
            UserHasPersmissionsToStart = true;
            IsConnectedToK2 = true;
            try
            {
                //Get Management Server Name only
                string managementServer = GeneralHelper.ServerName(K2Server);
                
                K2Process.FullName = K2FullWorkflowName;
                
                // Passes LoggedOnUser(true), meaning the entity's OriginalIssuerPipeName, as the
                // user identity.
                string returnxml = SharePointServiceFunctions.GetK2Process(managementServer,LoggedOnUser(true),K2Process.Serialize());
                
                K2Process = K2Process.DeSerialize(returnxml);
                // If the first service call throws, this line is skipped and _k2ProcessData keeps
                // its previous value, which is "" on a new control.
                _k2ProcessData = SharePointServiceFunctions.GetK2ProcessData(managementServer, K2FullWorkflowName, LoggedOnUser(true));

            }
            catch (Exception ex)
            {
                EvaluateException(ex);   
                EventLogAssist.WriteWarningToLog("[K2AssociationWebControl:GetWorkflistItem], " + ex.ToString());
            }
        }

        /// <summary>
        /// Matches lowercase substrings of the message, and both conditions can match the same
        /// message. Any other message leaves both flags at true, as GetK2Process set them.
        /// </summary>
        private void EvaluateException(Exception ex)
        {
            try
            {
                if (ex.Message.ToLower().Contains("does not have permissions to start the process"))
                    UserHasPersmissionsToStart = false;

                if (ex.Message.ToLower().Contains("send failed with error"))
                    IsConnectedToK2 = false;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region HelperMethods

        /// <summary>
        /// Compares each field's Title exactly and case-sensitively. It returns false when nothing
        /// matches or when reading the fields throws.
        /// </summary>
        private static bool FieldExists(SPListItem listItem, string fieldName)
        {
            try
            {
                for (int i = 0; i < listItem.Fields.Count; i++)
                {
                    if (listItem.Fields[i].Title == fieldName)
                        return true;
                }

                return false;
            }

            catch (Exception ex)
            {
                EventLogAssist.WriteWarningToLog("[K2AssociationWebControl:FieldExists], " + ex.ToString());
                return false;
            }
        }

        public string GetDataField(string FieldName)
        {
            try
            {
                System.Xml.XmlDocument x = new XmlDocument();
                x.LoadXml(_k2ProcessData);

                foreach (XmlNode node in x.SelectSingleNode("Process/DataFields").ChildNodes)
                {
                    if (node.SelectSingleNode("Name").InnerText.ToLower().Trim().Equals(FieldName.ToLower().Trim()))
                        return node.SelectSingleNode("Value").InnerXml;

                }

                return "";
            }
            catch (Exception ex)
            {
                EventLogAssist.WriteWarningToLog("[K2AssociationWebControl:GetDataField], " + ex.ToString());
                return "";
            }
        }

        /// <summary>
        /// Walks the children of Process/XmlFields the same way as GetDataField. A match is passed
        /// through EncryptionDecryption.decode before it is returned, and "" covers the same
        /// failure cases.
        /// </summary>
        public string GetXmlField(string FieldName)
        {
            try
            {
                System.Xml.XmlDocument x = new XmlDocument();
                x.LoadXml(_k2ProcessData);

                foreach (XmlNode node in x.SelectSingleNode("Process/XmlFields").ChildNodes)
                {
                    if (node.SelectSingleNode("Name").InnerText.ToLower().Trim().Equals(FieldName.ToLower().Trim()))
                        return EncryptionDecryption.decode(node.SelectSingleNode("Value").InnerXml);

                }

                return "";
            }
            catch (Exception ex)
            {
                EventLogAssist.WriteWarningToLog("[K2AssociationWebControl:GetXmlField], " + ex.ToString());
                return "";
            }
        }

        /// <summary>
        /// Returns true only when a template is set and its name is neither of the two integration
        /// template names, compared case-insensitively. A null template returns false.
        /// </summary>
        public bool IsLegacy()
        {
            if (WorkflowTemplate != null)
            {
                string templateName = WorkflowTemplate.Name;
                if (!templateName.Equals("K2 (IP) SharePoint Workflow Integration", StringComparison.InvariantCultureIgnoreCase) && !templateName.Equals("K2 (ASPX) SharePoint Workflow Integration", StringComparison.InvariantCultureIgnoreCase))
                    return true;
            }

            return false;
        }

        #endregion

        #region PopulateK2Variables

        /// <summary>
        /// Loads the integration items and picks the one whose full name matches. It copies that
        /// item's server settings and then queries the process, so these values are ready for
        /// Submit and for the getters.
        /// </summary>
        private void PopulateK2Variables()
        {
            try
            {
                //Data from 2 versions ago had a full name that was not equal to the File name
                //in these cases, we override with a file name name.
                if (IsLegacy())
                    _k2FullWorkflowName = WorkflowTemplate.Name;

                //Get All Integration Data
                string integrationType = "ASPX";

                // On the first request ViewState holds nothing, so the cast yields null and the
                // items are loaded below.
                K2IntegrationItems = (List<K2IntegrationItem>)ViewState["K2IntegrationItems"];
                if (K2IntegrationItems == null)
                {
                    K2IntegrationItems = new List<K2IntegrationItem>();

                    if (IsContentTypeTemplate)
                    {

                        // Climbs the content type's ancestors and queries each ancestor's
                        // ParentWeb, moving up only while earlier queries returned no items. It
                        // stops at a type whose parent has the same Id, at a null parent, or once
                        // a query has returned items.
                        for (SPContentType curSpContentType = ContentType; curSpContentType != null && curSpContentType.Parent != null; curSpContentType = curSpContentType.Parent)
                        {
                            if (!curSpContentType.Id.Equals(curSpContentType.Parent.Id))
                            {
                                if (K2IntegrationItems.Count == 0)
                                {
                                    K2IntegrationItems = GeneralHelper.GetIntegrationItemsForK2Workflows(curSpContentType.ParentWeb, integrationType);
                                }
                                else
                                    break;
                            }
                            else
                                break;
                        }
                    }
                    else
                    {
                        K2IntegrationItems = GeneralHelper.GetIntegrationItemsForK2Workflows(_list.ParentWeb, integrationType);
                    }

                    // The list is stored even when empty, so a later postback does not query
                    // again.
                    ViewState["K2IntegrationItems"] = K2IntegrationItems;
                }

                // With an empty full name nothing is matched and GetK2Process is not called.
                // Otherwise the first case-insensitive match wins.
                if (_k2FullWorkflowName != string.Empty)
                {
                    foreach (K2IntegrationItem curitem in K2IntegrationItems)
                    {
                        if (curitem.ProcFullName.Equals(_k2FullWorkflowName, StringComparison.InvariantCultureIgnoreCase))
                        {
                            K2IntegrationItem = curitem;

                            _k2RuntimeServiceUrl = curitem.SharePointRuntimeServiceSiteURL;
                            _k2ManagementServerName = curitem.K2ManagementServerName;
                            _k2ServerName = curitem.K2ServerName;

                            GetK2Process();
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string strErrorMessage = "[K2AssociationWebControl:PopulateK2Variables], " + ex.ToString();
                EventLogAssist.WriteErrorToLog(strErrorMessage);
                throw new Exception(strErrorMessage);
            }
        }

        /// <summary>
        /// Copies existing association data so an edit starts from the saved value. Any exception
        /// resets the data to "".
        /// </summary>
        private void GetAssociationData()
        {
            try
            {
                if (_associationTemplate != null && _associationTemplate.AssociationData != null)
                {
                    AssociationData = _associationTemplate.AssociationData;
                }
            }
            catch (Exception)
            {
                AssociationData = "";
            }
        }

        /// <summary>
        /// Resolves the entity from Web. The flag chooses between the plain Name and
        /// OriginalIssuerPipeName.
        /// </summary>
        public string LoggedOnUser(bool appendIssuerIfFormsAuth)
        {
            SourceCode.SharePoint.Security.Entity entity = SourceCode.SharePoint.Security.ResolveEntity(Web);
            
            if (!appendIssuerIfFormsAuth)
            {
                return entity.Name;
            }
            else return entity.OriginalIssuerPipeName;
        }

        #endregion

        #region Submit

        /// <summary>
        /// Depends on the fields filled by OnLoad. It creates any missing lists, then creates or
        /// updates the association, records it on the integration item, applies the options and
        /// permissions, and finally registers the association with the content type or the list.
        /// </summary>
        public virtual void Submit()
        {
            try
            {
                SPList workflowTaskList;
                SPList workflowHistoryList;

                if (!IsContentTypeTemplate)
                {
                    // Create the lists , if they do not exist.
                    if (_workflowTaskListID == Guid.Empty)
                    {
                        string strTitle = string.Format("Task list for the {0} workflow.", _workflowName);

                        // Lists.Add returns the new list's Guid. Storing it lets the lookup by ID
                        // below find the list that was just created.
                        _workflowTaskListID = ((K2AssociationWebPage)this.Page).Web.Lists.Add(_workflowTaskListName, strTitle, SPListTemplateType.Tasks);
                    }

                    if (_workflowHistoryListID == Guid.Empty)
                    {
                        string strTitle = string.Format("History list for the {0} workflow.", _workflowName);

                        _workflowHistoryListID = ((K2AssociationWebPage)this.Page).Web.Lists.Add(_workflowHistoryListName
                             , strTitle, SPListTemplateType.WorkflowHistory);
                    }

                    // For list scope, lists are always fetched by ID at this point, because
                    // creation above has filled any empty ID.
                    workflowTaskList = ((K2AssociationWebPage)this.Page).Web.Lists[_workflowTaskListID];
                    workflowHistoryList = ((K2AssociationWebPage)this.Page).Web.Lists[_workflowHistoryListID];
                }
                else
                {
                    // For content type scope, the posted titles must name lists that already
                    // exist, because no lists are created in this branch.
                    workflowTaskList = ((K2AssociationWebPage)this.Page).Web.Lists[_workflowTaskListName];
                    workflowHistoryList = ((K2AssociationWebPage)this.Page).Web.Lists[_workflowHistoryListName];
                }

                // Create or update the association at the specified scope.
                // NOTE: Unless we put the name changes on the web into a series of
                // SPWorkflowAssociation's, we can't put the AddWorkflowAssociation and
                // UpdateWorkflowAssociation calls into an SPWeb.Updates.
                bool isNewAssociation;
                // isNewAssociation later decides between AddWorkflowAssociation and
                // UpdateWorkflowAssociation.
                if (_associationTemplate == null)
                {
                    isNewAssociation = true;
                    if (!IsContentTypeTemplate)
                    {
                        _associationTemplate = SPWorkflowAssociation.CreateListAssociation(_workflowTemplate, _workflowName, workflowTaskList, workflowHistoryList);
                        // Appends a comma and the Guid in "D" format. A list association records
                        // its Id, while a site content type association records its
                        // ParentAssociationId.
                        K2IntegrationItem.Associations += "," + _associationTemplate.Id.ToString("D");
                    }
                    else
                    {
                        _associationTemplate = SPWorkflowAssociation.CreateSiteContentTypeAssociation(_workflowTemplate, _workflowName, workflowTaskList.Title, workflowHistoryList.Title);
                        K2IntegrationItem.Associations += "," + _associationTemplate.ParentAssociationId.ToString("D");
                    }
                }
                else
                {
                    isNewAssociation = false;
                    _associationTemplate.Name = _workflowName;
                    // If setting either list fails, the error is ignored, and the rename and the
                    // other settings below still apply.
                    try
                    {
                        _associationTemplate.SetTaskList(workflowTaskList);
                        _associationTemplate.SetHistoryList(workflowHistoryList);
                    }
                    catch { }
                    
                }

                
                if (!IsLegacy())
                {
                    //this operation must be run with elevated privileges i.e. if people browse SharePoint in 'Read'
                    //mode they still should be able to deploy. For this reason, 'elevated privileges' are needed here.
                    SPSecurity.RunWithElevatedPrivileges(delegate()
                    {
                        // Both using blocks dispose the wrappers after the integration item is
                        // written.
                        using (SPObject spObject = new SPObject())
                        {
                            spObject.SPSite = Web.Site;
                            spObject.SPWeb = Web;

                            using (K2IntegrationList list = new K2IntegrationList(spObject))
                            {
                                list.AddOrUpdateItem(K2IntegrationItem);
                            }
                        }
                    });
                }
                
                // Set for new and existing associations alike, so the posted name always wins.
                _associationTemplate.Name = _workflowName;

                _associationTemplate.LockItem = _bLockItem;

                _associationTemplate.AutoStartCreate = _workflowOption_AutoStartCreate;
                _associationTemplate.AutoStartChange = _workflowOption_AutoStartChange;


                _associationTemplate.AllowManual = _workflowOption_AllowManual;

                // Manual start permissions are built only when manual start is allowed. For
                // example, both boxes "ON" gives EditListItems | ManageLists, and neither box
                // gives EmptyMask.
                if (_associationTemplate.AllowManual)
                {
                    SPBasePermissions permMask = SPBasePermissions.EmptyMask;

                    if (Page.Request.Params["ManualPermEditItemRequired"] == "ON")
                    {
                        permMask |= SPBasePermissions.EditListItems;
                    }

                    if (Page.Request.Params["ManualPermManageListRequired"] == "ON")
                    {
                        permMask |= SPBasePermissions.ManageLists;
                    }
                    _associationTemplate.PermissionsManual = permMask;
                }


                // Guarantees that a non-null string is written to the association.
                if (AssociationData == null)
                    AssociationData = "";

                _associationTemplate.AssociationData = AssociationData;

                // Content type scope registers the association on the content type. When
                // UpdateLists was "TRUE", it also pushes the change to the content type's
                // children.
                if (_contentType != null)
                {
                    if (isNewAssociation)
                    {
                        _contentType.AddWorkflowAssociation(_associationTemplate);
                    }
                    else
                    {
                        _contentType.UpdateWorkflowAssociation(_associationTemplate);
                    }
                    if (_updateLists)
                    {
                        _contentType.UpdateWorkflowAssociationsOnChildren(false);
                    }
                }
                else
                {
                    if (isNewAssociation)
                    {
                        _list.AddWorkflowAssociation(_associationTemplate);
                    }
                    else
                    {
                        _list.UpdateWorkflowAssociation(_associationTemplate);
                    }
                    // Content approval is adjusted only on lists with minor versions enabled.
                    // Choosing SetDefault makes this association the default approval workflow and
                    // turns on moderation if it was off. Clearing SetDefault on the current
                    // default resets it to Guid.Empty. Any other combination leaves the list
                    // unchanged.
                    if (_list.EnableMinorVersions)
                    {
                        if (_list.DefaultContentApprovalWorkflowId != _associationTemplate.Id
                                && _isContentApproval)
                        {
                            if (!_list.EnableModeration)
                            {
                                _list.EnableModeration = true;
                            }

                            _list.DefaultContentApprovalWorkflowId = _associationTemplate.Id;
                            _list.Update();
                        }
                        else if (_list.DefaultContentApprovalWorkflowId == _associationTemplate.Id
                                && !_isContentApproval)
                        {
                            _list.DefaultContentApprovalWorkflowId = Guid.Empty;
                            _list.Update();
                        }
                    }
                }
                
                
            }
            catch (Exception ex)
            {
                // Logs the error as a warning, then uses a bare throw so the caller gets the
                // original exception and stack.
                EventLogAssist.WriteWarningToLog("[K2AssociationWebControl:Submit], " + ex.ToString());
                throw;
            }
        }

        
        #endregion

        /// <summary>
        /// Builds the URL of WrkSetng.aspx relative to the page and redirects there. Any exception
        /// from building the URL or redirecting is swallowed.
        /// </summary>
        public void RedirectToWorkflowSettingsPage()
        {
            try
            {
                string strRedirectUrl = StrGetRelativeUrl(Page, "WrkSetng.aspx", null);
                Page.Response.Redirect(strRedirectUrl);
            }
            catch { }
        }
    }

    #endregion
}
