/*
 * Adds a SmartProperty extension that reports validation metadata; it returns true for every
 * property.
 */
using SourceCode.SmartObjects.Client;

namespace SourceCode.Workflow.Wizards.ActiveDirectory.Extensions
{
    public static class SmartPropertyExtensions
    {
        public static bool HasValidationMetaData(this SmartProperty that)
        {
           return true;
        }
    }
}
