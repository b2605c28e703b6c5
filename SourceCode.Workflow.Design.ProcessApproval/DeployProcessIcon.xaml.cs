/*
 * Code-behind for the icon control that the deploy process classes name in their image attribute.
 */
using System.Windows.Controls;

namespace SourceCode.Workflow.Design.ProcessApproval
{
    /// <summary>
    /// Interaction logic for DeployProcessIcon.xaml
    /// </summary>
    public partial class DeployProcessIcon : UserControl
    {
        public DeployProcessIcon()
        {
            InitializeComponent();
        }
    }
}
