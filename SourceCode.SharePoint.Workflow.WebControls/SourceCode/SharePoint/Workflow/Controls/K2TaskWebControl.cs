using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.Workflow;

using SourceCode.SharePoint.Common;
using SourceCode.SharePoint.Workflow.WebControls;
using SourceCode.Workflow.Common;
using SourceCode.Workflow.RuntimeServices.Functions;
using SourceCode.Workflow.RuntimeServices.Objects;
using SourceCode.Xml;
using SourceCode.SharePoint.Features.Common;
using K2Worklist = SourceCode.Workflow.RuntimeServices.Objects.K2Worklist;

namespace SourceCode.SharePoint.Workflow.Controls
{
    /// <summary>
    /// A class used for rendering the workflow task information on an aspx page.
    /// </summary>
    public class K2TaskWebControl : WebControl
    {
        //this number will be returned in the event that the SPWorkflow 
        //cannot lock the task as it has been locked
        private const int lockedTaskErrorCode = -2146232832;

        //this number will be out if if two workflows or thread try to 
        //update the same workflow at the same time
        private const int saveConflictTaskErrorCode = -2130246326;

        #region Variables

        private SPList _list;
        private SPList _tasklist;
        private SPListItem _taskListItem;
        private SPListItem _listItem;
        private SPContentType _contentType;
        private SPWorkflow _workflow;
        public SPWeb _web;
        private bool _isContentTypeTemplate = false;
        private SPWorkflowAssociation _spWorkflowAssociation;
        private string _currentComments = "";
        private SPWorkflowAssociationCollection _spWorkflowAssociationCollection;
        private string _workflowName;

        //private variables for k2 properties
        private string _k2ManagementServerName = "";
        private string _k2ServerName = "";
        private string _k2RuntimeServiceUrl = "";
        private string _SerialNumber = "";
        private string _k2FullWorkflowName = "";
        private bool _UserHasPersmissionsToStart = true;
        private bool _WorklistFound;
        private bool _AllWorklistItemsAllocated = false;
        private bool _AllowedToOpenWorklist = true;
        private bool _IsConnectedToK2;

        //variables for the various initiation XML variables
        private string _instantiationData = "";
        private bool _taskHasBeenActioned = false;
        private string _taskData = "";
        private string _associationData = "";
        private K2Worklist _k2WorklistItem;
        private List<K2Worklist> _k2Worklist;
        private string _taskTitle = "";
       
        #endregion variables

        #region Constructors

        /// <summary>
        /// Initializes a new instance of K2TaskWebControl
        /// </summary>
        public K2TaskWebControl()
        {
            WorklistItem = new K2Worklist();
        }
    
        #endregion empty constructors

        #region Properties

        /// <summary>
        /// Indicates if the instance that K2 callbacks were called on is on a 
        /// content type (true) or simple list (false)
        /// </summary>
        public bool IsContentTypeTemplate
        {
            get { return _isContentTypeTemplate; }
            set { _isContentTypeTemplate = value; }
        }

        /// <summary>
        /// Gets or sets the content type of the SharePoint instance that the K2 call
        /// back occurred on
        /// </summary>
        public SPContentType ContentType
        {
            get { return _contentType; }
            set { _contentType = value; }
        }

        /// <summary>
        /// Gets or sets the list for the current web instance
        /// </summary>
        public SPList List
        {
            get { return _list; }
            set { _list = value; }
        }

        /// <summary>
        /// Gets or sets the task list for the current web instance
        /// </summary>
        public SPList TaskList
        {
            get { return _tasklist; }
            set { _tasklist = value; }
        }

        /// <summary>
        /// Gets or sets the list item in the list for the current web instance
        /// </summary>
        public SPListItem ListItem
        {
            get { return _listItem; }
            set { _listItem = value; }
        }

        /// <summary>
        /// Indicates if the user has permissions to start the process related to this workflow
        /// </summary>
        public bool UserHasPersmissionsToStart
        {
            get { return _UserHasPersmissionsToStart; }
            set { _UserHasPersmissionsToStart = value; }
        }

        /// <summary>
        /// Indicates whether the SmartObject Service couuld find the K2 worklist item
        /// </summary>
        public bool WorklistFound
        {
            get { return _WorklistFound; }
            set { _WorklistFound = value; }
        }

