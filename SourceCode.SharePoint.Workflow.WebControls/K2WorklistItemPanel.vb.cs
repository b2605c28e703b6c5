/*
 * Fetches and actions one worklist item through the runtime service functions. Every call sends
 * the host part of K2ServerName and a user, which is the User property when set and otherwise the
 * page identity. WorklistItem carries the item between calls: it is serialized out and replaced by
 * the deserialized reply. ActionWorkListItem sends whatever WorklistItem holds at that moment, so
 * fetching first and then editing the item is how the server's state reaches the action. Rendering
 * writes only a resource string.
 */
using System;
using System.Collections;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Microsoft.SharePoint;
using SourceCode.Workflow.RuntimeServices.Objects;
using SourceCode.Workflow.RuntimeServices.Functions;
using System.Xml;

namespace SourceCode.SharePoint.Workflow.WebControls
{
    /// <summary>
    /// Loads and actions one worklist item for a user, using the server host part of K2ServerName.
    /// </summary>
    public class K2WorklistItemPanel : WebControl, IPostBackDataHandler, IPostBackEventHandler
    {

        private string _k2WorkflowName;
        private string _k2ServerName;
        private string _k2ManagementServerName;
        private string _runtimeService;
        private string _user;

        /// <summary>
        /// Item state shared by the fetch and action methods. The constructor gives it a fresh
        /// K2Worklist, so Serialize has an object to work on even before any fetch.
        /// </summary>
        private K2Worklist _k2Worklist;


        public K2WorklistItemPanel()
            : base()
        {
            // Ints convert implicitly to Unit, so these set a 100 by 100 pixel size.
            base.Width = 100;
            base.Height = 100;
            WorklistItem = new K2Worklist();
        }

        #region "Public "
        public string K2WorkflowName
        {
            get { return _k2WorkflowName; }
            set { _k2WorkflowName = value; }
        }

        public string K2ServerName
        {
            get { return _k2ServerName; }
            set { _k2ServerName = value; }
        }

        public string K2ManagementServerName
        {
            get { return _k2ManagementServerName; }
            set { _k2ManagementServerName = value; }
        }

        public string RuntimeService
        {
            get { return _runtimeService; }
            set { _runtimeService = value; }
        }

        public string User
        {
            get { return _user; }
            set { _user = value; }
        }

        /// <summary>
        /// Passed only to the shared-user query in GetWorklistItem; ManagedUser is also read by
        /// GetManagedUserNode.
        /// </summary>
        public string SharedUser
        {
            get;
            set;
        }

        public string ManagedUser
        {
            get;
            set;
        }

