/*
 * Lets the user pick a domain or an organizational unit from a tree view, depending on the mode
 * given to the constructor. The constructor fills the shared TreeItems collection from
 * ADBrowserItem.InitializeTree and then shows the tree and labels for that mode. The
 * selection-changed handler checks the selection, toggles the OK button of the hosting Modal, and
 * stores the chosen view model. GetSelectedItem returns the stored item. Modal must be assigned
 * before any selection change, because the handler calls it without a null check.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using SourceCode.Framework;
using SourceCode.Workflow.Design.ActiveDirectory;
using SourceCode.Workflow.Wizards.ActiveDirectory.Resources;
using SourceCode.Workflow.Wizards.Common;
using System;

namespace SourceCode.Workflow.Wizards.ActiveDirectory.WizardPages
{
    public partial class ActiveDirectoryBrowserPage : BasePage
    {
        /// <summary>
        /// Used as the input to InitializeTree and, in OrganizationalUnit mode, shown in lblDomain.
        /// </summary>
        private string _domainName;
        /// <summary>
        /// Holds the last accepted selection. An invalid or cleared selection does not reset it.
        /// </summary>
        private ADBrowserViewModel _selectedItem;
        /// <summary>
        /// Static, so every instance shares one collection. Loading any page or pressing refresh
        /// replaces the contents seen by all of them.
        /// </summary>
        public static ObservableCollection<ADBrowserViewModel> TreeItems { get; private set;}
        public ADBrowserMode Mode { get; private set; }
        public IModalWindow Modal { get; set; }


        public ActiveDirectoryBrowserPage(ADBrowserMode mode, string domainName)
        {
            InitializeComponent();
            Mode = mode;
            _domainName = domainName;
            LoadTreeView();
            ShowTreeView();
        }

        public override void DoValidation()
        {
            base.DoValidation();
        }

        public override void SaveData()
        {
            base.SaveData();
        }

        public override void  InitializeData()
        {
            base.InitializeData();
        }
        
        static ActiveDirectoryBrowserPage()
        {
            TreeItems = new ObservableCollection<ADBrowserViewModel>();
        }

        private void LoadTreeView()
        {
            // Clears the collection before refilling it, so a refresh rebuilds the list instead of
            // appending duplicates.
            TreeItems.Clear();
            foreach (ADBrowserItem item in ADBrowserItem.InitializeTree(Mode, _domainName))
            {
                TreeItems.Add(new ADBrowserViewModel(item));
            }
        }
        private void ShowTreeView()
        {
            btnRefresh.SetContent(ActiveDirectoryWizardResources.btnRefresh, ActiveDirectoryWizardResources.Refresh16, System.Drawing.Imaging.ImageFormat.Png);
            // The two mode checks are independent. A mode that is neither Domain nor
            // OrganizationalUnit sets no description and makes neither tree visible.
            if (Mode == ADBrowserMode.Domain)
            {
                lblDescription.Content = ActiveDirectoryWizardResources.lblDomainDescription;
 
                tvDomainBrowser.Visibility = Visibility.Visible;
            }
            if (Mode == ADBrowserMode.OrganizationalUnit)
            {
                lblDescription.Content = ActiveDirectoryWizardResources.lblOUDescription;
                lblDomain.Content = _domainName;
                lblDomain.Visibility = Visibility.Visible;
                tvOUBrowser.Visibility = Visibility.Visible;
            }
        }
        protected override void OnSetPluginContext()
        {
            base.OnSetPluginContext();
        }
        /// <summary>
        /// Returns null until a selection has been accepted by the handler below.
        /// </summary>
        public ADBrowserItem GetSelectedItem()
        {
            if (_selectedItem == null)
            {
                return null;
            }
            return _selectedItem.Item;
        }
        private void btnRefresh_Click(object sender, RoutedEventArgs e)
        {
            LoadTreeView();
        }
        private void tvADBrowser_SelectedItemChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e)
        {
            // The OK button is disabled whenever either tree view has no selection. The branches
            // below may enable it again.
            if(tvDomainBrowser.SelectedItem == null || tvOUBrowser.SelectedItem == null)
                Modal.DisableButton(ModalWindowButtonTypes.OK);

            // A domain node whose NodeValue contains the "[INVALID]" marker shows an error and
            // keeps OK disabled. The early return leaves _selectedItem unchanged.
            if (Mode == ADBrowserMode.Domain && tvDomainBrowser.SelectedItem != null && ((ADBrowserViewModel)tvDomainBrowser.SelectedItem).Item.NodeValue.Contains("[INVALID]" ))
            {
                Modal.ShowK2Error(tvDomainBrowser, ActiveDirectoryWizardResources.errorDomainSelectionInvalid);
                Modal.DisableButton(ModalWindowButtonTypes.OK);
                return;
            }
             
            // The exact type comparison accepts only ADBrowserViewModel itself, not a derived
            // type. A match enables OK and records the node.
            if (Mode == ADBrowserMode.Domain && tvDomainBrowser.SelectedItem != null && tvDomainBrowser.SelectedItem.GetType() == typeof(ADBrowserViewModel))
            {
                Modal.EnableButton(ModalWindowButtonTypes.OK);
                _selectedItem = (ADBrowserViewModel)tvDomainBrowser.SelectedItem;
                return;
            }

            if (Mode == ADBrowserMode.OrganizationalUnit && tvOUBrowser.SelectedItem != null && tvOUBrowser.SelectedItem.GetType() == typeof(ADBrowserViewModel))
            {
                Modal.EnableButton(ModalWindowButtonTypes.OK);
                _selectedItem = (ADBrowserViewModel)tvOUBrowser.SelectedItem;
                return;
            }
        }

        /// <summary>
        /// Raised on any double-click in the tree, whether or not a valid item is selected.
        /// </summary>
        public event EventHandler DoubleClick;
        
        private void tvADBrowser_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (DoubleClick != null)
            {
                DoubleClick(this, new EventArgs());
            }
        }
    }
}
