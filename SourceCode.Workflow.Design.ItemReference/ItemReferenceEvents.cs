using System;
using System.Linq;
using SourceCode.Framework;
using System.ComponentModel;
using SourceCode.Workflow.Design.ItemReference.Properties;

namespace SourceCode.Workflow.Design.ItemReference
{
    /// <summary>
    /// Display names come from the converter, so the strings that ConvertToEventType matches depend
    /// on it rather than on member names.
    /// </summary>
    [TypeConverter(typeof(EnumToStringUsingResourceFile))]
    public enum ReferenceItemEventAction
    {
        /// <summary>
        /// The first member is 0, so an unset value means SharePointListItem.
        /// </summary>
        SharePointListItem  = 0, // This should start at 0
        SharePointDocument,
        CRMEntity
    }

    /// <summary>
    /// Provides Item Reference helper methods
    /// </summary>
    public static class EnumHelper
    {
        /// <summary>
        /// Returns a ReferenceItemEventAction from the given string
        /// </summary>
        public static ReferenceItemEventAction ConvertToEventType(string value)
        {
            // Each value is compared by its converted display string, not its member name; the
            // first match wins.
            foreach (ReferenceItemEventAction eventAction in Enum.GetValues(typeof(ReferenceItemEventAction)))
            {
                if(ConvertToString<ReferenceItemEventAction>(eventAction) == value)
                {
                    return eventAction;
                }
            }

            // Thrown when no display string matches, including for null input.
            throw new ArgumentOutOfRangeException("value");
        }

        /// <summary>
        /// Returns a string representation of a value type
        /// </summary>
        public static string ConvertToString<T>(T value)
        {
            // Uses whatever TypeConverter is registered for T.
            return TypeDescriptor.GetConverter(typeof(T)).ConvertToString(value);
        }
    }
}
