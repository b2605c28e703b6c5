using System.Windows;
using System.Windows.Controls;

namespace SourceCode.Workflow.Design.Crm
{
    /// <summary>
    /// Interaction logic for CrmEventIcon.xaml
    /// </summary>
    public partial class CrmEventIcon : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CrmEventIcon"/> class.
        /// </summary>
        public CrmEventIcon()
        {
            // Loads the icon shapes declared in the XAML markup.
            InitializeComponent();
        }
    }
}
