/*
 * Exposes one read-write Krypton navigator control to callers of this interface.
 */
using ComponentFactory.Krypton.Navigator;

namespace SourceCode.MelneLin.Common
{
    public interface IToolBoxContainer
    {
        KryptonNavigator KryptonNavigator
        {
            get;
            set;
        }
    }
}