        public K2Worklist WorklistItem
        {
            get { return _k2Worklist; }
            set { _k2Worklist = value; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
        }

        protected override void OnLoad(EventArgs a)
        {
            base.OnLoad(a);
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
        }

        protected override void CreateChildControls()
        {
            base.CreateChildControls();
        }

        protected override void Render(System.Web.UI.HtmlTextWriter writer)
        {
            string displayString = "";

            // Base rendering is not called, so only this resource markup is written, with no outer
            // tag, child controls or item data.
            displayString = Resources.Resource1.K2Logo;

            writer.Write(displayString);

        }

        public void RaisePostBackEvent(string eventArgument)
        {

        }

        public void RaisePostDataChangedEvent()
        {
        }

        public bool LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection values)
        {

            // True only when the value posted under this control's UniqueID is exactly "Start",
            // compared case-sensitively.
            if (values[this.UniqueID].Equals("Start"))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// This method has been depreciated.  Please use GetWorklistItem
        /// </summary>
        /// <param name="SerialNumber"></param>
        [Obsolete("Use SourceCode.SharePoint.Workflow.WebControls.K2WorklistItemPanel.GetWorklistItem")]
        public void GetWorkflistItem(string SerialNumber)
        {
            // Unlike GetWorklistItem, this skips the shared-user query, writes the page identity
            // to the log, and stores a non-empty SerialNumber on WorklistItem before fetching.
            try
            {
                string k2User = "";

                k2User = Page.User.Identity.Name;

                SourceCode.SharePoint.Workflow.WebControls.EventLogAssist.WriteInfoToLog("[K2WorklistItemPanel:User:ID], " + k2User);

                if (User != null && User != string.Empty)
                {
                    k2User = User;
                }

                string k2ServerMachine = K2ServerName;

                if (k2ServerMachine.Contains(":"))
                {
                    k2ServerMachine = K2ServerName.Split(':')[0];
                }

                // An empty SerialNumber keeps whatever serial WorklistItem already carries.
                if (SerialNumber != string.Empty)
                {
                    WorklistItem.SerialNumber = SerialNumber;
                }

                // The whole serialized item is sent, and the reply replaces WorklistItem.
                string k2Value = ClientEventServiceFunctions.GetWorkListItem(k2ServerMachine, k2User, WorklistItem.Serialize());

                WorklistItem = WorklistItem.DeSerialize(k2Value);
            }
            catch (Exception ex)
            {
                SourceCode.SharePoint.Workflow.WebControls.EventLogAssist.WriteWarningToLog("[K2WorklistItemPanel:GetWorkflistItem], " + ex.ToString());
            }
        }

        /// <summary>
        /// The User property, when set, replaces the page identity. If the shared-user query
        /// returns items, the first one is used. If it returns none, the item is fetched directly
        /// by its current serialized form. If it returns null, WorklistItem is left unchanged.
        /// </summary>
        public void GetWorklistItem(string SerialNumber)
        {
            try
            {
                string k2User = "";

                k2User = Page.User.Identity.Name;

                // Same user rule as the other methods: a null or empty User falls back to the page
                // identity.
                if (!String.IsNullOrEmpty(User))
                {
                    k2User = User;
                }

                string k2ServerMachine = K2ServerName;

                // Drops a ":port" suffix so only the host is passed. For example, "srv:5252" gives
                // "srv". A null K2ServerName throws here and is logged.
                if (k2ServerMachine.Contains(":"))
                {
                    k2ServerMachine = K2ServerName.Split(':')[0];
                }

                // The last argument is always empty here. Any exception from this call is logged,
                // and WorklistItem is left as it was.
                System.Collections.ArrayList worklistItems = SharePointServiceFunctions.GetWorkListSharedUsers(k2ServerMachine, k2User, SharedUser, ManagedUser, SerialNumber, string.Empty);

                if (worklistItems != null)
                {

                    if (worklistItems.Count == 0)
                    {
                        // SerialNumber is never written onto WorklistItem in this method, so this
                        // fallback fetch uses the serial WorklistItem already holds, not the
                        // argument.
                        WorklistItem = WorklistItem.DeSerialize(ClientEventServiceFunctions.GetWorkListItem(k2ServerMachine, k2User, WorklistItem.Serialize()));
                    }
                    else
                    {
                        // Only the first returned entry is deserialized, and any further matches
                        // are ignored.
                        WorklistItem = WorklistItem.DeSerialize(worklistItems[0].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                SourceCode.SharePoint.Workflow.WebControls.EventLogAssist.WriteWarningToLog("[K2WorklistItemPanel:GetWorklistItem], " + ex.ToString());
            }
            
        }

        /// <summary>
        /// Wraps ManagedUser in CDATA inside a ManagedUser element.
        /// </summary>
        private string GetManagedUserNode()
        {
            StringWriter stringWriter = new StringWriter();
            XmlTextWriter xTexWriter = new XmlTextWriter(stringWriter);

            xTexWriter.WriteStartElement("ManagedUser");
            xTexWriter.WriteCData(ManagedUser);
            xTexWriter.WriteEndElement();

            return stringWriter.ToString();
        }

        /// <summary>
        /// Sends the current WorklistItem, serialized, as the action. Failures are logged and passed
        /// on to the caller.
        /// </summary>
        public void ActionWorkListItem()
        {
            try
            {
                string k2User = "";

                k2User = Page.User.Identity.Name;


                if (User != null && User != string.Empty)
                {
                    k2User = User;
                }

                string k2ServerMachine = K2ServerName;

                if (k2ServerMachine.Contains(":"))
                {
                    k2ServerMachine = K2ServerName.Split(':')[0];
                }

                // The action is the full serialized item, so any changes made to WorklistItem
                // after the fetch are what the server receives.
                string k2Action = WorklistItem.Serialize();

         
                    // Nothing from this call is read back, and WorklistItem is not refreshed after
                    // the action.
                    ClientEventServiceFunctions.ActionWorkListItem(k2ServerMachine, k2User, k2Action);
               
            }
            catch (Exception ex)
            {
                SourceCode.SharePoint.Workflow.WebControls.EventLogAssist.WriteWarningToLog("[K2WorklistItemPanel:Submit], " + ex.ToString());
                // The log tag reads "Submit", not the method name. The bare throw keeps the
                // original stack trace for the caller.
                throw;
            }

        }

        #endregion
    }

}