        /// <summary>
        /// Indicates if there are any worklist items available 
        /// via the currently connected K2 Server for the user who opens the task
        /// </summary>
        public bool AllWorklistItemsAllocated
        {
            get { return _AllWorklistItemsAllocated; }
            set { _AllWorklistItemsAllocated = value; }
        }

        /// <summary>
        /// Indicates if the logged on user is allowed to work on the Worklist that 
        /// was requested from the smartoject server
        /// </summary>
        public bool AllowedToOpenWorklist
        {
            get { return _AllowedToOpenWorklist; }
            set { _AllowedToOpenWorklist = value; }
        }

        /// <summary>
        /// Indicates if the web application is capable of access the k2 serevr
        /// </summary>
        public bool IsConnectedToK2
        {
            get { return _IsConnectedToK2; }
            set { _IsConnectedToK2 = value; }
        }

        /// <summary>
        /// Indicates if the correct parameters have been passed in the query string
        /// </summary>
        public bool HasCorrectQueryStringParameters
        {
            get { return (Page.Request.QueryString["List"] != null); }
        }

        /// <summary>
        /// Gets or sets the current comments for the response information
        /// </summary>
        public string CurrentComments
        {
            get { return _currentComments; }
            set { _currentComments = value; }
        }

        /// <summary>
        /// Gets or sets the instantiation data data
        /// from the O3 initiation process
        /// </summary>
        public string InstantiationData
        {
            get { return _instantiationData; }
            set { _instantiationData = value; }
        }

        /// <summary>
        /// Indicates whether the workItem contained with the 
        /// current instance has been actioned
        /// </summary>
        public bool TaskHasBeenActioned
        {
            get { return _taskHasBeenActioned; }
            set { _taskHasBeenActioned = value; }
        }

        /// <summary>
        /// Gets or sets additional task data that will
        /// be saved back to K2 after an actioning operatio is performed
        /// </summary>
        public string TaskData
        {
            get { return _taskData; }
            set { _taskData = value; }
        }

        /// <summary>
        /// Gets the association data of the instantiated association template.
        /// The format of the data will depend on the data specified at the time of
        /// design.
        /// </summary>
        public string AssociationData
        {
            get { return _associationData; }
            set { _associationData = value; }
        }

        public string TaskTitle
        {
            get { return _taskTitle; }
            set { _taskTitle = value; }
        }
  
        /// <summary>
        /// Gets or sets the current task item in which the K2 call back occurred
        /// </summary>
        public SPListItem TaskItem
        {
            get { return _taskListItem; }
            set { _taskListItem = value; }
        }
        /// <summary>
        /// Gets or sets the current workflow association into which the K2 call back occurred
        /// </summary>
        public SPWorkflowAssociation AssociationTemplate
        {
            get { return _spWorkflowAssociation; }
            set { _spWorkflowAssociation = value; }
        }

        /// <summary>
        /// Gets or sets the current workflow into which the K2 call back occurred
        /// </summary>
        public SPWorkflow Workflow
        {
            get { return _workflow; }
            set { _workflow = value; }
        }

        /// <summary>
        /// Gets or sets the serial number for the K2 process that injected this 
        /// SharePoint Workflow
        /// </summary>
        public string SerialNumber
        {
            get { return _SerialNumber; }
            set { _SerialNumber = value; }
        }

