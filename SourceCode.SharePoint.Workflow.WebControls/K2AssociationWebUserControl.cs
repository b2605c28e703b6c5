/*
 * Hosts the workflow association form. Each load has the panel gather its K2 state, and stops with
 * a message in lblError when that state is unusable. Otherwise it either renders the process
 * fields for editing or saves what was posted. An OkButton value of "ok" in any case saves the
 * association data and redirects, no OkButton at all renders the form, and any other OkButton
 * value does neither. Any exception raised on the way is shown as the default error plus the first
 * line of its message.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using SourceCode.SharePoint.Workflow.WebControls.Resources;

namespace SourceCode.SharePoint.Workflow.WebControls
{
	public class K2AssociationWebUserControl : System.Web.UI.UserControl
	{
		protected K2AssociationPanel K2AssociationPanel;
		protected HtmlGenericControl divSolriVos;
		protected TextBox txtWorkflowName;
		protected TextBox txtComments;
		protected Label lblError;

		protected const string defaultError = "There was a problem connecting to the K2 Server.";
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {

                // The panel must load first, since HasError and every later step read the state it
                // fills.
                K2AssociationPanel.OnLoad();

                if (HasError())
                {
                    return;
                }

                txtWorkflowName.Text = K2AssociationPanel.WorkflowName;

				string okButton = this.Page.Request.Params["OkButton"];

                if (okButton != null)
                {
                    if (okButton.ToLower() == "ok")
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
				// Only the text before the first '\n' is kept, and it is HTML-encoded because it
				// goes into the page as label text.
				lblError.Text = defaultError + ":" + HttpUtility.HtmlEncode(ex.Message.Split('\n')[0]);
            }		
        }

        private void LoadData()
        {
            try
            {
				string xmlFieldsProcess = "";
				// A missing WI_ProcessFields field, or a null process, just leaves the XML empty.
				try {xmlFieldsProcess = K2AssociationPanel.K2Process.XmlFields["WI_ProcessFields"].Value;}catch{}

                // Saved association data is preferred; if it yields no field markup, the process's
                // own field XML is rendered instead, with the flag set to true.
                if (K2AssociationPanel.AssociationData != string.Empty)
                {
                    divSolriVos.InnerHtml = GeneralHelper.GetDataFieldsFromString(K2AssociationPanel.AssociationData, false, K2AssociationPanel.K2Process);
                    if (divSolriVos.InnerHtml == string.Empty)
						divSolriVos.InnerHtml = GeneralHelper.GetDataFieldsFromString(xmlFieldsProcess, true, K2AssociationPanel.K2Process);

                    txtComments.Text = GeneralHelper.GetComments(K2AssociationPanel.AssociationData);
                }
                else
					divSolriVos.InnerHtml = GeneralHelper.GetDataFieldsFromString(xmlFieldsProcess, true, K2AssociationPanel.K2Process);
            }
            catch (Exception )
            {
                throw;
            }
        }

        private void SaveData()
        {
            try
            {
                //Gets initiation and Association XML that should be saved.
                string xmlFieldsProcess = "";
                try { xmlFieldsProcess = K2AssociationPanel.K2Process.XmlFields["WI_ProcessFields"].Value; } 
                catch {}
                // The association data is built from the process field XML, the posted comments
                // and the page, and must be stored on the panel before Submit is called.
                string associationData = GeneralHelper.GetAssociationData(xmlFieldsProcess, txtComments.Text, K2AssociationPanel.K2Process, this.Page);
                
				K2AssociationPanel.AssociationData = associationData;
                K2AssociationPanel.Submit();
				K2AssociationPanel.RedirectToWorkflowSettingsPage();
			}
				
            catch (Exception )
            {
                throw;
            }
        }

        private bool HasError()
        {
            // Checks run in order and the first failing one picks the message; an exception in any
            // check returns true without setting a message.
            try
            {
                if (!K2AssociationPanel.IsConnectedToK2)
                {
					lblError.Text = Resource1.errorCurrentlyNotConnected;
                    return true;
                }

                if (!(K2AssociationPanel.UserHasPersmissionsToStart))
                {
					lblError.Text = string.Format(Resource1.errorNoRights, K2AssociationPanel.LoggedOnUser(false));
                    return true;
                }

                if (K2AssociationPanel.K2Process == null)
                {
					lblError.Text = Resource1.errorConnectionFailed;
                    return true;
                }

                if (K2AssociationPanel.K2Process.Name == null)
                {
					lblError.Text = Resource1.errorConnectionFailed;
                    return true;
                }

                if (K2AssociationPanel.K2Process.Name == string.Empty)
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
