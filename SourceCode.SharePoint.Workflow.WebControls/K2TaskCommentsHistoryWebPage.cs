/*
 * ASP.NET page that shows a task's comment history. When loading, it reads a comments XML string
 * from the request, turns each comment into a copy of the CommentsHistoryBlock resource template,
 * and writes the joined HTML into the div1 element.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using SourceCode.Xml;
using SourceCode.SharePoint.Workflow.WebControls.Resources;

namespace SourceCode.SharePoint.Workflow.WebControls
{
    public class K2TaskCommentsHistoryWebPage : Page
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl div1;
        protected Label lblErrorDisplay;


        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Overrides OnLoad without calling base.OnLoad, so Load event handlers, Page_Load
        /// included, are not raised from here; all work is done in this method.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            try 
            {
                // Read by the posting control's full unique name from the request's combined
                // collections; when absent the value is null, GenerateHtml yields "" and div1 is
                // left empty.
                string allComments = this.Page.Request.Params["ctl00$PlaceHolderMain$K2UserControl1$allComments"];
                string _displayHtml = "";

                string _templateHtml = Resource1.CommentsHistoryBlock;
                try
                {
                    _displayHtml = GenerateHtml(allComments, _templateHtml);
                    div1.InnerHtml = _displayHtml;
                }
                catch (Exception ex)
                {
                    lblErrorDisplay.Text = "There was an error rendering the comments history - " + ex.ToString();
                }
            }
            catch { }
        }

        private string GenerateHtml(string xmlCurrentComments, string templateHtml)
        {
            try
            {
                string _ret = "";
                string _srline = "";
                XmlDocument _xdoc = XmlExtensions.CreateXmlDocument(xmlCurrentComments, false);

                string _EventName = "";
                string _Username = "";
                string _DateTime = "";
                string _bodyText = "";
                string _Action = "";

                // Expects FormComments to hold event elements with an EventName attribute, each
                // holding comment elements with UserName, DisplayName, DateTime, Body and Action;
                // each substituted text is HTML-encoded before it replaces its bracketed
                // placeholder.
                foreach (XmlNode evtNode in _xdoc.SelectSingleNode("//FormComments"))
                {
                    _EventName = HttpUtility.HtmlEncode(evtNode.Attributes["EventName"].Value);
                    foreach (XmlNode _cNode in evtNode.ChildNodes)
                    {
                        _srline = templateHtml;
   
                        _Username = HttpUtility.HtmlEncode(_cNode.SelectSingleNode("UserName").InnerText);
                        string _DisplayName = HttpUtility.HtmlEncode(_cNode.SelectSingleNode("DisplayName").InnerText);
                        _DateTime = HttpUtility.HtmlEncode(_cNode.SelectSingleNode("DateTime").InnerText);
                        _bodyText = HttpUtility.HtmlEncode(_cNode.SelectSingleNode("Body").InnerText);

                        _Action = HttpUtility.HtmlEncode(_cNode.SelectSingleNode("Action").InnerText);

                        _srline = _srline.Replace("[EVENTNAME]", _EventName);
                        _srline = _srline.Replace("[USERNAME]", _Username);

                        _srline = _srline.Replace("[DATETIME]", _DateTime);
                        _srline = _srline.Replace("[COMMENTS]", _bodyText);

                        _srline = _srline.Replace("[ACTION]", _Action);

                        _ret = _ret + _srline;
                    }
                   
                }
                
                return _ret;
            }
            catch (Exception)
            {
                // A missing element or attribute, or no FormComments node, discards all rows built
                // so far and returns "".
                return "";
            }
        }
    }
}
