/*
 * Builds an HTML anchor from display text and a URL, encoding each so that neither can break out
 * of its place in the markup.
 */
using System;
using System.ComponentModel;
using System.Web;
using SourceCode.Workflow.Functions.Design;
using SourceCode.Workflow.Common;
using SourceCode.Framework;

namespace SourceCode.Workflow.Functions
{
    [SourceCode.Framework.Category("SourceCode.Workflow.Functions.Resources", "CategoryText", typeof(HTMLHelper))]
    public class HTMLHelper
    {
        public HTMLHelper()
        {
        }

        [SourceCode.Framework.Design.K2Icon(typeof(HTMLHelper), "Icons.TextHyperlink.png")]
        [SourceCode.Framework.DisplayName("SourceCode.Workflow.Functions.Resources", "CreateHyperlinkName", typeof(HTMLHelper))]
        [SourceCode.Framework.Description("SourceCode.Workflow.Functions.Resources", "CreateHyperlinkDescription", typeof(HTMLHelper))]
        public static String CreateHyperlink(
            [SourceCode.Framework.DisplayName("SourceCode.Workflow.Functions.Resources", "CreateHyperlinkDisplayNameName", typeof(HTMLHelper)), SourceCode.Framework.Description("SourceCode.Workflow.Functions.Resources", "CreateHyperlinkDisplayNameDescription", typeof(HTMLHelper))] System.String DisplayName,
            [SourceCode.Framework.DisplayName("SourceCode.Workflow.Functions.Resources", "CreateHyperlinkURLName", typeof(HTMLHelper)), SourceCode.Framework.Description("SourceCode.Workflow.Functions.Resources", "CreateHyperlinkURLDescription", typeof(HTMLHelper))] System.String URL)
        {
            // The URL is attribute-encoded and the text is HTML-encoded. For example, DisplayName
            // "A & B" and URL "p?a=1&b=2" give <a href="p?a=1&amp;b=2">A &amp; B</a>.
            return String.Format(@"<a href=""{0}"">{1}</a>", HttpUtility.HtmlAttributeEncode(URL), HttpUtility.HtmlEncode(DisplayName));
        }

    }
}
