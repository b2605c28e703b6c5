using System;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.ActiveDirectory;
using SourceCode.Workflow.Wizards.ActiveDirectory.Resources;
using SourceCode.Workflow.Wizards.Common;
using SourceCode.Workflow.Wizards.Common.Extensions;
using SourceCode.Workflow.Wizards.Validation;
using SourceCode.Workflow.WizardFramework;

namespace SourceCode.Workflow.Wizards.ActiveDirectory.WizardPages
{
    public partial class AdvancedUserSettingsPage : ActiveDirectoryEventPage
    {
        ActiveDirectoryBrowserPage _adBrowser;
        IWizardPage[] _pages;
        IModalWindow _modalwindow;

        /// <summary>
        /// Initializes a new instance of the <see cref="AdvancedUserSettingsPage"/> class.
        /// </summary>
        /// <param name="adEvent">The ad event.</param>
        public AdvancedUserSettingsPage(ActiveDirectoryEvent adEvent)
            : base(adEvent)
        {
            // Unsubscribing before subscribing keeps the page from attaching the handler twice
            // when the same event item is reused.
            InitializeComponent();

            this.ActiveDirectoryEvent.EventItem.PropertyChanged -= this.EventItem_PropertyChanged;
            this.ActiveDirectoryEvent.EventItem.PropertyChanged += this.EventItem_PropertyChanged;

            // Visibility depends on the wizard state, which is only read once the page's Enabled
            // state changes and a PageManager exists.
            this.EnabledChanged += this.AdvancedUserSettingsPage_EnabledChanged;

            this.PageHelpIndex = "61016";
        }

        /// <summary>
        /// Implement to allow the page to validate its data.
        /// </summary>
        public override void DoValidation()
        {
            // domain
            this.ValidateControl(TextBoxIsNotEmpty, this.txtDomain, ActiveDirectoryWizardResources.errorEmptyDomain);

            // location
            this.ValidateControl(TextBoxIsNotEmpty, this.txtLocation, ActiveDirectoryWizardResources.errorEmptyLocation);

            // SmartObject server
            this.ValidateControl(TextBoxIsNotEmpty, this.txtSmartObjectServer, ActiveDirectoryWizardResources.errorEmptySmartObjectServer);

            // calls base do validation
            base.DoValidation();
        }

        /// <summary>
        /// Save the data to the event.
        /// </summary>
        public override void SaveData()
        {
            // domain
            this.ActiveDirectoryEvent.ActiveDirectoryEventItem.Domain = this.txtDomain.SolriVo;

            // location
            this.ActiveDirectoryEvent.ActiveDirectoryEventItem.Location = this.txtLocation.SolriVo;

            // SmartObject server
            this.ActiveDirectoryEvent.ActiveDirectoryEventItem.SmartObjectServer = this.txtSmartObjectServer.SolriVo;

            // call base
            base.SaveData();
        }

        /// <summary>
        /// Initialize all the data on the page.
        /// </summary>
        public override void InitializeData()
        {
            // setup domain
            this.txtDomain.SolriVo = this.ActiveDirectoryEvent.ActiveDirectoryEventItem.Domain;

            // setup location
            this.txtLocation.SolriVo = this.ActiveDirectoryEvent.ActiveDirectoryEventItem.Location;

            base.InitializeData();
        }

        /// <summary>
        /// Called when [set plugin context].
        /// </summary>
        protected override void OnSetPluginContext()
        {
            base.OnSetPluginContext();
            // Only artifact-library field parts are allowed here, and the environment's
            // SmartObject field is offered as the default.
            this.txtSmartObjectServer.FieldPartFilter = new Type[] { typeof(ArtifactLibraryFieldPart) };
            this.txtSmartObjectServer.ContextBrowserButton = this.btnSmartObjectServerContextBrowser;
            this.txtSmartObjectServer.AddContextService(this.Wizard);
            this.txtSmartObjectServer.DefaultTypeToSelect = typeof(Design.EnvironmentSettings.SmartObjectField);
            this.txtSmartObjectServer.GetDefaultField();
            // Saves at once so the default server chosen by GetDefaultField reaches the event
            // item, which raises its SmartObjectServer PropertyChanged and can prefill domain and
            // location.
            this.SaveData();
        }

        /// <summary>
        /// Handles the Click event of the btnBrowseDomain control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void btnBrowseDomain_Click(object sender, RoutedEventArgs e)
        {
            this.OpenBrowser(ADBrowserMode.Domain);
        }

