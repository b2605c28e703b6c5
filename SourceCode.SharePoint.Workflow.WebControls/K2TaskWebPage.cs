/*
 * A layouts page like the other workflow pages here: Page_Load and the OnLoad override both have
 * empty bodies, so it adds no load behaviour.
 */
using System;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;

namespace SourceCode.SharePoint.Workflow.WebControls
{

	#region  K2TaskWebPage Class
    public class K2TaskWebPage : LayoutsPageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        protected override void OnLoad(EventArgs e)
        {
        }
    }
    #endregion
}
