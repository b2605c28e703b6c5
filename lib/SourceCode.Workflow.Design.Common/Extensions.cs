using System;
using System.Collections;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design.Common.Extensions
{
    /// <summary>
    /// Saving and loading of optional properties: empty fields, empty lists and false are not
    /// written, and reading a property that is not there gives the default. The setters return
    /// the content, so calls can be chained.
    /// </summary>
    public static class SerializationInfoExtensions
    {
        public static ISerializationInfo SetPropertyIfNotEmpty(this ISerializationInfo content, string name, SolriVo field)
        {
            if (field != null && field.Parts.Count > 0)
                content.SetProperty(name, field);
            return content;
        }

        public static ISerializationInfo SetPropertyIfNotEmpty(this ISerializationInfo content, string name, string value)
        {
            if (!string.IsNullOrEmpty(value))
                content.SetProperty(name, value);
            return content;
        }

        public static ISerializationInfo SetListPropertyIfNotEmpty(this ISerializationInfo content, string name, CollectionBase list)
        {
            if (list != null && list.Count > 0)
                content.SetListProperty(name, list);
            return content;
        }

        public static ISerializationInfo SetListPropertyIfNotEmpty(this ISerializationInfo content, string name, DictionaryBase list)
        {
            if (list != null && list.Count > 0)
                content.SetListProperty(name, list);
            return content;
        }

        public static ISerializationInfo SetPropertyIfTrue(this ISerializationInfo content, string name, bool value)
        {
            if (value)
                content.SetProperty(name, true);
            return content;
        }

        /// <summary>Runs the action with the saved field when the property is there.</summary>
        public static void ExcuteIfK2PropertyIsPresent(this ISerializationInfo content, string name, Action<SolriVo> action)
        {
            if (content.HasProperty(name))
                action(content.GetPropertyAsPersistableObject(name) as SolriVo);
        }

        public static bool GetBoolIfPresent(this ISerializationInfo content, string name)
        {
            return content.HasProperty(name) && content.GetPropertyAsBoolean(name);
        }

        public static string GetStringIfPresent(this ISerializationInfo content, string name)
        {
            return content.HasProperty(name) ? content.GetPropertyAsString(name) : string.Empty;
        }

        /// <summary>The saved member, or the enum's zero value.</summary>
        public static Enum GetEnum(this ISerializationInfo content, string name, Type enumType)
        {
            return content.HasProperty(name) ? content.GetPropertyAsEnum(name, enumType) : (Enum)Activator.CreateInstance(enumType);
        }
    }

    public static class EventItemExtensions
    {
        /// <summary>True when the item's event stands in an activity of a process.</summary>
        public static bool IsProcessAccessible(this EventItem item)
        {
            return item != null && item.Event != null && item.Event.Activity != null && item.Event.Activity.Process != null;
        }
    }

    public static class SolriVoExtensions
    {
        /// <summary>True when the field has parts.</summary>
        public static bool IsNotEmpty(this SolriVo field)
        {
            return field != null && field.Parts.Count > 0;
        }
    }
}

namespace SourceCode.Workflow.Design.Common.ItemReferences
{
    using SourceCode.Workflow.Common.ItemReferences;

    /// <summary>A step that can read its value from a process item reference.</summary>
    public interface IFromReferenceEventItem
    {
        bool UseItemReference { get; set; }
        string ItemReferenceName { get; set; }
    }

    /// <summary>The item references kept in the "ItemReferences" XML field of a process being designed.</summary>
    public class DesignTimeItemReferences : SourceCode.Workflow.Common.ItemReferences.ItemReferences
    {
        private readonly XmlFieldCollection _xmlFields;

        public DesignTimeItemReferences(XmlFieldCollection xmlFields)
        {
            _xmlFields = xmlFields;
        }

        protected override string Xml
        {
            get { return _xmlFields.Contains(FieldName) ? _xmlFields[FieldName].Value : null; }
            set
            {
                if (!_xmlFields.Contains(FieldName))
                    _xmlFields.Add(new XmlField(FieldName) { Category = "System" });
                _xmlFields[FieldName].Value = value;
            }
        }
    }
}