        /// <summary>
        /// Handles the Click event of the btnBrowseLocation control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void btnBrowseLocation_Click(object sender, RoutedEventArgs e)
        {
            // The OU browser is scoped to the domain text, so an empty domain stops here with the
            // validation error instead of opening the browser.
            if (this.ValidateControl(TextBoxIsNotEmpty, this.txtDomain, ActiveDirectoryWizardResources.errorEmptyDomain))
            {
                try
                {
                    this.OpenBrowser(ADBrowserMode.OrganizationalUnit);
                }
                catch (Exception ex)
                {
                    // Failures while opening the OU browser, such as an unreachable domain, are
                    // shown against the domain box rather than thrown.
                    this.ShowK2Error(this.txtDomain, ex.Message);
                }
            }
        }

        /// <summary>
        /// Handles the Click event of in the AD browser page modalwindow
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="SourceCode.Framework.ModalWindowButtonClickEventArgs"/> instance containing the event data.</param>
        private void adBrowser_OKClicked(object sender, ModalWindowButtonClickEventArgs e)
        {
            this.BrowserClosed();
        }

        /// <summary>
        /// Occurs when item is double clicked in tree view.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void AdBrowser_DoubleClick(object sender, EventArgs e)
        {
            // A double-click in the tree does not go through OK, so the window must be closed here
            // after taking the selection.
            this.BrowserClosed();
            this._modalwindow.Close();
        }
        
        /// <summary>
        /// Handles the PropertyChanged event of the EventItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="SourceCode.Framework.PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void EventItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change to SmartObjectServer triggers this, and only once Domain and Location
            // exist on the event item; otherwise the Domain and Location DesignTimeValue reads
            // below would fail on null.
            if (this.ActiveDirectoryEvent != null && e.PropertyName == "SmartObjectServer" &&
                this.ActiveDirectoryEvent.ActiveDirectoryEventItem.Domain != null &&
                this.ActiveDirectoryEvent.ActiveDirectoryEventItem.Location != null)
            {
                // If either Domain or Location has no design-time value, the empty one is filled
                // from the chosen server's config and the other keeps the event's value.
                if (string.IsNullOrEmpty(this.ActiveDirectoryEvent.ActiveDirectoryEventItem.Domain.DesignTimeValue)
                    || string.IsNullOrEmpty(this.ActiveDirectoryEvent.ActiveDirectoryEventItem.Location.DesignTimeValue))
                {
                    //if there is no domain or OU set get the config settings of the selected SmartObject server
                    //and get the default domain and OU. Then set those.
                    string configString = this.ActiveDirectoryEvent.ActiveDirectoryEventItem.GetServiceConfig();
                    // With an empty config string neither text box is touched, so a blank domain
                    // or OU stays blank and DoValidation reports it.
                    if (!string.IsNullOrEmpty(configString))
                    {
                        SourceCode.SmartObjects.Services.Management.ServiceConfigInfo serviceConfig =
                            SourceCode.SmartObjects.Services.Management.ServiceConfigInfo.Create(configString);
                        if (string.IsNullOrEmpty(this.ActiveDirectoryEvent.ActiveDirectoryEventItem.Domain.DesignTimeValue))
                        {
                            // The text box gets a new field holding a single literal value part;
                            // the event item itself is only updated on the next SaveData.
                            ValueTypePart valuePartDomain =
                                new ValueTypePart(serviceConfig.ConfigSettings["DefaultDomain"].Value);
                            SolriVo solriVoDomain = new SolriVo(new SolriVoPart[] { valuePartDomain });
                            this.txtDomain.SolriVo = solriVoDomain;
                        }
                        else
                        {
                            this.txtDomain.SolriVo = this.ActiveDirectoryEvent.ActiveDirectoryEventItem.Domain;
                        }
                        if (string.IsNullOrEmpty(this.ActiveDirectoryEvent.ActiveDirectoryEventItem.Location.DesignTimeValue))
                        {
                            ValueTypePart valuePartLocation =
                                new ValueTypePart(serviceConfig.ConfigSettings["DefaultOU"].Value);
                            SolriVo solriVoLocation = new SolriVo(new SolriVoPart[] { valuePartLocation });
                            this.txtLocation.SolriVo = solriVoLocation;
                        }
                        else
                        {
                            this.txtLocation.SolriVo = this.ActiveDirectoryEvent.ActiveDirectoryEventItem.Location;
                        }
                    }
                }
                else
                {
                    //otherwise just set the properties that are already in the event.
                    this.txtDomain.SolriVo = this.ActiveDirectoryEvent.ActiveDirectoryEventItem.Domain;
                    this.txtLocation.SolriVo = this.ActiveDirectoryEvent.ActiveDirectoryEventItem.Location;
                }
            }
        }

