using System.Windows.Controls;

namespace SourceCode.Workflow.Design.Placeholder
{
    /// <summary>
    /// Image of the placeholder event and its wizard (blank), named by their K2ImageAttribute.
    /// </summary>
    public partial class PlaceholderEventIcon : UserControl
    {
        public PlaceholderEventIcon()
        {
            InitializeComponent();
        }
    }
}
