/*
 * A SharePoint layouts page whose Page_Load handler and OnLoad override both have empty bodies, so
 * the override replaces the base page's load step with one that does nothing.
 */
using System;
using System.Web.UI.WebControls;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Workflow;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.WebPartPages;
using SourceCode.SharePoint.Common;

namespace SourceCode.SharePoint.Workflow.WebControls
{
	#region  K2AssociationWebPage Class
    public class K2AssociationWebPage : LayoutsPageBase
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
