/*
 * A WPF user control whose visuals come only from its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace SourceCode.Workflow.Design.WordDocuments.Resources
{
    /// <summary>
    /// Interaction logic for WordDocEventImage.xaml
    /// </summary>
    public partial class WordDocEventImage : UserControl
    {
        public WordDocEventImage()
        {
            // Loads the elements declared in the markup; without this call the control stays
            // empty.
            this.InitializeComponent();
        }
    }
}
