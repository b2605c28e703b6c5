/*
 * Wraps CRM attribute metadata to supply a display name, falling back to the attribute's logical
 * name when no user-localized label exists.
 */
using Microsoft.Crm.Sdk;
using Microsoft.Crm.Sdk.Metadata;
using SourceCode.Workflow.Design.Crm;
using SourceCode.Workflow.Wizards;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Wizards.Crm
{
    public class AttributeWrapper
    {
        private AttributeMetadata _metadata;

        public AttributeWrapper(AttributeMetadata metaData)
        {
            _metadata = metaData;
        }

        public string DisplayName
        {
            get
            {
                // If DisplayName or its UserLocLabel is null, the logical name is returned; if a
                // user label exists but its Label is null, null is returned.
                return _metadata.DisplayName != null && _metadata.DisplayName.UserLocLabel != null ? _metadata.DisplayName.UserLocLabel.Label : _metadata.LogicalName;
            }
        }

        public AttributeMetadata MetaData { get { return _metadata; } }
    }
}
