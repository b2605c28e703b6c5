using System;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design.WordDocuments.Extensions
{
    /// <summary>
    /// Extension methods to allow easy loading / saving for serialization info
    /// </summary>
    public static class SerializationInfoExtensions
    {
        #region Set methods
        /// <summary>
        /// Extension method that checks if the field has items and saves it if it does
        /// </summary>
        /// <param name="content">ISerializationInfo</param>
        /// <param name="name">Name of the property</param>
        /// <param name="field">Field to save</param>
        public static void SetPropertyIfNotEmpty(this ISerializationInfo content, string name, SolriVo field)
        {
            // A null field or one with no parts writes nothing, so the property is absent on load
            // and the loader keeps its constructor default.
            if(field.IsNotEmpty())
            {
                content.SetProperty(name, field);
            }
        }

        /// <summary>
        /// Extension method that checks if the string has items and saves it if it does
        /// </summary>
        /// <param name="content">ISerializationInfo</param>
        /// <param name="name">Name of the property</param>
        /// <param name="value">Value to save</param>
        public static void SetPropertyIfNotEmpty(this ISerializationInfo content, string name, string value)
        {
            // Null and empty strings are both skipped, so GetStringIfPresent later returns
            // string.Empty for either one.
            if(!string.IsNullOrEmpty(value))
            {
                content.SetProperty(name, value);
            }
        }

        /// <summary>
        /// Extension method that checks if the collection has items and saves it if it does
        /// </summary>
        /// <param name="content">ISerializationInfo</param>
        /// <param name="name">Name of the property</param>
        /// <param name="list">Value to save</param>
        public static void SetListPropertyIfNotEmpty(this ISerializationInfo content, string name, System.Collections.CollectionBase list)
        {
            // A null list or one with zero items is never written, so loading can't tell an empty
            // list from a missing one.
            if (list != null && list.Count > 0)
            {
                content.SetListProperty(name, list);
            }
        }

        /// <summary>
        /// Extension method that checks if the dictionary has items and saves it if it does
        /// </summary>
        /// <param name="content">ISerializationInfo</param>
        /// <param name="name">Name of the property</param>
        /// <param name="list">Value to save</param>
        public static void SetListPropertyIfNotEmpty(this ISerializationInfo content, string name, System.Collections.DictionaryBase list)
        {
            // Same rule as the collection overload: null or zero entries leaves the property out
            // altogether.
            if (list != null && list.Count > 0)
            {
                content.SetListProperty(name, list);
            }
        }

        /// <summary>
        /// Extension method that checks if the boolean is true and saves it if it does
        /// </summary>
        /// <param name="content">ISerializationInfo</param>
        /// <param name="name">Name of the property</param>
        /// <param name="field">Value to save</param>
        public static void SetPropertyIfTrue(this ISerializationInfo content, string name, bool field)
        {
            // Only true is stored; false is represented by the absence of the property, which
            // GetBoolIfPresent reads back as false.
            if(field)
            {
                content.SetProperty(name, true);
            }
        }
        #endregion

        #region Load methods
        /// <summary>
        /// Determines if a SolriVo property is already loaded
        /// </summary>
        /// <param name="content">ISerializationInfo</param>
        /// <param name="name">Name of the property</param>
        /// <param name="action">Action to trigger if propert is present</param>
        public static void ExcuteIfK2PropertyIsPresent(this ISerializationInfo content, string name, Action<SolriVo> action)
        {
            // The action is skipped when the property is missing, so the caller's current value
            // stays; if the stored object is not a SolriVo, the action gets null.
            if(content.HasProperty(name))
            {
                action(content.GetPropertyAsPersistableObject(name) as SolriVo);
            }
        }

        /// <summary>
        /// Gets a bool if the value exists, else returns false
        /// </summary>
        /// <param name="content">ISerializationInfo</param>
        /// <param name="name">Name of the property</param>
        /// <returns>bool</returns>
        public static bool GetBoolIfPresent(this ISerializationInfo content, string name)
        {
            // A missing property reads as false, matching SetPropertyIfTrue, which never writes
            // false.
            return content.HasProperty(name) ? content.GetPropertyAsBoolean(name) : false;
        }

        /// <summary>
        /// Get a string if the item exists, else returns string.empty
        /// </summary>
        /// <param name="content">ISerializationInfo</param>
        /// <param name="name">Name of the property to return</param>
        /// <returns>string.Empty or string</returns>
        public static string GetStringIfPresent(this ISerializationInfo content, string name)
        {
            // A missing property yields string.Empty rather than null, so callers can use the
            // result without a null check.
            return content.HasProperty(name) ? content.GetPropertyAsString(name) : string.Empty;
        }

        /// <summary>
        /// Gets an enum if the item exists, else returns the default value of the enum type
        /// </summary>
        /// <param name="content">ISerializationInfo</param>
        /// <param name="name">Name of the item</param>
        /// <param name="enumType">Type of enum</param>
        /// <returns>Enum value</returns>
        public static Enum GetEnum(this ISerializationInfo content, string name, Type enumType)
        {
            // Activator.CreateInstance on an enum type gives the zero value, which may not be a
            // named member of that enum.
            return content.HasProperty(name) ? content.GetPropertyAsEnum(name, enumType) : (Enum)Activator.CreateInstance(enumType);
        }
        #endregion
    }
}
