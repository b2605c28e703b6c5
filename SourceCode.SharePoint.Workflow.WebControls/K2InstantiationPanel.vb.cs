/*
 * Shows a fixed logo resource and takes part in postback data handling; the lifecycle overrides
 * only forward to the base class. When LoadPostData returns true, ASP.NET later calls
 * RaisePostDataChangedEvent, which calls the inherited Submit with false. A posted "Start" under
 * this control's UniqueID is therefore what starts the instantiation submit.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SourceCode.SharePoint.Workflow.WebControls
{
    public class K2InstantiationPanel : K2InstantiationWebControl, IPostBackDataHandler, IPostBackEventHandler
    {
        private string _onclickScript;


        public K2InstantiationPanel()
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

        public string OnClickScript
        {
            get
            {
                return _onclickScript;
            }
            set
            {
                _onclickScript = value;
            }
        }

        public void RaisePostBackEvent(string eventArgument)
        {

        }

        public void RaisePostDataChangedEvent()
        {
            // Raise change events in response to the postback
            Submit(false);

        }

        public bool LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection values)
        {
            // Only an exact, case-sensitive "Start" counts as a change; any other posted value
            // skips Submit.
            if (values[this.UniqueID].Equals("Start"))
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
