using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace SourceCode.SharePoint15.WorkflowIntegration.Objects.ConditionalStartRules
{
    /// <summary>How a condition compares its two sides.</summary>
    public enum Operator
    {
        EqualTo,
        NotEqualTo,
        GreaterThan,
        GreaterThanOrEqualTo,
        LessThan,
        LessThanOrEqualTo,
        Contains,
        StartsWith,
        EndsWith,
        IsNull,
        IsNotNull,
        IsEmpty,
        IsNotEmpty,
        IsBlank,
        IsNotBlank,
        Changed,
        ItemEquals,
        LastRetrieved
    }

    /// <summary>How a condition or group joins the one before it; the first has None.</summary>
    public enum LogicalOperator
    {
        None,
        AND,
        OR
    }

    /// <summary>A part of a rule that is kept as XML.</summary>
    public interface IXmlParseable
    {
        XElement ToXElement();
    }

    /// <summary>A condition or group of a rule, joined to the one before it by its logical operator.</summary>
    public interface IResolvable : IXmlParseable
    {
        LogicalOperator LogicalOperator { get; set; }
    }

    /// <summary>A field of the list a rule compares; BeforeProperty stands for its value before the change.</summary>
    public class SharePointField : IXmlParseable
    {
        public string FieldInternalName { get; set; }
        public string FieldTitle { get; set; }
        /// <summary>The text shown for the field (the title, and for a before-value the before text).</summary>
        public string Title { get; set; }
        /// <summary>Full name of the .NET type the field's values are compared as.</summary>
        public string FieldSmartObjectPropertyType { get; set; }
        /// <summary>Id of the list (or web) the field comes from.</summary>
        public string SourceId { get; set; }
        public bool BeforeProperty { get; set; }

        internal string GenerateTitle(string beforePropertyText)
        {
            return BeforeProperty ? FieldTitle + " " + beforePropertyText : FieldTitle;
        }

        public XElement ToXElement()
        {
            return new XElement("SharePointField", new XAttribute("FieldInternalName", FieldInternalName ?? ""), new XAttribute("FieldTitle", FieldTitle ?? ""), new XAttribute("Title", Title ?? ""),
                new XAttribute("FieldSmartObjectPropertyType", FieldSmartObjectPropertyType ?? ""), new XAttribute("SourceId", SourceId ?? ""), new XAttribute("BeforeProperty", BeforeProperty));
        }

        public static SharePointField Parse(XElement element)
        {
            return new SharePointField
            {
                FieldInternalName = (string)element.Attribute("FieldInternalName"), FieldTitle = (string)element.Attribute("FieldTitle"), Title = (string)element.Attribute("Title"),
                FieldSmartObjectPropertyType = (string)element.Attribute("FieldSmartObjectPropertyType"), SourceId = (string)element.Attribute("SourceId"), BeforeProperty = (bool)element.Attribute("BeforeProperty")
            };
        }
    }

    /// <summary>One side of a condition: a field (Source, under Key) or a value.</summary>
    public class FilterOperand
    {
        public FilterOperand()
        {
            Key = string.Empty;
            Value = string.Empty;
        }

        public string Key { get; set; }
        public string Value { get; set; }
        public IXmlParseable Source { get; set; }

        internal string GenerateTitle(string beforePropertyText)
        {
            SharePointField field = Source as SharePointField;
            return field == null ? Value : field.GenerateTitle(beforePropertyText);
        }

        internal XElement ToXElement(string name)
        {
            return new XElement(name, new XAttribute("Key", Key ?? ""), new XAttribute("Value", Value ?? ""), Source == null ? null : Source.ToXElement());
        }

        internal static FilterOperand Parse(XElement element)
        {
            XElement source = element.Element("SharePointField");
            return new FilterOperand { Key = (string)element.Attribute("Key"), Value = (string)element.Attribute("Value"), Source = source == null ? null : SharePointField.Parse(source) };
        }
    }

    /// <summary>A condition: Left compared with Right by Operator.</summary>
    public class FilterLine : IResolvable
    {
        public FilterLine()
            : this(string.Empty)
        {
        }

        public FilterLine(string name)
        {
            Name = name;
            Left = new FilterOperand();
            Right = new FilterOperand();
        }

        public string Name { get; set; }
        public Operator Operator { get; set; }
        public LogicalOperator LogicalOperator { get; set; }
        public FilterOperand Left { get; set; }
        public FilterOperand Right { get; set; }

        /// <summary>"[AND|OR ](left operator right) ", the before-values named with the text given.</summary>
        public string GenerateTitle(string beforePropertyText)
        {
            string title = string.Format("({0} {1} {2}) ", Left.GenerateTitle(beforePropertyText), Operator, Right.GenerateTitle(beforePropertyText));
            return LogicalOperator == LogicalOperator.None ? title : LogicalOperator + " " + title;
        }

        public XElement ToXElement()
        {
            return new XElement("FilterLine", new XAttribute("Name", Name ?? ""), new XAttribute("Operator", Operator), new XAttribute("LogicalOperator", LogicalOperator), Left.ToXElement("Left"), Right.ToXElement("Right"));
        }

        public static FilterLine Parse(XElement element)
        {
            return new FilterLine((string)element.Attribute("Name"))
            {
                Operator = (Operator)Enum.Parse(typeof(Operator), (string)element.Attribute("Operator")),
                LogicalOperator = (LogicalOperator)Enum.Parse(typeof(LogicalOperator), (string)element.Attribute("LogicalOperator")),
                Left = FilterOperand.Parse(element.Element("Left")),
                Right = FilterOperand.Parse(element.Element("Right"))
            };
        }
    }

    /// <summary>A bracketed run of the rule's conditions, from StartIndex to StopIndex (1-based).</summary>
    public class FilterGroup : IResolvable
    {
        public FilterGroup(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
        public int StartIndex { get; set; }
        public int StopIndex { get; set; }
        public LogicalOperator LogicalOperator { get; set; }

        public XElement ToXElement()
        {
            return new XElement("FilterGroup", new XAttribute("Name", Name ?? ""), new XAttribute("StartIndex", StartIndex), new XAttribute("StopIndex", StopIndex), new XAttribute("LogicalOperator", LogicalOperator));
        }

        public static FilterGroup Parse(XElement element)
        {
            return new FilterGroup((string)element.Attribute("Name"))
            {
                StartIndex = (int)element.Attribute("StartIndex"),
                StopIndex = (int)element.Attribute("StopIndex"),
                LogicalOperator = (LogicalOperator)Enum.Parse(typeof(LogicalOperator), (string)element.Attribute("LogicalOperator"))
            };
        }
    }

    /// <summary>
    /// The conditions on a list item under which a list event (EventType) starts the workflow, kept as
    /// a ConditionalStartRule element with its EventType. RequiresSync marks a rule changed on the
    /// server that the designer takes over; OverrideRequiresSync a rule the designer keeps instead.
    /// </summary>
    public class ConditionalStartRule : IXmlParseable
    {
        public ConditionalStartRule()
        {
            Name = string.Empty;
            Filters = new List<FilterLine>();
            Groups = new List<FilterGroup>();
        }

        public string Name { get; set; }
        public int EventType { get; set; }
        public bool RequiresSync { get; set; }
        public bool OverrideRequiresSync { get; set; }
        public List<FilterLine> Filters { get; set; }
        public List<FilterGroup> Groups { get; set; }

        /// <summary>The titles of the conditions, in order.</summary>
        public string GenerateTitle(string beforePropertyText)
        {
            return string.Concat(Filters.Select(f => f.GenerateTitle(beforePropertyText)));
        }

        public XElement ToXElement()
        {
            return new XElement("ConditionalStartRule", new XAttribute("EventType", EventType), new XAttribute("Name", Name ?? ""),
                new XAttribute("RequiresSync", RequiresSync), new XAttribute("OverrideRequiresSync", OverrideRequiresSync),
                new XElement("Filters", Filters.Select(f => f.ToXElement())), new XElement("Groups", Groups.Select(g => g.ToXElement())));
        }

        public static ConditionalStartRule Parse(string xml)
        {
            return Parse(XElement.Parse(xml));
        }

        public static ConditionalStartRule Parse(XElement element)
        {
            return new ConditionalStartRule
            {
                EventType = (int)element.Attribute("EventType"),
                Name = (string)element.Attribute("Name") ?? string.Empty,
                RequiresSync = (bool?)element.Attribute("RequiresSync") ?? false,
                OverrideRequiresSync = (bool?)element.Attribute("OverrideRequiresSync") ?? false,
                Filters = element.Elements("Filters").Elements("FilterLine").Select(FilterLine.Parse).ToList(),
                Groups = element.Elements("Groups").Elements("FilterGroup").Select(FilterGroup.Parse).ToList()
            };
        }
    }
}
