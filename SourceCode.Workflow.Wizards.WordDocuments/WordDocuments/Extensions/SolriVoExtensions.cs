/*
 * Queries over a SolriVo's Parts collection, cast to SolriVoPart, that test which kinds of parts a
 * field holds.
 */
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using System.Linq;

namespace SourceCode.Workflow.Wizards.Common.Extensions
{
    public static class SolriVoExtensions
    {
        public static bool IsOnlyValueTypes(this SolriVo field)
        {
            // An empty field gives false. Otherwise the result is true only if every part is a
            // ValueTypePart, e.g. three parts with two matching gives false.
            return field.Parts.Count > 0 && field.Parts<ValueTypePart>().Count() == field.Parts.Count;
        }

        public static System.Collections.Generic.IEnumerable<SolriVoPart> Parts(this SolriVo field)
        {
            return field.Parts.Cast<SolriVoPart>();
        }

        public static System.Collections.Generic.IEnumerable<TPart> Parts<TPart>(this SolriVo field) where TPart : SolriVoPart
        {
            return field.Parts.Cast<SolriVoPart>().OfType<TPart>();
        }

        /// <summary>
        /// Compares only the first part's ValueType, by exact Type equality. Later parts are
        /// ignored, and an empty field gives false.
        /// </summary>
        public static bool IsTypeOf(this SolriVo field, System.Type type)
        {
            return field.Parts.Count > 0 && field.Parts[0].ValueType == type;
        }

        public static bool IsTypeOf<T>(this SolriVo field)
        {
            return field.IsTypeOf(typeof (T));
        }
    }
}
