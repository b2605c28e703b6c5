using System;
using System.Collections.Generic;
using SourceCode.SharePoint15.WorkflowIntegration.Objects.ConditionalStartRules;

namespace SourceCode.SharePoint15.WorkflowIntegration.Objects
{
    /// <summary>A field of a SharePoint list as read from the site, with what the designer shows of it.</summary>
    public class SharePointFieldData : SharePointField
    {
        /// <summary>The SharePoint type of the field (Text, Number, DateTime...).</summary>
        public string FieldTypeAsString { get; set; }
        public bool IsReadOnly { get; set; }
    }

    /// <summary>The fields of a list.</summary>
    public class SharePointFields
    {
        public SharePointFields()
        {
            SharePointFieldsCollection = new List<SharePointFieldData>();
        }

        public List<SharePointFieldData> SharePointFieldsCollection { get; private set; }
    }

    /// <summary>The type mappings that give a SharePoint field type the .NET type its values are compared as.</summary>
    public static class General
    {
        private static readonly Dictionary<string, Dictionary<string, Type>> TypeMappings = new Dictionary<string, Dictionary<string, Type>>(StringComparer.OrdinalIgnoreCase)
        {
            {
                "default", new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase)
                {
                    { "Integer", typeof(int) }, { "Counter", typeof(int) }, { "Number", typeof(decimal) }, { "Currency", typeof(decimal) },
                    { "DateTime", typeof(DateTime) }, { "Boolean", typeof(bool) }, { "Guid", typeof(Guid) }
                }
            }
        };

        /// <summary>
        /// The full .NET type name for the SharePoint field type in the named mapping; any type the
        /// mapping does not name is compared as text.
        /// </summary>
        public static string GetPropertyType(string typeMapping, string fieldTypeAsString)
        {
            Type type;
            return (TypeMappings[typeMapping].TryGetValue(fieldTypeAsString ?? "", out type) ? type : typeof(string)).FullName;
        }
    }
}
