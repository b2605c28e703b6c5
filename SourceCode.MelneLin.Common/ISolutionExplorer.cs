using System.Windows.Forms;

namespace SourceCode.MelneLin.Common
{
    /// <summary>
    /// Solution explorer interface.
    /// </summary>
    public interface ISolutionExplorer
    {
        /// <summary>
        /// Gets or sets the TreeView.
        /// </summary>
        /// <value>TreeView for the control.</value>
        TreeView TreeView1
        {
            get;
            set;
        }
    }

    
}
