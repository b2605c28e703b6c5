/*
 * Code-behind for the icon control named in the image attribute of the process settings wizard
 * definitions.
 */
using System.Windows.Controls;

namespace SourceCode.Workflow.Design.ProcessApproval
{
    /// <summary>
    /// Interaction logic for ProcessSettingsIcon.xaml
    /// </summary>
    public partial class ProcessSettingsIcon : UserControl
    {
        public ProcessSettingsIcon()
        {
            InitializeComponent();
        }
    }
}
