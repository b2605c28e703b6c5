/*
 * Exposes a read-write WinForms status strip plus a separate status label string.
 */
using System.Windows.Forms;

namespace SourceCode.MelneLin
{
    public interface IStudioStatusStrip
    {
        StatusStrip StatusStrip
        {
            get;
            set;
        }

        string StatusLabel { get; set; }
    }
}
