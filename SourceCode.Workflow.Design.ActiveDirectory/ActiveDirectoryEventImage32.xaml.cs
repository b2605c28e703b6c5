/*
 * Code-behind for a WPF user control that only loads its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace SourceCode.Workflow.Design.ActiveDirectory
{
    public partial class ActiveDirectoryEventImage32 : UserControl
    {
        public ActiveDirectoryEventImage32()
        {
            this.InitializeComponent();
        }
    }
}
