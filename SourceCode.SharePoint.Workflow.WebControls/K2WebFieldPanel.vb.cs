/*
 * Renders one text input whose value is fetched from K2 every time Render runs, through
 * GetK2Value. The page must set the properties that call reads first: server name, workflow name,
 * serial number, field type and name, XmlNode, XPath and optionally User. The value is
 * attribute-encoded into the markup. LoadPostData reports a change only for a posted "Start", and
 * RaisePostDataChangedEvent does nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using SourceCode.Workflow.RuntimeServices.Functions;

namespace SourceCode.SharePoint.Workflow.WebControls
{

    /// <summary>
    /// Shows a single process field in a text input. SolriVoType "xml" reads an XML field and
    /// "data" reads a data field. Any other type shows an empty box.
    /// </summary>
    public class K2WebFieldPanel : WebControl, IPostBackDataHandler, IPostBackEventHandler
    {
        private string _k2WorkflowName;
        private string _k2ServerName;
        private string _k2ManagementServerName;
        private string _connectionString;
        private string _runtimeService;
        private string _solriVoType;
        private string _solriVoName;
        private string _XPath;
        private string _XmlNode;

        /// <summary>
        /// When non-empty, replaces the page user's identity as the user passed to K2.
        /// </summary>
        private string _user;
        /// <summary>
        /// Passed to the runtime service to pick the work item whose field is read.
        /// </summary>
        private string _serialNumber;


        public K2WebFieldPanel()
            : base()
        {
            base.Width = 100;
            base.Height = 100;
        }


        public string K2WorkflowName
        {
            get
            {
                return _k2WorkflowName;
            }
            set
            {
                _k2WorkflowName = value;
            }
        }

        /// <summary>
        /// Only the part before the first ':' is sent, so "myserver:1234" becomes "myserver".
        /// </summary>
        public string K2ServerName
        {
            get
            {
                return _k2ServerName;
            }
            set
            {
                _k2ServerName = value;
            }
        }

        public string K2ManagementServerName
        {
            get
            {
                return _k2ManagementServerName;
            }
            set
            {
                _k2ManagementServerName = value;
            }
        }

        public string ConnectionString
        {
            get
            {
                return _connectionString;
            }
            set
            {
                _connectionString = value;
            }
        }

        public string RuntimeService
        {
            get
            {
                return _runtimeService;
            }
            set
            {
                _runtimeService = value;
            }
        }

        /// <summary>
        /// Compared trimmed and case-insensitively with "xml" and "data"; a null value throws
        /// inside GetK2Value, which logs it and returns an empty string.
        /// </summary>
        public string SolriVoType
        {
            get
            {
                return _solriVoType;
            }
            set
            {
                _solriVoType = value;
            }
        }

        /// <summary>
        /// Data field name, used only when SolriVoType is "data".
        /// </summary>
        public string SolriVoName
        {
            get
            {
                return _solriVoName;
            }
            set
            {
                _solriVoName = value;
            }
        }

        /// <summary>
        /// Applied to the decoded XML field when SolriVoType is "xml"; if it selects nothing, the
        /// whole decoded value is shown.
        /// </summary>
        public string XPath
        {
            get
            {
                return _XPath;
            }
            set
            {
                _XPath = value;
            }
        }

        /// <summary>
        /// Name of the XML field requested when SolriVoType is "xml".
        /// </summary>
        public string XmlNode
        {
            get
            {
                return _XmlNode;
            }
            set
            {
                _XmlNode = value;
            }
        }

        public string User
        {
            get
            {
                return _user;
            }
            set
            {
                _user = value;
            }
        }

        public string SerialNumber
        {
            get
            {
                return _serialNumber;
            }
            set
            {
                _serialNumber = value;
            }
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
            // The value is fetched at render time, so each render makes a service call.
            string displayString = "<input "
                + " ID=\"" + this.UniqueID + "\""
                + " type=\"text\""
                + " Width=\"1000px\""
                + "  value=\""
                + HttpUtility.HtmlAttributeEncode(GetK2Value()) + "\" /> ";

            writer.Write(displayString);

        }

        public void RaisePostBackEvent(string eventArgument)
        {

        }

        public void RaisePostDataChangedEvent()
        {
            // Raise change events in response to the postback

        }

        public bool LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection values)
        {
            // Only an exact, case-sensitive "Start" under UniqueID counts as a change.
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
        /// Resolves the user, then fetches by type. "xml" fetches the XML field, decodes it, and
        /// returns the InnerXml at XPath. "data" fetches the named data field. Any other type
        /// returns an empty string. Exceptions are logged and whatever value was set before the
        /// failure is returned.
        /// </summary>
        private string GetK2Value()
        {
            string solriVoValue = string.Empty;

            try
            {
                object k2Connection = _runtimeService;

                string k2ServerUser = "";

                // The page's authenticated identity is the default and is overridden below only by
                // a non-empty User.
                k2ServerUser = Page.User.Identity.Name;

                if (User != null && User != string.Empty)
                {
                    k2ServerUser = User;
                }
                if (SolriVoType.ToLower().Trim().Equals("xml"))
                {
                    solriVoValue = SourceCode.Workflow.RuntimeServices.Functions.SharePointServiceFunctions.GetProcessXmlField(K2ServerName.Split(':')[0], K2WorkflowName, this.SerialNumber, this.XmlNode, k2ServerUser);

                    solriVoValue = EncryptionDecryption.decode(solriVoValue);

                    try
                    {
                        XmlDocument k2XDoc = new XmlDocument();

                        k2XDoc.LoadXml(solriVoValue);

                        solriVoValue = k2XDoc.SelectSingleNode(XPath).InnerXml;
                    }
                    catch
                    {
                        // If the decoded value isn't XML or XPath selects nothing, the whole
                        // decoded value is returned.
                        return solriVoValue;
                    }
                }

                // Checked separately from "xml", but one trimmed type can match only one of the
                // two branches.
                if (SolriVoType.ToLower().Trim().Equals("data"))
                {
                    solriVoValue = SourceCode.Workflow.RuntimeServices.Functions.SharePointServiceFunctions.GetProcessDataField(K2ServerName.Split(':')[0], K2WorkflowName, this.SerialNumber, SolriVoName, k2ServerUser);
                }
            }
            catch (Exception ex)
            {
                SourceCode.SharePoint.Workflow.WebControls.EventLogAssist.WriteWarningToLog("[K2WebFieldPanel:GetProcessData], " + ex.ToString());
            }

            return solriVoValue;
        }
    }
}
