/*
 * A task web control that renders only a logo markup string from the resources and takes part in
 * postback. During postback data loading it reports a change only when the field posted under its
 * UniqueID reads "Submit". The change and postback event callbacks it then receives have empty
 * bodies, and the lifecycle overrides just pass through to the base control.
 */
using System;
using System.Collections.Specialized;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.SharePoint;
using SourceCode.SharePoint.Workflow.Controls;

namespace SourceCode.SharePoint.Workflow.WebControls
{
	#region  K2TaskPanel Class

	
	public class K2TaskPanel : K2TaskWebControl, IPostBackDataHandler, IPostBackEventHandler
	{

		private string actionresult = "";
		private string response = "";
		private bool giveinput;
		private string _onclickScript;

        #region K2TaskPanel Constructor
        public K2TaskPanel()
		{
			// Integer sizes convert to pixel Units, so the panel defaults to 100 by 100 pixels.
			Width = 100;
			Height = 100;
		}
        #endregion K2TaskPanel Constructor

        #region Public Properties

        #region OnClickScript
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
        #endregion

        #endregion Public Properties

        #region Control Event Handling Overrides
        #region Init

        protected override void OnInit(EventArgs e)
		{ 
			base.OnInit(e);
		}
        #endregion

        #region Load
        protected override void OnLoad(EventArgs a)
		{
			// Use the Load event to initialize the control's state
			// as well as to set control properties.
			base.OnLoad(a);
		}
        #endregion

        #region PreRender
        protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
		}

        protected override void CreateChildControls()
        {
            base.CreateChildControls();
        }
        #endregion

        #region Render
        /// <summary>
        /// Base rendering is not called, so no wrapping tag, attributes, size or child controls are
        /// written; the output is exactly the logo resource.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
		{
			// Use the Render method to draw the TaskControl control.
            writer.Write(SourceCode.SharePoint.Workflow.WebControls.Resources.Resource1.K2Logo);
		}
        #endregion
        #endregion

        #region Control Events

        #region IPostBackDataHandler Members

        public void RaisePostBackEvent(string eventArgument)
        {
           
        }

        public void RaisePostDataChangedEvent()
        {
            
        }

        /// <summary>
        /// The postDataKey argument is not used; the lookup is by UniqueID. Returning true makes
        /// ASP.NET call RaisePostDataChangedEvent later in the request.
        /// </summary>
        public bool LoadPostData(string postDataKey, NameValueCollection values)
        {
            if (values[this.UniqueID].Equals("Submit")) return true;
            return false;
        }

        #endregion

        #endregion Control Events



    }
	#endregion

}
