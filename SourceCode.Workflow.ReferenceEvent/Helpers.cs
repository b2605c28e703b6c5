/*
 * Extension helpers shared by types that implement IInstanceFieldStorage. They copy the four
 * retrieve and store settings from one object to another, write them to serialization content and
 * read them back under matching keys, and make a copy of a SolriVo whose value type matches a
 * target CLR type. ReferenceEventProperty calls CloneTo, SaveInstanceFieldStorage and
 * LoadInstanceFieldStorage from its Clone, OnSave and OnLoad. It calls ConvertType when it writes
 * retrieve bindings to XML.
 */
using System;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.ReferenceEvent
{
    internal static class Helpers
    {
        /// <summary>
        /// Copies the instance names as they are and gives the destination its own clones of the
        /// SolriVo fields. A null field on the source leaves the destination's field untouched
        /// instead of clearing it.
        /// </summary>
        public static void CloneTo<T>(this T source, IInstanceFieldStorage destination) where T : IInstanceFieldStorage
        {
            destination.RetrieveInstance = source.RetrieveInstance;
            destination.StoreInstance = source.StoreInstance;
            if (source.RetrieveField != null)
                destination.RetrieveField = source.RetrieveField.Clone<SolriVo>();
            if (source.StoreField != null)
                destination.StoreField = source.StoreField.Clone<SolriVo>();
        }

        /// <summary>
        /// Writes only the settings that are set: an empty or null instance name and a null field
        /// get no key. LoadInstanceFieldStorage reads back only keys that exist, so these key names
        /// must match the ones it uses.
        /// </summary>
        public static void SaveInstanceFieldStorage<T>(this T source, SourceCode.Framework.ISerializationInfo content) where T : IInstanceFieldStorage
        {
            if (!String.IsNullOrEmpty(source.RetrieveInstance))
                content.SetProperty("RetrieveInstance", source.RetrieveInstance);
            if (!String.IsNullOrEmpty(source.StoreInstance))
                content.SetProperty("StoreInstance", source.StoreInstance);
            if (source.RetrieveField != null)
                content.SetProperty("RetrieveField", source.RetrieveField);
            if (source.StoreField != null)
                content.SetProperty("StoreField", source.StoreField);
        }

        /// <summary>
        /// Only keys present in the content are applied. A stored field that does not load as a
        /// SolriVo becomes null.
        /// </summary>
        public static void LoadInstanceFieldStorage<T>(this T source, SourceCode.Framework.ISerializationInfo content) where T : IInstanceFieldStorage
        {
            if (content.HasProperty("RetrieveInstance"))
                source.RetrieveInstance = content.GetPropertyAsString("RetrieveInstance");

            if (content.HasProperty("StoreInstance"))
                source.StoreInstance = content.GetPropertyAsString("StoreInstance");

            if (content.HasProperty("RetrieveField"))
                source.RetrieveField = content.GetPropertyAsPersistableObject("RetrieveField") as SolriVo;

            if (content.HasProperty("StoreField"))
                source.StoreField = content.GetPropertyAsPersistableObject("StoreField") as SolriVo;
        }

        /// <summary>
        /// Returns a clone, so the caller's field is never changed. Arrays other than byte[] become
        /// lists of their element type, while byte[] and non-array types stay single values.
        /// Example: int[] gives IsList true and ValueType int, and byte[] gives IsList false and
        /// ValueType byte[]. A null target returns the clone with IsList and ValueType unchanged.
        /// </summary>
        public static SolriVo ConvertType(this SolriVo field, Type target)
        {
            var result = field.Clone<SolriVo>();
            if (target == null)
                return result;

            // Reset first, so a clone of a list field becomes a single value when the target is
            // not an array.
            result.IsList = false;
            if (target != typeof(byte[]) && target.IsArray)
            {
                result.IsList = true;
                target = target.GetElementType();
            }

            result.ValueType = target;
            return result;
        }
    }
}
