/*
 * Renders the process fields as an HTML table from string resources. OnLoad runs the base load,
 * which sets TypePage and the process data, and Render then fills one row template per field from
 * GetProcessDataFields into the table's "$saferepeater$" placeholder. Names and values are
 * HTML-encoded before substitution. The postback handlers do nothing, and LoadPostData always
 * reports no change.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SourceCode.SharePoint.Workflow.WebControls
{

    public class K2DatafieldPanel : K2DataFieldWebControl, IPostBackDataHandler, IPostBackEventHandler
    {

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

        public K2DatafieldPanel()
            : base()
        {
            base.Width = 100;
            base.Height = 100;
        }

        protected override void CreateChildControls()
        {
            base.CreateChildControls();
        }

        protected override void Render(System.Web.UI.HtmlTextWriter writer)
        {
            //overwrite and write our DatafieldPanel

            string strval = Resources.Resource1.DataFieldTable;

            string strval1 = "";
            // Association and task pages share DataFieldTableRow2 and instantiation pages use
            // DataFieldTableRow2b; an empty TypePage leaves the row template empty.
            if (TypePage.Equals("a"))
            {
                strval1 = Resources.Resource1.DataFieldTableRow2;
            }
            if (TypePage.Equals("i"))
            {
                strval1 = Resources.Resource1.DataFieldTableRow2b;
            }

            if (TypePage.Equals("t"))
            {
                strval1 = Resources.Resource1.DataFieldTableRow2;
            }

            string TableRow = "";
            string TValue = "";

            strval = strval.Replace("$safeobjectname$", "K2 Datafields");

            // A null list makes the foreach throw into the empty catch, and the table is then
            // written with its repeater placeholder unreplaced.
            System.Collections.ArrayList combinedList = GetProcessDataFields();

            try
            {
                foreach (object value in combinedList)
                {
                    TableRow = strval1;
                    GenDataField fieldObj = (GenDataField)value;

                    TableRow = TableRow.Replace("$safename$", HttpUtility.HtmlEncode(fieldObj.Name));
                    // The field name fills both the label and the input placeholders.
                    TableRow = TableRow.Replace("$safeinput$", HttpUtility.HtmlEncode(fieldObj.Name));
                    TableRow = TableRow.Replace("$safevalue$", HttpUtility.HtmlEncode(fieldObj.Value));
                    TValue += TableRow;
                }

                strval = strval.Replace("$saferepeater$", TValue);
            }
            catch (Exception)
            {

            }

            writer.Write(strval);

        }

        public void RaisePostBackEvent(string eventArgument)
        {

        }

        public void RaisePostDataChangedEvent()
        {
            // Raise change events in response to the postback

        }

        /// <summary>
        /// Returning false means ASP.NET never calls RaisePostDataChangedEvent for this control.
        /// </summary>
        public bool LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection values)
        {
            return false;
        }
    }
}
