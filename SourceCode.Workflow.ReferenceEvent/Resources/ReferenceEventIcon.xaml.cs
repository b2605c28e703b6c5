/*
 * Code-behind for a WPF UserControl whose content comes entirely from its XAML markup.
 */
namespace SourceCode.Workflow.ReferenceEvent.Resources {
    
    
    /// <summary>
    /// ReferenceEventIcon
    /// </summary>
    public partial class ReferenceEventIcon : System.Windows.Controls.UserControl {
        
        #region Constructors
        
        /// <summary>
        /// ReferenceEventIcon Constructor
        /// </summary>
        public ReferenceEventIcon() {
            // Loads and connects the XAML markup; without this call the control shows nothing.
            this.InitializeComponent();
        }
        #endregion
    }
}
