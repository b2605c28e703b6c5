namespace SourceCode.Workflow.Wizards.ActiveDirectory.Controls
{
    #region Using Directives

    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using SourceCode.Framework;
    using SourceCode.Workflow.Authoring;
    using SourceCode.Workflow.Design;
    using SourceCode.Workflow.Design.ActiveDirectory;
    using SourceCode.Workflow.Wizards.ActiveDirectory.Resources;
    using SourceCode.Workflow.Wizards.Common;
    using SourceCode.Workflow.Wizards.Common.Controls;
    using SourceCode.Workflow.Wizards.Common.Extensions;
    using SourceCode.Workflow.Wizards.SharePoint.Common;
    using SourceCode.Workflow.Wizards.SharePoint.Shared.ControlContent;
    using SourceCode.Workflow.WizardFramework;
    using SourceCode.Workflow.WizardFramework.Controls;

    #endregion

    /// <summary>
    /// Interaction logic for ItemReferenceControl.xaml
    /// </summary>
    public partial class ItemReferenceControl : UserControl, IDataControl
    {
        #region Fields
        private IModalWindow _modal;
        private SingleTextBox _singleTextBoxPage;
        private Process _currentProcess;
        private EventItem _eventItem;

        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the event that the data should be displayed for.
        /// </summary>
        /// <value>The event that the data should be displayed for.</value>
        public EventItem EventItem
        {
            get
            {
                return _eventItem;
            }

            // The setter dereferences value.Parent.Container, so a null event item or one without
            // a parent throws here. The process is only captured when the container is an
            // Activity; otherwise any earlier process is kept, and a field created later would go
            // to that process or fail on null.
            set
            {
                _eventItem = value;
                var currentActivity = _eventItem.Parent.Container as Activity;
                if (currentActivity != null)
                {
                    _currentProcess = currentActivity.Process;
                }
            }
        }

        /// <summary>
        /// Gets the host that the control is exposed right now
        /// </summary>
        /// <value>The wizard host.</value>
        public IWizardHostService WizardHost
        {
            get
            {
                return this.GetParent<IWizardHostService>();
            }
        }

        /// <summary>
        /// Gets the new field.
        /// </summary>
        /// <value>The new field.</value>
        public DataField NewField { get; private set; }
        #endregion

        /// <summary>
        /// Gets the resource canvas.
        /// </summary>
        /// <value>The resource canvas.</value>
        public Canvas ResourceCanvas
        {
            get
            {
                return this.MainCanvas;
            }
        }

        /// <summary>
        /// Gets or sets the type of the object.
        /// </summary>
        /// <value>The type of the object.</value>
        public string ObjectName { get; set; }

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ItemReferenceControl"/> class.
        /// </summary>
        public ItemReferenceControl()
        {
            this.ObjectName = "Object";
            this.InitializeComponent();
        }
        #endregion

        #region Event Handler
        /// <summary>
        /// Returning false refuses every part dropped or typed into the field, so the only ways to
        /// set it are loading saved data and creating a new field through the New button.
        /// </summary>
        private bool txtContentField_AddingFieldPart(object sender, SolriVoPart part)
        {
            return false;
        }

        private void btnContentFieldCreate_Click(object sender, RoutedEventArgs e)
        {
            // The button stays disabled while the modal is open so that a second click cannot open
            // another window and overwrite _singleTextBoxPage and _modal before the first one
            // closes.
            btnContentFieldCreate.IsEnabled = false;

            var solriVo = new SolriVo(this.EventItem);
            _singleTextBoxPage = new SingleTextBox(
                this.WizardHost,
                solriVo,
                ActiveDirectoryWizardResources.ReferenceFieldName,
                true,
                true,
                false,
                FieldFilters.Empty,
                string.Empty) { ShowContextButton = false };
            // Lets the page check the typed name against the fields already in the current
            // process.
            _singleTextBoxPage.CurrentProcessForProcessFieldNameValidation = _currentProcess;
            _modal = WizardHost.ShowModalWindow(new IWizardPage[] { _singleTextBoxPage }, new System.Drawing.Size(350, 70), false);
            _modal.ShowButton(ModalWindowButtonTypes.OK);
            _modal.ShowButton(ModalWindowButtonTypes.Cancel);
            _modal.SetTitle(ActiveDirectoryWizardResources.SupplyValueFor);
            _modal.WindowClosed += new EventHandler(modal_WindowClosed);
            _modal.Show();
        }

        private void modal_WindowClosed(object sender, EventArgs e)
        {
            // Cancel or any button other than OK leaves the field untouched, but the button is
            // re-enabled either way.
            if ((sender as IModalWindow).MostRecentButtonClicked.Equals(ModalWindowButtonTypes.OK))
            {
                var param = _singleTextBoxPage.ReturnValue;
                this.txtContentField.SolriVo = this.CreateNewProcessField(param);
            }

            this.btnContentFieldCreate.IsEnabled = true;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Initializes the resources for this control.
        /// </summary>
        public void InitializeResources()
        {
            this.lblReferenceField.Content = ActiveDirectoryWizardResources.lblReferenceField;
            this.chkAddOjectToThisContentField.Content = string.Format(ActiveDirectoryWizardResources.chkAddObjectToThisReferenceField, this.ObjectName);
        }

        /// <summary>
        /// Saves the data that was entered by the user to the event item.
        /// </summary>
        public void SaveData()
        {
            // The cast and the type check test the same thing; when the event item does not
            // support item references, nothing is saved.
            ICreateItemReference eventItem = this.EventItem as ICreateItemReference;
            if (this.EventItem is ICreateItemReference)
            {
                // IsChecked.Value throws if the check box is ever put into the indeterminate
                // state.
                eventItem.CreateItemReference = this.chkAddOjectToThisContentField.IsChecked.Value;
                // A field picked as a process data field is stored by its field name. Anything
                // else, such as a plain value loaded by InitializeData, is stored as its
                // design-time text.
                if (txtContentField.SolriVo.Parts.Count > 0 && txtContentField.SolriVo.Parts[0] is DataFieldPart)
                {
                    eventItem.ItemReferenceName = (txtContentField.SolriVo.Parts[0] as DataFieldPart).DataFieldName;
                }
                else
                {
                    eventItem.ItemReferenceName = txtContentField.DesignTimeValue;
                }
                (this.EventItem as ICreateItemReference).SetItemReference();
            }
        }

        /// <summary>
        /// Initializes the data of this control from the event item.
        /// </summary>
        public void InitializeData()
        {
            ICreateItemReference eventItem = this.EventItem as ICreateItemReference;
            if (this.EventItem is ICreateItemReference)
            {
                this.chkAddOjectToThisContentField.IsChecked = eventItem.CreateItemReference;
                var itemReferenceName = eventItem.ItemReferenceName;
                // The saved name is always restored as a plain value part, not a data field part,
                // so SaveData takes the DesignTimeValue branch unless the user creates a new
                // field.
                this.txtContentField.SolriVo = new SolriVo(new SolriVoPart[] { new ValueTypePart(itemReferenceName) });
            }
        }

        /// <summary>
        /// Does the validation for the content of the control.
        /// </summary>
        public void DoValidation()
        {
            // An empty reference field is an error only when the reference is switched on.
            if (this.chkAddOjectToThisContentField.IsChecked.Value && this.txtContentField.IsEmpty)
            {
                var parent = this.GetParent<BasePage>();
                parent.ShowK2Error(this.txtContentField, ActiveDirectoryWizardResources.errorEmptyReferenceField);
                // Marks the whole parent page invalid, not only this control. This assumes the
                // control is hosted inside a BasePage; otherwise parent is null.
                parent.IsValid = false;
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Method to create a new reference field part so that it can be added to the editors.
        /// </summary>
        /// <returns>A field containing the parts entered by the user.</returns>
        private SolriVo CreateNewProcessField(SolriVo name)
        {
            // Only the design-time text of the entered name is used as the field name, and the new
            // field starts with an empty value.
            var namePortion = name.DesignTimeValue;
            this.NewField = new DataField(namePortion, string.Empty);
            // The field is added to the process at once, before the wizard is finished or saved.
            // Cancelling the wizard afterwards does not remove it here.
            this._currentProcess.DataFields.Add(this.NewField);
            // The field is looked up again by name after it is added, and a clone is returned, so
            // the editor gets its own copy of the field part.
            return new SolriVo()
            {
                Parts =
                {
                    this._currentProcess.DataFields[namePortion]
                }
            }.Clone<SolriVo>();
        }
        #endregion
    }
}
