/*
 * Drives the workflow start form, where each load has the instantiation panel gather its K2 state
 * and shows a message and stops when that state is unusable. Otherwise it renders the process
 * fields or, when StartButton is posted with the exact value "Start", starts the workflow.
 * Starting adds the escaped originator comments to the instantiation data, copies the posted field
 * values into the process, calls Submit(true) and redirects to the list. Any exception is shown as
 * the default error plus the HTML-encoded first line of its message.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml.Serialization;
using SourceCode.SharePoint.Workflow.WebControls.Resources;
using SourceCode.Workflow.RuntimeServices.Objects;
using SourceCode.Xml;
using System.Xml;

namespace SourceCode.SharePoint.Workflow.WebControls
{
    public class K2InstantiationWebUserControl : System.Web.UI.UserControl
    {
        protected K2InstantiationPanel _k2InstantiationPanel;
        protected HtmlGenericControl divSolriVos;
        protected Label lblError;
        protected TextBox txtComments;
        protected TextBox txtProcessName;

		protected const string defaultError = "There was a problem connecting to the K2 Server.";
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
				_k2InstantiationPanel.OnLoad();

                if (HasError())
                {
                    return;
                }

                txtProcessName.Text = _k2InstantiationPanel.WorkflowName;

                // Compared case-sensitively, unlike the association form; a StartButton with any
                // other value neither saves nor renders the fields.
                string startButton = this.Page.Request.Params["StartButton"];

                if (startButton != null)
                {
                    if (startButton == "Start")
                    {
                        SaveData();
                    }
                }
                else
                {
                    LoadData();
                }
            }
            catch (Exception ex)
            {
				lblError.Text = defaultError + ":" + HttpUtility.HtmlEncode(ex.Message.Split('\n')[0]);
            }
        }

        /// <summary>
        /// Copies posted "&lt;name&gt;_datafield" values into the process. Data fields are keyed by
        /// Name, XML fields by their Text caption. An unknown field is skipped on its own
        /// silently.
        /// </summary>
        private bool SetK2DataFields()
        {
            //Function to assign correct DataField if the K2 process has changed since behind creating the initatiate.aspx.
            try
            {
				string xmlFieldsProcess = "";
				try {xmlFieldsProcess = _k2InstantiationPanel.K2Process.XmlFields["WI_ProcessFields"].Value;}catch{}
                string caption = "";
                string fieldName = "";
                string value = "";
                string XmlPath;

                // Nothing to assign when the process has no field XML; this still counts as
                // success.
                if (xmlFieldsProcess == string.Empty)
                    return true;

				XmlDocument xmlDoc = XmlExtensions.CreateXmlDocument(xmlFieldsProcess, false);
                					
				//Assign DataFields value
				try
				{
					// A missing Fields/DataFields node makes SelectSingleNode return null, and the
					// resulting exception skips the whole section. Example: a data field named
					// Amount takes the posted Amount_datafield value.
					foreach (XmlNode node in xmlDoc.SelectSingleNode("Fields/DataFields").ChildNodes)
					{
						try
						{
							fieldName = node.SelectSingleNode("Name").InnerXml;
							value = Page.Request.Params[fieldName + "_datafield"];
							_k2InstantiationPanel.K2Process.DataFields[fieldName].Value = value;
						}
						catch
						{ }
					}
				}
				catch
				{ }

				//Assign XmlFields value
				try
				{
					foreach (XmlNode node in xmlDoc.SelectSingleNode("Fields/XmlFields").ChildNodes)
					{
						try
						{
							fieldName = node.SelectSingleNode("Name").InnerXml;
							caption = node.SelectSingleNode("Text").InnerXml;
							// The posted value is written into the field's current XML at the
							// node's XPath, and the result replaces the field's value.
							value = Page.Request.Params[caption + "_datafield"];
							XmlPath = node.SelectSingleNode("XPath").InnerXml;

							_k2InstantiationPanel.K2Process.XmlFields[fieldName].Value = XmlHelper.SetXmlValue(_k2InstantiationPanel.K2Process.XmlFields[fieldName].Value, XmlPath, value);
						}
						catch
						{ }
					}
				}
				catch
				{ }
                return true;
            }
            catch
            {
                // Only a failure outside the per-section guards, such as building the XmlDocument,
                // ends up here; SaveData then throws.
                return false;
            }
        }

        private void LoadData()
        {
            try
            {
				string xmlFieldsProcess = "";
				try {xmlFieldsProcess = _k2InstantiationPanel.K2Process.XmlFields["WI_ProcessFields"].Value;} catch {}

                // Same choice as on the association form: saved association data first, falling
                // back to the process's own field XML when it renders nothing.
                if (_k2InstantiationPanel.AssociationData != string.Empty)
                {
                    divSolriVos.InnerHtml = GeneralHelper.GetDataFieldsFromString(_k2InstantiationPanel.AssociationData, false, _k2InstantiationPanel.K2Process);
                    if (divSolriVos.InnerHtml == string.Empty)
                        divSolriVos.InnerHtml = GeneralHelper.GetDataFieldsFromString(xmlFieldsProcess, true, _k2InstantiationPanel.K2Process);

                    txtComments.Text = GeneralHelper.GetComments(_k2InstantiationPanel.AssociationData);
                }
                else
                    divSolriVos.InnerHtml = GeneralHelper.GetDataFieldsFromString(xmlFieldsProcess, true, _k2InstantiationPanel.K2Process);
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void SaveData()
        {
            try
            {
                // SecurityElement.Escape keeps the comments well-formed inside the XML, e.g. "a<b"
                // becomes "a&lt;b". The fields are set before Submit(true) so the submitted
                // process already holds the posted values.
                _k2InstantiationPanel.InstantiationData = _k2InstantiationPanel.InstantiationData + "<OriginatorComments>" + System.Security.SecurityElement.Escape(txtComments.Text) + "</OriginatorComments>";
                if (!SetK2DataFields())
                    throw new InvalidOperationException("The process fields could not be assigned.");
                _k2InstantiationPanel.Submit(true);
                try
                {
                    // The redirect ends the request with a ThreadAbortException, which is
                    // swallowed so it is not reported as an error.
                    _k2InstantiationPanel.RedirectToList();
                }
                catch (System.Threading.ThreadAbortException)
                { }
            }
            catch (Exception)
            {
                throw;
            }
        }
        
        private bool HasError()
        {
            // Checks run in order and the first failure picks the message; an exception in any
            // check returns true with no message set.
            try
            {
                if (!_k2InstantiationPanel.IsConnectedToK2)
                {
					lblError.Text = Resource1.errorCurrentlyNotConnected;
                    return true;
                }

                if (!_k2InstantiationPanel.UserHasPersmissionsToStart)
                {
					lblError.Text = string.Format(Resource1.errorNoRights, _k2InstantiationPanel.LoggedOnUser(false));
					return true;
                }

                //Check that the Workflow Integration task forms is present in the tenant site.
                if (!_k2InstantiationPanel.IsWIFeaturesInstalled("7F7AEED4-C6C8-461f-8000-D3651C3F1141"))
                {
                    lblError.Text = Resource1.errorNotAllFormsInstalled;
                    return true;
                }

                if (!_k2InstantiationPanel.IsWIFeaturesInstalled("7F7AEED4-C6C8-461f-8000-D3651C3F1142"))
                {
                    lblError.Text = Resource1.errorNotAllFormsInstalled;
                    return true;
                }

                if (_k2InstantiationPanel.K2Process == null)
                {
					lblError.Text = Resource1.errorConnectionFailed; 
                    return true;
                }

                if (_k2InstantiationPanel.K2Process.Name == null)
                {
                    lblError.Text = Resource1.errorConnectionFailed;
                    return true;
                }

                if (_k2InstantiationPanel.K2Process.Name == string.Empty)
                {
                    lblError.Text = Resource1.errorConnectionFailed;
                    return true;
                }

                return false;
            }
            catch
            {
                return true;
            }
        }
    }
}