        /// <summary>
        /// Handles the WizardStateChanged event of the PageManager control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="SourceCode.Workflow.Wizards.Common.WizardStateChangedEventArgs"/> instance containing the event data.</param>
        private void PageManager_WizardStateChanged(object sender, WizardStateChangedEventArgs e)
        {
            // NewState is assumed to hold an ActiveDirectoryEventAction value.
            ActiveDirectoryEventAction state = (ActiveDirectoryEventAction)e.NewState;

            this.SetControlsVisibility(state);
        }

        /// <summary>
        /// Occurs when the Enabled property has changed.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void AdvancedUserSettingsPage_EnabledChanged(object sender, EventArgs e)
        {
            IActiveDirectoryWizard wizard = this.Wizard as IActiveDirectoryWizard;
            if (wizard != null)
            {
                if (wizard.PageManager != null)
                {
                    // Each EnabledChanged adds another WizardStateChanged subscription, so
                    // SetControlsVisibility may run several times per state change; that is
                    // harmless because it only sets visibility and rows.
                    this.SetControlsVisibility((ActiveDirectoryEventAction)wizard.PageManager.CurrentState);

                    //make sure we listen to wizard changes, so we can update the visibility accordingly
                    wizard.PageManager.WizardStateChanged += new EventHandler<WizardStateChangedEventArgs>(this.PageManager_WizardStateChanged);
                }
            }
        }

        /// <summary>
        /// Opens the AD browser.
        /// </summary>
        /// <param name="mode">The mode.</param>
        private void OpenBrowser(ADBrowserMode mode)
        {
            // The current domain text is passed so organizational units are listed for that
            // domain; in domain mode it is passed as well.
            this._adBrowser = new ActiveDirectoryBrowserPage(mode, this.txtDomain.DesignTimeValue);
            // Convert.ToInt16 throws OverflowException if the browser's width or height exceeds
            // 32767 or is NaN.
            System.Drawing.Size size = new System.Drawing.Size(Convert.ToInt16(this._adBrowser.Width), Convert.ToInt16(this._adBrowser.Height));
            this._pages = new IWizardPage[] { this._adBrowser };
            this._modalwindow = this.Wizard.Host.ShowModalWindow(this._pages, size, false);

            // set up this._add)browser
            this._adBrowser.Modal = this._modalwindow;
            this._adBrowser.DoubleClick += new EventHandler(this.AdBrowser_DoubleClick);

            // set up this._modalwindow
            this._modalwindow.OKClicked += new EventHandler<ModalWindowButtonClickEventArgs>(this.adBrowser_OKClicked);
            this._modalwindow.SetTitle(ActiveDirectoryWizardResources.ADBrowserTitleBar);
            this._modalwindow.ShowButton(ModalWindowButtonTypes.OK);
            this._modalwindow.ShowButton(ModalWindowButtonTypes.Cancel);
            // OK starts disabled; the browser page holds the modal reference so it can enable OK
            // once an item is selected.
            this._modalwindow.DisableButton(ModalWindowButtonTypes.OK);

            // display this._modalwindow
            this._modalwindow.Show();
        }

        /// <summary>
        /// Browsers the closed.
        /// </summary>
        private void BrowserClosed()
        {
            SolriVo solriVo = new SolriVo();
            // No selection leaves both text boxes unchanged.
            ADBrowserItem item = this._adBrowser.GetSelectedItem();
            if (item == null)
            {
                return;
            }

            // The chosen node's value becomes a single literal part, so any earlier field parts
            // are replaced rather than merged.
            solriVo.Parts.Add(new ValueTypePart(item.NodeValue));

            if (this._adBrowser.Mode == ADBrowserMode.Domain)
            {
                this.txtDomain.SolriVo = solriVo;
            }

            if (this._adBrowser.Mode == ADBrowserMode.OrganizationalUnit)
            {
                this.txtLocation.SolriVo = solriVo;
            }
        }

        /// <summary>
        /// Sets the controls visibility.
        /// </summary>
        /// <param name="state">The state.</param>
        private void SetControlsVisibility(ActiveDirectoryEventAction state)
        {
            Control controlTop = this.txtDomain;
            Control controlBottom = this.txtLocation;

            // Domain and location stay visible only for CreateUser; every other action hides them.
            Visibility visibility = Visibility.Hidden;

            switch (state)
            {
                case ActiveDirectoryEventAction.CreateUser:
                    visibility = Visibility.Visible;
                    break;
            }

            controlTop.Visibility = visibility;
            controlBottom.Visibility = visibility;

            //set rows of Smart Object Field depending on if Domain controls are visible
            int row = (this.txtDomain.Visibility == Visibility.Hidden ? 0 : 6);

            Grid.SetRow(this.txtSmartObjectServer, row);
            Grid.SetRow(this.lblSmartObjectServer, row);
            Grid.SetRow(this.btnSmartObjectServerContextBrowser, row);
        }
    }
}
