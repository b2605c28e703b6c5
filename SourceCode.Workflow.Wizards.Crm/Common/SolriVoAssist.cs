/*
 * Static helpers that test a wizard's SolriVo selection: whether its first part is an XML field
 * selecting below its root whose process or activity field holds parseable XML, and whether a part
 * is exactly a ValueTypePart.
 */
using System;
using System.Xml;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using SourceCode.SmartObjects.Client;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Common;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Framework;
using SourceCode.Workflow.Wizards.Crm.Controls.Resources;

namespace SourceCode.Workflow.Wizards.Crm.Common
{
    public class SolriVoAssist
    {
        public static bool IsValidXmlSimpleType(EventItem CurrentEventItem, SolriVo SelectedSolriVo)
        {

            try
            {
                XmlFieldPart xmlFieldPart = SelectedSolriVo.Parts[0] as XmlFieldPart;

                XmlDocument tempXmlDocument = new XmlDocument();

                // A leading '/' yields an empty first segment, so "/a/b" splits into three and
                // passes while "/a" gives two and returns false; any exception, including a failed
                // LoadXml, no parts or a first part that is not an XmlFieldPart, also returns
                // false.
                if ((SelectedSolriVo.Parts[0] as XmlFieldPart).XPath.Split("/".ToCharArray()).Length > 2)
                {
                    //Check whether this is a process or an activity
                    if (xmlFieldPart.Scope.Equals("Process", StringComparison.OrdinalIgnoreCase))
                    {
                        tempXmlDocument.LoadXml(CurrentEventItem.Event.Activity.Process.XmlFields[xmlFieldPart.XmlField.Name].Value);
                    }
                    else
                    {
                        tempXmlDocument.LoadXml(CurrentEventItem.Event.Activity.XmlFields[xmlFieldPart.XmlField.Name].Value);
                    }

                    // The parsed document is not kept; reaching here only means the field value is
                    // well-formed XML.
                    return true;
                }

                return false;
            }
            catch
            {
                return false;
            }
        }

        public static bool IsValueTypePart(SolriVoPart SelectedFieldPart)
        {
            // Exact type match, so subclasses of ValueTypePart return false.
            return SelectedFieldPart.GetType().Equals(typeof(ValueTypePart));
        }
    }
}
