/*
 * Sets up the first wizard page: it fills the object-type combo with two fixed choices and selects
 * the first, checks the workflow extender box by default, and sets label and button text from the
 * resources. It then hides the icon label, its text box and the Browse button. The Browse handler
 * writes a chosen image file path into the icon box, which MainWindow and StartPage read through
 * their WizardIcon properties.
 */
using System.Windows;
using System.Windows.Controls;
using SourceCode.Workflow.WizardFramework.Localization;

namespace SourceCode.Workflow.WizardSDK
{
    /// <summary>
    /// Interaction logic for WizardPage.xaml
    /// </summary>
    public partial class WizardPage : Grid
    {
        public WizardPage()
        {              
            InitializeComponent();
            // The list is cleared first so that only these two strings are present, and index 0
            // makes "Server Event" the default.
            this.cboWizardExt.Items.Clear();
            this.cboWizardExt.Items.Add("Server Event");
            this.cboWizardExt.Items.Add("Client Event");
            this.cboWizardExt.SelectedIndex = 0;
            this.cmdBrowse.Click += new RoutedEventHandler(cmdBrowse_Click);
            this.chkWizardWWF.IsChecked = true;
            InitializeResources();
            this.lblWizardIcon.Visibility = Visibility.Hidden;
            this.txtWizardIcon.Visibility = Visibility.Hidden;
            this.cmdBrowse.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Each caption comes from a resource string of the same name, so changing the text means
        /// editing the resources, not this code.
        /// </summary>
        private void InitializeResources()
        {
            this.lblWizardObjectName.Content = WizardSDK.Resources.lblWizardObjectName;
            this.lblWizardDesc.Content = WizardSDK.Resources.lblWizardDesc;
            this.lblWizardExtendFrom.Content = WizardSDK.Resources.lblWizardExtendFrom;
            this.lblWizardIcon.Content = WizardSDK.Resources.lblWizardIcon;
            this.chkWizardWWF.Content = WizardSDK.Resources.chkWizardWWF;
            this.chkWizardCodeExt.Content = WizardSDK.Resources.chkWizardCodeExt;
            this.cmdBrowse.Content = WizardSDK.Resources.cmdBrowse;
        }
 
        /// <summary>
        /// Offers .ico, .png and .xaml files. The ShowDialog result is not checked, but if no file
        /// is picked FileName stays empty, so the check below leaves the current path as it was.
        /// </summary>
        void cmdBrowse_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.Filter = "Image files (*.ico; *.png; *.xaml)|*.ico;*.png;*.xaml";
            dlg.ShowDialog();

            if (dlg.FileName != null && dlg.FileName != "")
            {
                this.txtWizardIcon.Text = dlg.FileName;
            }
        }
    }
}
