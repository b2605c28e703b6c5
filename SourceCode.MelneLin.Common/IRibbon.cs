/*
 * Callers get or replace the Krypton ribbon control through one read-write property, the
 * interface's only member.
 */
using ComponentFactory.Krypton.Ribbon;

namespace SourceCode.MelneLin.Common
{
    /// <summary>
    /// Expose Ribbon functionality
    /// </summary>
    public interface IRibbon
    {
        KryptonRibbon KryptonRibbon
        {
            get;
            set;
        }
    }
}
