/*
 * Tells whether a list value is single-dimensional or jagged.
 */
namespace SourceCode.Framework.Data
{
    public enum ListType
    {
        SingleDimensional,
        Jagged,
    }
}
