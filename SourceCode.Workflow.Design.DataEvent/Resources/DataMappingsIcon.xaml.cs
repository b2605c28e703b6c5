/*
 * WPF user control whose visual content is defined entirely by its XAML markup.
 */
namespace SourceCode.Workflow.Design.DataEvent.Resources
{
    using System.Windows.Controls;

    public partial class DataMappingsIcon : UserControl
    {
        public DataMappingsIcon()
        {
            // Builds the XAML-defined content; without this call the control renders empty.
            InitializeComponent();
        }
    }
}
