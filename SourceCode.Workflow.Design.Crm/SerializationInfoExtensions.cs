/*
 * Helpers on ISerializationInfo that skip writing null, empty or false values and read optional
 * values without failing on an absent key. Writers and readers pair up: SetPropertyIfTrue with
 * GetBoolIfPresent, SetPropertyIfNotEmpty with ExcuteIfK2PropertyIsPresent, so an unwritten value
 * reads back as false or leaves the action uncalled.
 */
using System.Collections;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design.Crm
{
    public static class SerializationInfoExtensions
    {
        public static void SetPropertyIfNotEmpty(this ISerializationInfo content, string name, SolriVo field)
        {
            // IsNotEmpty also returns false for null, so a null field is skipped rather than
            // dereferenced.
            if (field.IsNotEmpty())
            {
                content.SetProperty(name, field);
            }
        }

        public static void SetListPropertyIfNotEmpty(this ISerializationInfo content, string name, CollectionBase list)
        {
            // A null or zero-count list writes nothing, so a reader must treat a missing key as an
            // empty list.
            if (list != null && list.Count > 0)
            {
                content.SetListProperty(name, list);
            }
        }

        public static void SetListPropertyIfNotEmpty(this ISerializationInfo content, string name, DictionaryBase list)
        {
            if (list != null && list.Count > 0)
            {
                content.SetListProperty(name, list);
            }
        }

        public static void SetPropertyIfTrue(this ISerializationInfo content, string name, bool field)
        {
            if (field)
            {
                // False is never written; GetBoolIfPresent reads the missing key as false, so both
                // values round trip.
                content.SetProperty(name, true);
            }
        }

        public static void ExcuteIfK2PropertyIsPresent(this ISerializationInfo content, string name, System.Action<SolriVo> action)
        {
            if (content.HasProperty(name))
            {
                // The "as" cast passes null to the action when the stored object is not a SolriVo.
                action(content.GetPropertyAsPersistableObject(name) as SolriVo);
            }
        }

        public static bool GetBoolIfPresent(this ISerializationInfo content, string name)
        {
            // The short-circuit keeps GetPropertyAsBoolean from being called for an absent key.
            return content.HasProperty(name) && content.GetPropertyAsBoolean(name);
        }
    }
}
