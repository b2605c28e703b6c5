/*
 * Exposes one read-write Krypton header group for a hosting panel.
 */
using ComponentFactory.Krypton.Toolkit;

namespace SourceCode.MelneLin.Common
{
    public interface IPanelHost
    {
        KryptonHeaderGroup KryptonHeaderGroup
        {
            get;
            set;
        }
    }
}
