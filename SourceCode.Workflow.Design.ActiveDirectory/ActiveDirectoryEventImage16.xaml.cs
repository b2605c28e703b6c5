/*
 * Code-behind for a WPF user control whose constructor only loads its XAML-defined content through
 * InitializeComponent; it holds no other logic or state.
 */
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;
using System.Windows;

namespace SourceCode.Workflow.Design.ActiveDirectory
{
    public partial class ActiveDirectoryEventImage16 : UserControl
    {
        #region Constructor
        public ActiveDirectoryEventImage16()
        {
            InitializeComponent();
        }
        #endregion
    }
}
