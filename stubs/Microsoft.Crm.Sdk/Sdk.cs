// Stand-in for the CRM 4.0 SDK assembly Microsoft.Crm.Sdk (the authentication token, the typed
// property values and the entity metadata that the metadata service returns); members the
// CRM wizard (part 014) calls.
using System;

namespace Microsoft.Crm.Sdk
{
    /// <summary>The organisation and caller a service call is made for.</summary>
    public class CrmAuthenticationToken
    {
        public string OrganizationName { get; set; }
        public int AuthenticationType { get; set; }
        public Guid CallerId { get; set; }
    }

    /// <summary>A date and time as the server writes it (text).</summary>
    public class CrmDateTime
    {
        public CrmDateTime()
        {
        }

        public CrmDateTime(string value)
        {
            Value = value;
        }

        public string Value { get; set; }

        public override string ToString()
        {
            return Value;
        }
    }

    /// <summary>A named date-time value.</summary>
    public class CrmDateTimeProperty
    {
        public CrmDateTimeProperty()
        {
        }

        public CrmDateTimeProperty(string name, CrmDateTime value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }
        public CrmDateTime Value { get; set; }

        public override string ToString()
        {
            return Value == null ? string.Empty : Value.Value;
        }
    }
}

namespace Microsoft.Crm.Sdk.Metadata
{
    /// <summary>Which parts of an entity the metadata service returns.</summary>
    public enum EntityItems
    {
        EntityOnly,
        IncludeAttributes,
        All
    }

    public enum AttributeType
    {
        Boolean,
        Customer,
        DateTime,
        Decimal,
        Float,
        Integer,
        Internal,
        Lookup,
        Memo,
        Money,
        Owner,
        PartyList,
        Picklist,
        PrimaryKey,
        State,
        Status,
        String,
        UniqueIdentifier,
        Virtual
    }

    public enum AttributeRequiredLevel
    {
        None,
        SystemRequired,
        Required,
        Recommended,
        ReadOnly
    }

    public class LocLabel
    {
        public string Label { get; set; }
        public int LanguageCode { get; set; }
    }

    public class CrmLabel
    {
        public LocLabel UserLocLabel { get; set; }
    }

    public class CrmBoolean
    {
        public bool Value { get; set; }
    }

    public class CrmNumber
    {
        public int Value { get; set; }
    }

    public class CrmAttributeType
    {
        public AttributeType Value { get; set; }
    }

    public class CrmAttributeRequiredLevel
    {
        public AttributeRequiredLevel Value { get; set; }
    }

    public class AttributeMetadata
    {
        public string LogicalName { get; set; }
        public CrmLabel DisplayName { get; set; }
        public CrmAttributeType AttributeType { get; set; }
        public CrmAttributeRequiredLevel RequiredLevel { get; set; }
        /// <summary>The value a new record gets (text, or a typed property such as CrmDateTimeProperty).</summary>
        public object DefaultValue { get; set; }
    }

    /// <summary>A choice of a picklist attribute.</summary>
    public class Option
    {
        public CrmNumber Value { get; set; }
        public CrmLabel Label { get; set; }
    }

    public class PicklistAttributeMetadata : AttributeMetadata
    {
        public Option[] Options { get; set; }
    }

    public class EntityMetadata
    {
        public string LogicalName { get; set; }
        public CrmLabel DisplayName { get; set; }
        public CrmBoolean IsChildEntity { get; set; }
        public CrmBoolean IsCustomizable { get; set; }
        public string PrimaryKey { get; set; }
        public AttributeMetadata[] Attributes { get; set; }
    }
}
