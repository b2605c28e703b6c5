/*
 * Code-behind for a page of wizard fields. Its constructor fills the label and button captions
 * from resource strings and wires the Browse button. Browse lets the user pick an .ico file
 * through the standard open dialog and copies the chosen path into the icon text box.
 */
using System.Linq.Expressions;
using Microsoft.Win32;
using SourceCode.Workflow.WizardSDK;
using System.Windows.Controls;

namespace SourceCode.Workflow.WizardSDK
{
    /// <summary>
    /// Interaction logic for DesignPage.xaml
    /// </summary>
    public partial class DesignPage : Grid
    {
        private System.Windows.Media.LinearGradientBrush _normalColor;
        private System.Windows.Media.LinearGradientBrush _hoverColor;
        public DesignPage()
        {
            InitializeComponent();
            // InitializeComponent has to run first, because cmdBrowse and the labels are created
            // by it and are null before that.
            cmdBrowse.Click += new System.Windows.RoutedEventHandler(cmdBrowse_Click);
            InitializeResources();
        }
        private void InitializeResources()
        {
            lblDesignObjectName.Content = SourceCode.Workflow.WizardSDK.Resources.lblDesignObjectName;
            lblDesignDesc.Content = SourceCode.Workflow.WizardSDK.Resources.lblDesignDesc;
            lblDesignIcon.Content = SourceCode.Workflow.WizardSDK.Resources.lblDesignIcon;
            cmdBrowse.Content = SourceCode.Workflow.WizardSDK.Resources.cmdBrowse;
        }

        void cmdBrowse_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Filter = "Icon files only (*.ico)|*.ico";

            // The dialog's return value is ignored and FileName decides instead. On cancel
            // FileName stays empty, so the text box keeps its previous value.
            dialog.ShowDialog();

            if (!string.IsNullOrEmpty(dialog.FileName))
            {
                txtDesignIcon.Text = dialog.FileName;
            }
        }
        
        
    }
}