        /// <summary>
        /// Gets who is assigned to this wokflow so far
        /// </summary>
        public string AssignedTo
        {
            get
            {
                try
                {
                    return GetExtendedProp("AssignedToUser");
                }
                catch
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Gets the name of the logged on user in From DOMAIN\USERNAME form
        /// </summary>
        public string LoggedOnUser(bool appendIssuerIfFormsAuth)
        {
            var userEntity = Security.ResolveEntity(Web);

            return BuildUserString(userEntity, appendIssuerIfFormsAuth);
         }

        /// <summary>
        /// Gets the entity of the logged on user
        /// </summary>
        public Security.Entity LoggedOnUser()
        {
            return Security.ResolveEntity(Web);
        }

        /// <summary>
        /// Returns the Managed Service user account parameter from the QueryString. 
        /// </summary>
        /// <returns></returns>
        private string ManagedUser()
        {
            var username = string.Empty;
            if (Page.Request != null && Page.Request.QueryString["ManagedUser"] != null)
            {
                username = Page.Request.QueryString["ManagedUser"];
            }
            else if (string.IsNullOrEmpty(username) && Page.Request != null && Page.Request.UrlReferrer != null)
            {
                var queryString = HttpUtility.ParseQueryString(Page.Request.UrlReferrer.Query.TrimStart('?'));
                if(!string.IsNullOrEmpty(queryString["ManagedUser"]))
                    username = queryString["ManagedUser"].Trim();
            }

            return username;
        }
        
        /// <summary>
        /// Returns the ManagedUser Node
        /// </summary>
        /// <returns></returns>
        private string GetManagedUserNode()
        {
            var sw = new StringWriter();
            var xw = new XmlTextWriter(sw);

            xw.WriteStartElement("ManagedUser");
            xw.WriteCData(ManagedUser());
            xw.WriteEndElement();

            return sw.ToString();
        }


        /// <summary>
        /// Builds the username string from a User Entity
        /// </summary>
        /// <param name="userEntity">Entity to resolve.</param>
        /// <param name="appendIssuerIfFormsAuth"></param>
        /// <returns>String of username.</returns>
        private string BuildUserString(Security.Entity userEntity, bool appendIssuerIfFormsAuth)
        {
            return !appendIssuerIfFormsAuth ? userEntity.Name : userEntity.OriginalIssuerPipeName;
        }

        /// <summary>
        /// Indicates if the user is a windows user
        /// </summary>
        /// <returns></returns>
        public bool IsWindowsUser(Security.Entity userEntity)
        {
            return (userEntity.OriginalIssuer == null || userEntity.OriginalIssuer.ToUpper() == "WINDOWS");
        }

        /// <summary>
        /// Gets the start date of the current workflow instance
        /// </summary>
        public string ProcessStartDate
        {
            get
            {
                return _taskListItem["StartDate"].ToString();
            }
        }

        /// <summary>
        /// Indicates if the process is completed
        /// </summary>
        public string ProcessStatus
        {
            get
            {

                return !TaskStatus.Equals("Complete", StringComparison.Ordinal) ? "Active" : "Completed";
            }
        }

        /// <summary>
        /// Gets the task status of the current worklist item
        /// </summary>
        public string TaskStatus
        {
            get
            {
                try
                {
                    return GetExtendedProp("TaskStatus");
                }
                catch
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Gets the current activity of the worklist item
        /// </summary>
        public string K2ActivityName
        {
            get
            {
                try
                {
                    return GetExtendedProp("ActivityName");
                }
                catch
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Gets the event name of the worklist item
        /// </summary>
        public string K2EventName
        {
            get
            {
                try
                {
                    return GetExtendedProp("EventName");
                }
                catch
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Gets the link to the core workflow item
        /// </summary>
        public string WorkflowItemLink
        {
            get
            {
                try
                {
                    return _taskListItem["WorkflowLink"].ToString().Split(new char[] { ',' })[0].ToString();
                }
                catch
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Gets or sets the URL to the K2 Runtime service (IP installation)
        /// </summary>
        public string K2RuntimeServiceUrl
        {
            get { return _k2RuntimeServiceUrl; }
            set { _k2RuntimeServiceUrl = value; }
        }

        /// <summary>
        /// Gets or sets the name of the currently running K2 process
        /// </summary>
        public string K2WorkflowNameFull
        {
            get { return _k2FullWorkflowName; }
            set { _k2FullWorkflowName = value; }
        }

        /// <summary>
        /// Gets the full name of the connected K2 server
        /// </summary>
        public string K2Server
        {
            get { return _k2ServerName; }
            set { _k2ServerName = value; }
        }

        /// <summary>
        /// Gets the full name of the connected K2 management server
        /// </summary>
        public string K2ManagementServer
        {
            get { return _k2ManagementServerName; }
            set { _k2ManagementServerName = value; }
        }


        /// <summary>
        /// Gets or sets the name of the currently running K2 process
        /// </summary>
        public string K2WorkflowTemplateFullName
        {
            get { return _k2FullWorkflowName; }
            set { _k2FullWorkflowName = value; }
        }

        /// <summary>
        /// Gets the current worklist item (when the object was created by serializing the object)
        /// </summary>
        public K2Worklist WorklistItem
        {
            get { return _k2WorklistItem; }
            set { _k2WorklistItem = value; }
        }

        /// <summary>
        /// Gets the current worklist (when the object was created by serializing the object).
        /// </summary>
        public List<K2Worklist> Worklist
        {
            get { return _k2Worklist; }
            set { _k2Worklist = value; }
        }

        /// <summary>
        /// Gets the web instance in which the K2 callback occured
        /// </summary>
        public SPWeb Web
        {
            get { return _web; }
        }

        #endregion Properties

        #region Component Steps

        /// <summary>
        /// Loads the control data
        /// </summary>
        public void OnLoad()
        {
            LoadControlData();
        }

        /// <summary>
        /// Loads the control data
        /// </summary>
        private void LoadControlData()
        {
            try
            {
                if (HasCorrectQueryStringParameters)
                {
                    WorklistItem = new K2Worklist();

                    SetWeb();

                    base.OnLoad(null);

                    //Load the task item in order to start populating the 
                    //important variables
                    LoadTaskItem();

                    //start getting the k2 variables for the process , and also load 
                    //the task item.
                    PopulateK2Variables();

                }
            }
            catch (Exception err)
            {
                //write to the event log
                var errorText = "[K2TaskWebControl:OnLoad], " + err;
                EventLogAssist.WriteErrorToLog(errorText);
                throw new Exception(errorText);
            }
        }

        /// <summary>
        /// This method will be called prior to rendering
        /// the control
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
        }
 
        /// <summary>
        /// This method will be called prior to rendering
        /// the control
        /// </summary>
        public void OnPreRender()
        {
            try
            {
                //Create the worklist item if it does not exist
                if (WorklistItem == null)
                {
                    WorklistItem = new K2Worklist();
                }

                SetWeb();

                if (_spWorkflowAssociationCollection != null && _spWorkflowAssociationCollection.Count != 0)
                {
                     _associationData = _spWorkflowAssociationCollection[0].AssociationData;
                }

            }
            catch (Exception err)
            {
                //write to the event log
                var errorText = "[K2TaskWebControl:OnPreRender], " + err;
                EventLogAssist.WriteErrorToLog(errorText);
                throw new Exception(errorText);
            }
       

        }

        /// <summary>
        /// Loads the instance data of the task
        /// </summary>
        private string GetInstanceData()
        {
            //Define a variable to hold the completele initiation data
            try
            {
                string curXML = GetExtendedProp("InstanceData");
                curXML = curXML.Replace("&lt;", "<");
                curXML = curXML.Replace("&gt;", ">");
                curXML = curXML.Replace("&quot;", "\"");

                if(!string.IsNullOrEmpty(curXML))
                {
                    var xmldoc = new XmlDocument();
                    xmldoc.LoadXml(curXML);
                    
                    var originatorCommentsNode = xmldoc.SelectSingleNode("WorkflowData/InstanceData/K2WorkflowIntegrationInstanceData/OriginatorComments");
                    if(originatorCommentsNode != null)
                    {
                        var originatorComments = XmlConvert.DecodeName(originatorCommentsNode.InnerText);
                        xmldoc.SelectSingleNode("WorkflowData/InstanceData/K2WorkflowIntegrationInstanceData/OriginatorComments").InnerText = originatorComments;
                    }
                    
                    curXML = xmldoc.SelectSingleNode("WorkflowData/InstanceData").InnerXml;
                }
                
                return (curXML);
            }
            catch (Exception gex)
            {
                var errorText = "[K2TaskWebControl:GetInstanceData], " + gex;
                EventLogAssist.WriteWarningToLog(errorText);
                return string.Empty;
            }
        }

         
        /// <summary>
        /// Gets a specificed prop form the task properties
        /// </summary>
        /// <param name="PropName"></param>
        /// <returns></returns>
        private string GetExtendedProp(string PropName)
        {
            var taskProperties = SPWorkflowTask.GetExtendedPropertiesAsHashtable(_taskListItem);
            if (taskProperties.Contains(PropName))
                return taskProperties[PropName].ToString();
            return string.Empty;
        }


        /// <summary>
        /// A method used to evaluate passed exceptions to to understand what the proble is 
        /// </summary>
        /// <param name="ex"> The exception passed </param>
        private void EvaluateException(Exception ex)
        {
            try
            {
                //evalute the worklist had not been found
                //maybe the task does not have permission to open the worklist
                if(ex.Message.ToLower().Contains("does not have permissions to start the process"))
                {
                    UserHasPersmissionsToStart = false;
                }

                //Evalute if the k2 server is not reachable
                if (ex.Message.ToLower().Contains("send failed with error"))
                {
                    IsConnectedToK2 = false;
                }

                //Evaluate if the user was not aloowed to open the worklist
                if (ex.Message.ToLower().Contains("is not allowed to open the worklist "))
                {
                    AllowedToOpenWorklist = false;
                }

                //Evaluate if all the worklist items have been allocated to others
                if (ex.Message.ToLower().Contains("all worklist items have been allocated"))
                {
                    AllWorklistItemsAllocated = true;
                }

                if (ex.Message.ToLower().Contains("worklist item not found"))
                {
                    WorklistFound = false;
                }
            }
            catch (Exception)
            {
             
                throw;
             
            }
        }

        /// <summary>
        /// Evaluates if a field exists on an SPListItem
        /// </summary>
        /// <param name="listItem"></param>
        /// <param name="fieldName"></param>
        /// <returns>True if the field exists</returns>
        static bool FieldExists(SPListItem listItem, string fieldName)
        {
            try
            {
                var fieldNumber = listItem.Fields.Count;
                for (var i = 0; i < fieldNumber; i++)
                {
                    if (listItem.Fields[i].Title == fieldName)
                        return true;
                }
                return false;
            }
            catch (Exception exc)
            {
                EventLogAssist.WriteWarningToLog("[K2TaskWebControl:FieldExists], " + exc);
                return false;
            }
        }

        /// <summary>
        /// Gets the K2 worklist item
        /// The method may throw a task exception
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void GetK2Process(string SerialNumber)
        {
            //set the default propeties for permissoins to luser=ccess the process, worklist item being locked, worklist not found and connected to 
            UserHasPersmissionsToStart = true;
            IsConnectedToK2 = true;
            AllowedToOpenWorklist = true;
            AllWorklistItemsAllocated = false;
            WorklistFound = true;

            try
            {
                //append the port if needed
                var k2ServerName = GeneralHelper.ServerName(K2Server);
                if (SerialNumber != string.Empty)
                    WorklistItem.SerialNumber = SerialNumber;
                
                //Need to cater for the difference in prefix for shared worklist appraoch
                var Response = SharePointServiceFunctions.GetWorkListSharedUsers(k2ServerName, LoggedOnUser(true), string.Empty, ManagedUser(), SerialNumber, string.Empty);

                //Create a new list to hold the worklist items
                Worklist = new List<K2Worklist>();

                //Response should contain a list arraylist list items signifying multiple users listed for the worklist item
                if (Response != null)
                {
                    //there are results to be returned. If there is more than 1, iterate through the list and allow for the final redirect.
                    if (Response.Count >= 1)
                    {
                        foreach (string result in Response)
                        {
                            var ItemTracker = new K2Worklist();
                            var deserialisedObject = ItemTracker.DeSerialize(result);
                            Worklist.Add(deserialisedObject);
                            WorklistItem = null;
                        }
                    }
                    else //make the original call with only one parameter - handle with MS callbacks
                    {
                        var Result = ClientEventServiceFunctions.GetWorkListItem(K2Server, LoggedOnUser(true), WorklistItem.Serialize());
                        WorklistItem = WorklistItem.DeSerialize(Result);
                    }
                }

                //get the worklist item if there is 1 or more
                if (Worklist.Count >= 1)
                {
                    WorklistItem = Worklist[0];
                }
            }
            catch (Exception exc)
            {
                EvaluateException(exc);
                EventLogAssist.WriteWarningToLog("[K2TaskWebControl:GetWorkflistItem], " + exc);
                throw exc;
            }

        }

        /// <summary>
        /// A method used to load the worklist item and open it for another user
        /// </summary>
        /// <param name="AllocatedUser"> The name of the user to open the worklist item for</param>
        /// <param name="SerialNumber"> The serial number of the worklist item</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void OpenK2WorklistItemForUser(string AllocatedUser, string SerialNumber)
        {
            try
            {
                //opens the worklist item as a user

                //append the port if needed
                var k2ServerName = GeneralHelper.ServerName(K2Server);
                if (SerialNumber != string.Empty)
                    WorklistItem.SerialNumber = SerialNumber;
                var Response = SharePointServiceFunctions.GetWorkListSharedUsers(k2ServerName, LoggedOnUser(true), AllocatedUser, SerialNumber, "Open");
            }
            catch (Exception exc)
            {
                EvaluateException(exc);
                EventLogAssist.WriteWarningToLog("[K2TaskWebControl:GetWorkflistItem], " + exc);
            }
        }

        public bool IsLegacy()
        {
            var templateName = this.AssociationTemplate.BaseTemplate.Name;

            return (!templateName.Equals("K2 (IP) SharePoint Workflow Integration", StringComparison.InvariantCultureIgnoreCase) 
                && (!templateName.Equals("K2 (ASPX) SharePoint Workflow Integration", StringComparison.InvariantCultureIgnoreCase)));
        }

        /// <summary>
        /// Populates the K2 variables from the integration item of the workflow
        /// and loads the K2 process.
        /// </summary>
        private void PopulateK2Variables()
        {
            //Define a variable to hold the completele intiation data
            try
            {
                //Need to cater for legacy workflows
                var templateName = string.Empty;
                if (IsLegacy())
                    templateName = this.AssociationTemplate.BaseTemplate.Name;

                var wfInfo = new K2IntegrationItem();

                //content types need to all walk up the tree to get the k2 content type
                if(IsContentTypeTemplate)
                {
                    SPContentType content = ContentType;

                    for (; content != null && content.Parent != null; content = content.Parent)
                    {
                        if (content.Id.Equals(content.Parent.Id) | wfInfo.ProcFullName != null)
                            break;

                        wfInfo = GeneralHelper.GetIntegrationItemForK2Workflow(content.ParentWeb, templateName, "Workflow Integration", AssociationTemplate.ParentAssociationId);
                    }
                }
                else
                {
                    wfInfo = GeneralHelper.GetIntegrationItemForK2Workflow(List.ParentWeb, templateName, "Workflow Integration", AssociationTemplate.Id);
                }

                if (wfInfo.ProcFullName != null)
                {
                    SerialNumber = GetExtendedProp("SerialNr");
                    _k2FullWorkflowName = wfInfo.ProcFullName;
                    _k2RuntimeServiceUrl = wfInfo.SharePointRuntimeServiceSiteURL;
                    _k2ManagementServerName = wfInfo.K2ManagementServerName;
                    _k2ServerName = wfInfo.K2ServerName;
                    GetK2Process(SerialNumber);
                }
                else
                {
                    throw new Exception("Cannot find process");
                }

               wfInfo = null;
                   
            }
            catch (Exception err)
            {
                //write to the event log
                var errorText = "[K2TaskWebControl:PopulateK2Variables], " + err;
                EventLogAssist.WriteErrorToLog(errorText);
                throw new Exception(errorText);
            }
        }

        private void LoadTaskItem()
        {
            //Define a variable to hold the completele intiation data
            try
            {
                string tasklistid = Page.Request.QueryString["List"];
                if (tasklistid != null && tasklistid.Equals(string.Empty) == false)
                {
                    string taskID = Page.Request.Params["ID"];

                    if (tasklistid != null) _tasklist = Web.Lists[new Guid(tasklistid)];
                    _taskListItem = _tasklist.GetItemById(Convert.ToInt32(taskID));

                    _workflowName = (string)_taskListItem["WorkflowName"];
                    _taskTitle = (string)_taskListItem["Title"];

                    //find a the workflow instance  URI
                    var WorkflowInstanceId = (string)_taskListItem["WorkflowInstanceID"];

                    if (WorkflowInstanceId != null)
                    {
                        var WorkflowInstance = new Guid(WorkflowInstanceId);
                        _workflow = new SPWorkflow(((K2TaskWebPage)Page).Web, WorkflowInstance);

                        _listItem = _workflow.ParentItem;
                        _list = _workflow.ParentList;
                    }

                    try
                    {
                        _spWorkflowAssociationCollection = _workflow.ParentList.WorkflowAssociations;
                    }
                    catch (NullReferenceException)
                    {
                        throw new SPException("The association has no parent");
                    }

                    try
                    {
                        _instantiationData = GetInstanceData();
                    }
                    catch
                    {
                        _instantiationData = string.Empty;
                    }



                    //check the workflow is not on the contenttype
                    _spWorkflowAssociation = _list.WorkflowAssociations[_workflow.AssociationId];
                    if (_spWorkflowAssociation == null)
                    {
                        IsContentTypeTemplate = true;
                        ContentType = _listItem.ContentType;
                        _spWorkflowAssociation = ContentType.WorkflowAssociations[_workflow.AssociationId];
                    }
                }
            }
            catch (Exception err)
            {
                //write to the event log
                var errorText = "[K2TaskWebControl:OnLoad], " + err;
                EventLogAssist.WriteErrorToLog(errorText);
                throw new Exception(errorText);
            }
        }

        private void SetWeb()
        {
            try
            {
                _web = ((K2TaskWebPage)Page).Web;
            }
            catch (Exception err)
            {
                //write to the event log
                var errorText = "[K2TaskWebControl:SetWeb], " + err;
                EventLogAssist.WriteErrorToLog(errorText);
                throw new Exception(errorText);
            }
        }

        /// <summary>
        /// A method used to get the task data
        /// </summary>
        /// <param name="AppendK2Worklist"></param>
        /// <returns></returns>
        private string GetTaskData(bool AppendK2Worklist)
        {
            var clientTaskData = TaskData;
            TaskData = "<TaskData>";
            if (AppendK2Worklist)
            {
                TaskData += "<WorklistItem>";
                var SecureQueryString = new SecureQueryString();
                var Serialte = WorklistItem.Serialize();
                var SerializeSecure = SecureQueryString.encrypt(Serialte);
                TaskData += SerializeSecure;
                TaskData += "</WorklistItem>";
                TaskData += GetManagedUserNode();
            }
            TaskData += clientTaskData;
            TaskData += "</TaskData>";
            return TaskData;
        }

        /// <summary>
        /// A method used to create a hastable from the passed parameters
        /// </summary>
        /// <param name="ActionToExecute">Pass action to K2</param>
        /// <param name="AppendK2Worklist">indicate if you wish to pass the k2worklist to k2workflow via hte hashtable</param>
        /// <returns></returns>
        public Hashtable GetTaskHashTable(string ActionToExecute, bool AppendK2Worklist)
        {
            var hsTable = new Hashtable();

            if (!GetExtendedProp("ActivityInstanceType").ToLower().Equals("singleinstance"))
            {
                hsTable["IsFinish"] = "true";
                hsTable["TaskStatus"] = "Complete";
            }
                
            hsTable["ActionResult"] = ActionToExecute;
            hsTable["CurrentComments"] = CurrentComments;
            hsTable["TaskData"] = GetTaskData(AppendK2Worklist);
            return hsTable;
        }

        /// <summary>
        /// A method used to redirect user to the list it was before
        /// </summary>
        public virtual void RedirectToList()
        {
            try
            {
                SPUtility.Redirect(_list.DefaultViewUrl, SPRedirectFlags.Static, System.Web.HttpContext.Current);
            }
            catch (System.Threading.ThreadAbortException)
            {
                //Ignore this as we are closing the windows anyway, 
                //we can therefore indicate that we are now ready to review the request
            }
        }

        /// <summary>
        /// The exposed method used to action the K2 Workflist Item
        /// </summary>
        /// <param name="ActionToExecute"> The name of the outcome to fire</param>
        public virtual void ActionWorkListItem(string ActionToExecute, bool AppendK2Worklist)
        {
            string clientEventScheduleVersionStr = string.Empty;
            
            if (SPWorkflowTask.GetExtendedPropertiesAsHashtable(_taskListItem).Contains("ClientEventScheduleVersion"))
            {
                clientEventScheduleVersionStr = SPWorkflowTask.GetExtendedPropertiesAsHashtable(_taskListItem)["ClientEventScheduleVersion"].ToString();
            }

            if (clientEventScheduleVersionStr.Equals(string.Empty))
                AlterSPWorkflowTask(ActionToExecute, AppendK2Worklist);
            else
                ActionK2WorkflistItem(ActionToExecute, AppendK2Worklist);
        }


        /// <summary>
        /// A method used to action the native call of the sharepoitn workflwo task. 
        /// </summary>
        /// <param name="ActionToExecute"></param>
        /// <param name="AppendK2Worklist"></param>
        private void AlterSPWorkflowTask(string ActionToExecute, bool AppendK2Worklist)
        {
            EventLogAssist.WriteInfoToLog("[K2TaskWebControl:AlterSPWorkflowTask, Start");
            //if the Action to excute is blank then just go back to the windows 
            //and do nothing

            if (ActionToExecute != null && ActionToExecute == string.Empty) return;

            EventLogAssist.WriteInfoToLog("[K2TaskWebControl:TaskHasBeenActioned = " + TaskHasBeenActioned);
            try
            {
                if (!TaskHasBeenActioned)
                {
                    EventLogAssist.WriteInfoToLog("[K2TaskWebControl: AlterTask Run");

                    var isCompleted = true;
                    if (_taskListItem.Fields.ContainsField("Status"))
                    {
                        isCompleted = ((string)_taskListItem["Status"]).Equals(SPWorkItemStatus.Completed.ToString(), StringComparison.InvariantCultureIgnoreCase);
                    }


                    var isBusy = Common.Workflow.IsSPWorkflowBusy(Workflow, string.Empty);

                    if (!isCompleted)
                    {
                        var lockIssue = false;

                        if (isBusy)
                        {
                            lockIssue = true;
                        }
                        else
                        {
                            try
                            {
                                SPWorkflowTask.AlterTask(_taskListItem, GetTaskHashTable(ActionToExecute, AppendK2Worklist), true);
                            }
                            catch (SPException error)
                            {
                                if (error.ErrorCode == lockedTaskErrorCode || error.ErrorCode == saveConflictTaskErrorCode)
                                {
                                    EventLogAssist.WriteWarningToLog($"AlterSPWorkflowTask: Task Item Locked :{_taskListItem.ID} ");
                                    lockIssue = true;
                                }
                                else
                                {
                                    throw;
                                }
                            }
                        }

                        if (lockIssue)
                        {

                            var spData = new WorkflowData(Workflow.InstanceId, Guid.Empty, string.Empty);
                            spData.K2SPWorkItemType = K2SPWorkItemType.MessageBus;

                            using (var spObject = new Common.SPObject())
                            {
                                spObject.SPSite = Web.Site;
                                spObject.SPWeb = Web;
                                spObject.SPList = TaskList;
                                spObject.SPListItem = ListItem;
                                spObject.SPWorkflow = Workflow;

                                Common.Workflow.AddWorkItemForK2WorkflowFailover(spObject, DateTime.UtcNow, K2SPWorkItemJobDefinition.WorkItemTypeId, true, Guid.Empty, K2SPWorkItemJobDefinition.BatchId, spObject.SPWorkflow.Author, null, spData.GetXML(), Guid.Empty);
                            }
                        }
                    }

                    TaskHasBeenActioned = true;

                    EventLogAssist.WriteInfoToLog("[K2TaskWebControl:AlterSPWorkflowTask, Complete");
                }
            }
            catch (Exception err)
            {
                //write to the event log
                EventLogAssist.WriteWarningToLog("[K2TaskWebControl:ActionWorkListItem], " + err);
                throw err;
            }
        }


        /// <summary>
        /// A method used to action a K2 workflist item
        /// </summary>
        /// <param name="ActionToExecute">Name of the outcome to execute</param>
        /// <param name="AppendK2Worklist">To append the workflist item xml or not</param>
        private void ActionK2WorkflistItem(string ActionToExecute, bool AppendK2Worklist)
        {
            var userEntity = LoggedOnUser();

            string comments;
            using (var collector = new CommentsCollector())
            {
                collector.SerialNumber = SerialNumber;
                comments = collector.BuildCommentBlock(BuildUserString(userEntity, false), ActionToExecute, CurrentComments, IsWindowsUser(userEntity));
            }
            //Call the webservice to open it and action it as the person assigned to it.
            SharePointServiceFunctions.ActionWFIntegrationWLI(K2Server, SerialNumber, ActionToExecute, string.Empty, true, GetTaskData(AppendK2Worklist), comments, LoggedOnUser(true));
        }
        #endregion
    }
}
