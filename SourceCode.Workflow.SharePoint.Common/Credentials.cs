/*
 * Prompts for network credentials through a modal CredentialsDialog, either in answer to a web
 * response or directly for a user name and password. The response-based overloads check the HTTP
 * status first and build the dialog around the service URL and the caller's CredentialCache only
 * for an authentication challenge, returning Cancel otherwise. The ref overload opens the dialog
 * with an empty URL and writes the entered values back to the caller.
 */
using System;

using System.Net;
using System.Windows.Forms;

namespace SourceCode.Workflow.SharePoint.Common
{
    public class Credentials
    {
        public static DialogResult GetCorrectCredentials(string serviceURL, CredentialCache credentialCache, HttpWebResponse webResponse)
        {
            // The cache is checked before the response, so a null cache throws even when no prompt
            // would be shown.
            if (credentialCache == null)
            {
                throw new ArgumentNullException("credentialCache");
            }
            // Stays Cancel, with no prompt, unless the status is 401 or 407; a 404 response, for
            // example, returns Cancel.
            DialogResult result = DialogResult.Cancel;

            if ((webResponse.StatusCode == HttpStatusCode.Unauthorized) || (webResponse.StatusCode == HttpStatusCode.ProxyAuthenticationRequired))
            {

                SourceCode.Workflow.SharePoint.Common.CredentialsDialog credentialsDialog = new SourceCode.Workflow.SharePoint.Common.CredentialsDialog(serviceURL, credentialCache);

                result = credentialsDialog.ShowDialog();
            }
            return result;
        }

        public static DialogResult GetCorrectCredentials(string serviceURL, CredentialCache credentialCache, HttpWebResponse webResponse,string extraInfoTitle, string extraInfoText)
        {
            if (credentialCache == null)
            {
                throw new ArgumentNullException("credentialCache");
            }
            DialogResult result = DialogResult.Cancel;

            if ((webResponse.StatusCode == HttpStatusCode.Unauthorized) || (webResponse.StatusCode == HttpStatusCode.ProxyAuthenticationRequired))
            {
                SourceCode.Workflow.SharePoint.Common.CredentialsDialog credentialsDialog = new SourceCode.Workflow.SharePoint.Common.CredentialsDialog(serviceURL, credentialCache);
                // Both extra values are set before ShowDialog so the dialog already holds them
                // when it opens.
                credentialsDialog.ExtraInfoTitle = extraInfoTitle;
                credentialsDialog.ExtraInfoText = extraInfoText;
                result = credentialsDialog.ShowDialog();
            }
            return result;
        }

        public static DialogResult GetCredentialsCheck(string siteURL, DialogResult result, HttpWebResponse webResponse, CredentialCache credCache)
        {
            // Delegates to the three-argument GetCorrectCredentials, and its outcome replaces the
            // result passed in.
            result = GetCorrectCredentials(siteURL, credCache, webResponse);
            return result;
        }

        public static DialogResult GetCredentialsCheck(ref string user, ref string password)
        {
            string requestUrl = "";
            SourceCode.Workflow.SharePoint.Common.CredentialsDialog dialog2 = new SourceCode.Workflow.SharePoint.Common.CredentialsDialog(ref requestUrl, ref user, ref password);
            System.Windows.Forms.DialogResult result = dialog2.ShowDialog();
            // These copies run whichever button closed the dialog, so the caller's user and
            // password take the dialog's values even after Cancel.
            user = dialog2.UserName;
            password = dialog2.PassWord;
            return result;
        }

    }
}
