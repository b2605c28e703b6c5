/*
 * Shows a fixed logo resource in place of child controls and takes part in postback data handling.
 * Its lifecycle overrides only forward to the base class. When LoadPostData returns true, ASP.NET
 * later calls RaisePostDataChangedEvent, which calls the inherited Submit, so a posted "Ok" under
 * this control's UniqueID is what submits the association.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SourceCode.SharePoint.Workflow.WebControls
{

    public class K2AssociationPanel : K2AssociationWebControl, IPostBackDataHandler, IPostBackEventHandler
    {

        public K2AssociationPanel()
            : base()
        {
            base.Width = 100;
            base.Height = 100;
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

            displayString = Resources.Resource1.K2Logo;

            writer.Write(displayString);
        }

        public void RaisePostBackEvent(string eventArgument)
        {

        }

        public void RaisePostDataChangedEvent()
        {
            // Raise change events in response to the postback
            Submit();
        }

        public bool LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection values)
        {
            // Only an exact, case-sensitive "Ok" under this control's UniqueID counts as a change;
            // any other posted value leaves Submit uncalled.
            if (values[this.UniqueID].Equals("Ok"))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
