/*
 * Reports validation metadata as present, returning true for every SmartProperty.
 */
using System.Windows.Controls;

using SourceCode.SmartObjects.Client;

namespace SourceCode.Workflow.Wizards.Crm.Extensions
{
    public static class SmartPropertyExtensions
    {
        public static bool HasValidationMetaData(this SmartProperty that)
        {
            return true;
        }
    }
}
