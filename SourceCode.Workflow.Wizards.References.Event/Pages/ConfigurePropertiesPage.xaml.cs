/*
 * Lists the public properties of the type that declares the call's target method as grid rows. The
 * user assigns or edits a value for each row through a modal page, and the rows are written back
 * as property mappings on the call. OnActivate localizes the page, then LoadData rebuilds the
 * Properties collection from reflection and fills each row from any mapping already stored on the
 * call. Ribbon clicks and list selection call SetRibbon, which recomputes each row's Configured
 * flag and which actions are enabled. OnDeactivate replaces the call's PropertyMappings with one
 * mapping per row, built by GetPropertyMapping.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Localization;
using SourceCode.Workflow.VisualDesigners;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.Wizards.References.Event.Shared;
using SourceCode.Workflow.Design.References.Event;
using SourceCode.Workflow.Wizards.References.Event.Resources;

using System.Reflection;

namespace SourceCode.Workflow.Wizards.References.Event.Pages
{
	/// <summary>
	/// Interaction logic for ConfigurePropertiesPage.xaml
	/// </summary>
	public partial class ConfigurePropertiesPage : WizardPage
	{
        #region Members

        /// <summary>
        /// Holds the SourceCode.Workflow.Design.References.Event.ExecutableMemberCall
        /// </summary>
        private ExecutableMemberCall _executablemembercall;
        /// <summary>
        /// Says if the UI has been initialised previously
        /// </summary>
        private Boolean _hasInitialized = false;
        /// <summary>
        /// The modal window which will let the user assign/edit a value
        /// </summary>
        AssignEditPropertyPage _assignEdit = null;
        /// <summary>
        /// List to hold all the properties set by the user
        /// </summary>
        private ObservableCollection<ObservableProperty> _properties;
        /// <summary>
        /// Used by the modalwindow when custom buttons need to be added
        /// </summary>
        private IWizardHostService _wizardHostService;

        #endregion

        #region Constructors and Destructor
        /// <summary>
        /// Default Constructor
        /// </summary>
        /// <param name="executableMemberCall"></param>
        public ConfigurePropertiesPage(ExecutableMemberCall executableMemberCall)
            : base(executableMemberCall)
        {
            // InitializeComponent must run before anything touches the named controls, such as the
            // list view and the ribbon items.
            InitializeComponent();
            // Kept separately from DataObject because ShowModalWindow reads its IsConstructor
            // flag, while loading and saving go through DataObject.
            _executablemembercall = executableMemberCall;

            this.PageHelpIndex = "57005";  //Needs to match the key specified in the HTML help file
        }
        #endregion

        #region Public Properties


        /// <summary>
        /// The properties which have been assigned
        /// </summary>
        public ObservableCollection<ObservableProperty> Properties
        {
            // Lazily creates an empty collection, so callers and the list-view binding never see
            // null, even after the setter has been given null.
            get
            {
                if (_properties == null)
                {
                    _properties = new ObservableCollection<ObservableProperty>();
                }
                return _properties;
            }
            set { _properties = value; }
        }

        /// <summary>
        /// Used by the modalwindow when custom buttons need to be added
        /// </summary>
        public IWizardHostService WizardHostService
        {
            // Must be assigned before the assign/edit window is opened or an error message is
            // shown, because both read it through _wizardHostService.
            get
            {
                return _wizardHostService;
            }
            set
            {
                _wizardHostService = value;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Localizes the page: applies the resource strings, shows the declaring type's full name,
        /// sets the ribbon text and images, and renames the grid column headers. Any exception is
        /// caught and shown in an error message box instead of being rethrown.
        /// </summary>
        private void InitializeResources()
        {
            try
            {
                // The ResManager is disposed as soon as it has applied the resources to this
                // page's controls.
                using (ResManager resManager = new ResManager(@"SourceCode.Workflow.Wizards.References.Event.Resources.Resources"))
                {
                    resManager.InitializeResources(this);
                }

                //Initialize the datasource
                ExecutableMemberCall executableMemberCall = DataObject as ExecutableMemberCall;

                //Set the label
                lblConfigurePropertiesPage_ActiveClass.Content = executableMemberCall.ExecutableMethodItem.ReflectedType.FullName;

                //set the title bar
                this.TitleBarContent = global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.configurePropertiesPage_TitleContent;

                //set the ribbon actions
                assignProperty.SetContent(global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.riAssign_Text, global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.AssignImage, System.Drawing.Imaging.ImageFormat.Png);
                editProperty.SetContent(global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.riEdit_Text, global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.EditImage, System.Drawing.Imaging.ImageFormat.Png);
                clearProperty.SetContent(global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.riClear_Text, global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.ClearImage, System.Drawing.Imaging.ImageFormat.Png);
                clearAllProperties.SetContent(global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.riClearAll_Text, global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.ClearAllImage, System.Drawing.Imaging.ImageFormat.Png);

                //localize the list view
                if (this.lvConfigurePropertiesPage_Props.View is GridView)
                {
                    // The column indices assume the XAML grid defines at least five columns in the
                    // order name, direction, type, assign, retrieve. Fewer columns makes the
                    // indexing throw, which lands in the catch below.
                    GridView gridview = (this.lvConfigurePropertiesPage_Props.View as GridView);
                    gridview.Columns[0].Header = global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.lblPropertyName;
                    gridview.Columns[1].Header = global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.lblDirection;
                    gridview.Columns[2].Header = global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.lblType;
                    gridview.Columns[3].Header = global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.lblAssign;
                    gridview.Columns[4].Header = global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.lblRetrieve;
                }

                //set the datacontext (used when editing)
                lvConfigurePropertiesPage_Props.DataContext = this;
            }
            catch (System.Exception exception)
            {
                // The message box is parented to the host service's window handle.
                global::SourceCode.Workflow.VisualDesigners.WizardHost.ModalWindow.ShowMessage(_wizardHostService.WindowHandle,
                        ModalWindowIconTypes.Error, global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.MessageBoxTitle_Exception, exception.Message.ToString(),
                        new ModalWindowButtonTypes[] { ModalWindowButtonTypes.OK });
            }
        }

        /// <summary>
        /// Recomputes the enabled state of the four ribbon actions from the rows and the current
        /// selection. Example: with two rows, where the first has non-empty Assign text and the
        /// second is selected, the first is marked Configured, so Clear All and Assign are enabled
        /// while Edit and Clear stay off.
        /// </summary>
        private void SetRibbon()
        {
            //start by diabling everything
            this.assignProperty.IsEnabled = false;
            this.editProperty.IsEnabled = false;
            this.clearProperty.IsEnabled = false;
            this.clearAllProperties.IsEnabled = false;

            // Rows with non-empty Assign text are marked Configured here. This loop only ever sets
            // the flag to true and never clears it.
            for (int i = 0; i < Properties.Count; i++)
            {
                if (Properties[i].Assign != null)
                {
                    if (Properties[i].Assign.Text != string.Empty)
                    {
                        Properties[i].Configured = true;
                    }
                }
            }

            // Clear All is enabled as soon as any row is configured, whatever is selected.
            Boolean configured = false;
            foreach (ObservableProperty item in Properties)
            {
                if (item.Configured)
                {
                    configured = true;
                    break;
                }
            }
            if (configured)
            {
                this.clearAllProperties.IsEnabled = true;
            }

            // A configured selected row offers Edit and Clear, and an unconfigured one offers only
            // Assign, so the two sets are never enabled together.
            if (lvConfigurePropertiesPage_Props.SelectedItem is ObservableProperty)
            {
                if ((lvConfigurePropertiesPage_Props.SelectedItem as ObservableProperty).Configured)
                {
                    this.editProperty.IsEnabled = true;
                    this.clearProperty.IsEnabled = true;
                }
                else
                {
                    this.assignProperty.IsEnabled = true;
                }
            }
            else
            {
                // With no row selected, Clear All is the only action that can end up enabled.
                return;
            }

        }

        /// <summary>
        /// Opens the assign/edit page for one row in a 400 by 145 modal window with OK and Cancel
        /// buttons. The page is kept in _assignEdit so Dispose can dispose it, and each call
        /// overwrites the reference to the previous page.
        /// </summary>
        private void ShowModalWindow(ObservableProperty observableProperty)
        {
            //create the UI
            _assignEdit = new AssignEditPropertyPage(observableProperty, _executablemembercall.IsConstructor);

            //set the property
            _assignEdit.WizardHostService = _wizardHostService;

            //create modal window
            IModalWindow modalwindow = this.WizardHostService.ShowModalWindow(new IWizardPage[] { _assignEdit }, new System.Drawing.Size(400, 145), false);
			modalwindow.SetTitle(global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.assignEditPropertyPage_Title);
			modalwindow.ShowButton(ModalWindowButtonTypes.OK);
			modalwindow.ShowButton(ModalWindowButtonTypes.Cancel);
			// The title and buttons must be set before Show is called.
			modalwindow.Show();
        }

        /// <summary>
        /// Populate UI with data
        /// </summary>
        private Boolean LoadData()
        {
            // The data object given to the base constructor is read back here. A null cast result,
            // or a call without a method item, skips the rebuild and leaves the existing rows.
            ExecutableMemberCall executableMemberCall = DataObject as ExecutableMemberCall;

            if ((executableMemberCall != null) && (executableMemberCall.ExecutableMethodItem != null))
            {
                //clear the list of properties - incase our first time was abnormal.
                Properties.Clear();

                // The properties come from the type that declares the target method, not from the
                // method's parameters.
                PropertyInfo[] properties = executableMemberCall.ExecutableMethodItem.ReflectedType.GetProperties();
                foreach (PropertyInfo property in properties)
                {
                    ObservableProperty observableProperty = new ObservableProperty();

                    // The PropertyInfo is kept so GetPropertyMapping can set it as the mapping key
                    // when saving.
                    observableProperty.OriginalProperty = property;

                    //set the direction
                    if (property.CanRead == true && property.CanWrite == false)
                    {
                        observableProperty.Direction = global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.lblOut;
                    }
                    else if (property.CanRead == false && property.CanWrite == true)
                    {
                        observableProperty.Direction = global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.lblIn;
                    }

                    // A property that is both readable and writable gets InOut, readable only gets
                    // Out, and writable only gets In. Example: a property with get and set becomes
                    // InOut, and one with only get becomes Out.
                    if (property.CanRead == true && property.CanWrite == true)
                    {
                        observableProperty.Direction = global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.lblInOut;
                    }


                    observableProperty.Name = property.Name;
                    observableProperty.Type = property.PropertyType.Name;

                    //check if we have a mapping for this property
                    if (executableMemberCall.PropertyMappings.Contains(property) == true)
                    {
                        // Values already stored for this property are copied onto the row, so
                        // reopening the page shows earlier assignments.
                        PropertyMapping propertyMapping = executableMemberCall.PropertyMappings[property];

                        observableProperty.Assign = propertyMapping.Assign;
                        observableProperty.AssignBefore = propertyMapping.AssignBefore;
                        observableProperty.AssignAfter = propertyMapping.AssignAfter;
                        observableProperty.Retrieve = propertyMapping.Retrieve;
                        observableProperty.RetrieveBefore = propertyMapping.RetrieveBefore;
                        observableProperty.RetrieveAfter = propertyMapping.RetrieveAfter;

                    }

                    Properties.Add(observableProperty);

                }
            }

            // Runs even when no data was loaded, and the method always returns true, so activation
            // never fails here.
            SetRibbon();
            return true;
        }

        
        /// <summary>
        /// Builds a new mapping from one row for saving. Assign and Retrieve are passed through
        /// Clone when present and left at the new mapping's defaults when null, while the
        /// before/after values are assigned directly.
        /// </summary>
        private PropertyMapping GetPropertyMapping(ObservableProperty observableProperty)
        {
            PropertyMapping propertyMapping = new PropertyMapping();

            //make copies of the fields in model
            if (observableProperty.Assign != null)
            {
                propertyMapping.Assign = observableProperty.Assign.Clone<SourceCode.Workflow.Authoring.SolriVo>();
            }

            propertyMapping.AssignAfter = observableProperty.AssignAfter;
            propertyMapping.AssignBefore = observableProperty.AssignBefore;

            if (observableProperty.Retrieve != null)
            {
                propertyMapping.Retrieve = observableProperty.Retrieve.Clone<SourceCode.Workflow.Authoring.SolriVo>();
            }

            propertyMapping.RetrieveAfter = observableProperty.RetrieveAfter;
            propertyMapping.RetrieveBefore = observableProperty.RetrieveBefore;

            // The original PropertyInfo is the key that LoadData later looks up with
            // PropertyMappings.Contains.
            propertyMapping.Property = observableProperty.OriginalProperty;
            return propertyMapping;
           
        }

        /// <summary>
        /// Shared by the Edit button and double-click, and does nothing when no ObservableProperty
        /// is selected.
        /// </summary>
        private void EditProperty()
        {
            if (lvConfigurePropertiesPage_Props.SelectedItem is ObservableProperty)
            {
                ObservableProperty observableProperty = lvConfigurePropertiesPage_Props.SelectedItem as ObservableProperty;

                //show the modal window
                ShowModalWindow(observableProperty);

                // Refreshes the ribbon after the window is shown, so newly entered Assign text can
                // mark the row Configured.
                SetRibbon();

            }

        }
        #endregion

        #region Dispose
        /// <summary>
        ///    Appropriately disposes of the object.
        /// </summary>
        /// <param name="disposing">    When true the <see cref="WizardPage.Dispose(bool)">Dispose</see> operation was
        ///    initiated by the Framework engine.  When false, an application has called the
        ///     <see cref="WizardPage.Dispose(bool)">Dispose</see> method directly.          </param>
        protected override void Dispose(bool disposing)
        {
            //All we need to do is close the modal windows, or anything we left out
            //The Wizard should close and dispose the pages automatically
            if (disposing == true)
            {
                // Disposes the most recent assign/edit page, if one was opened.
                if (_assignEdit != null)
                {
                    _assignEdit.Dispose();
                }

				// The named controls are released only when disposing is true, while the fields
				// below are cleared in both cases.
				this.actionRibbon = null;
				this.assignProperty = null;
				this.clearAllProperties = null;
				this.clearProperty = null;
				this.editProperty = null;
				this.gridMain = null;
				this.lblConfigurePropertiesPage_ActiveClass = null;
				this.lvConfigurePropertiesPage_Props = null;
            }

            configurePropertiesPage = null;
            _executablemembercall = null;
            _wizardHostService = null;
            _properties = null;
            _assignEdit = null;

            // The base dispose runs last, after this page's own references have been dropped.
            base.Dispose(disposing);
        }
        #endregion

        #region Wizard Events
        /// <summary>
        /// Wizard Event
        /// </summary>
        protected override Boolean OnActivate()
        {
            //localize the UI Resources
            if (_hasInitialized == false)
            {
                // Localization runs before LoadData, so the labels and headers are already set
                // when the rows appear.
                InitializeResources();
            }

            //load the data
            return LoadData();
        }

        /// <summary>
        /// Wizard Event
        /// </summary>
        protected override Boolean OnDeactivate()
        {
            //save the data
            try
            {
                //Lets try make all our components verbose for runtime usage
                ExecutableMemberCall executableMemberCall = DataObject as ExecutableMemberCall;

                // The mappings are replaced wholesale. Every row is added back, including rows the
                // user never configured, so the saved list has one entry per property.
                executableMemberCall.PropertyMappings.Clear();

                foreach (ObservableProperty observableProperty in Properties)
                {
                    executableMemberCall.PropertyMappings.Add(GetPropertyMapping(observableProperty));
                }
            }
            catch (System.Exception exception)
            {
                // Errors while saving are reported but not rethrown, and deactivation goes on with
                // the base result.
                global::SourceCode.Workflow.VisualDesigners.WizardHost.ModalWindow.ShowMessage(_wizardHostService.WindowHandle,
                        ModalWindowIconTypes.Error, global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.MessageBoxTitle_Exception, exception.Message.ToString(),
                        new ModalWindowButtonTypes[] { ModalWindowButtonTypes.OK });
            }

            return base.OnDeactivate();
            
        }

       
        #endregion

        #region UI Events

        /// <summary>
        /// Keeps the ribbon in step with the selected row.
        /// </summary>
        private void lvConfigurePropertiesPage_Props_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SetRibbon();
        }

        /// <summary>
        /// Opens the same modal window as Edit, but the ribbon enables only one of the two for any
        /// given row.
        /// </summary>
        private void AssignProperty_Click(object sender, RoutedEventArgs e)
        {
            if (lvConfigurePropertiesPage_Props.SelectedItem is ObservableProperty)
            {
                ObservableProperty observableProperty = lvConfigurePropertiesPage_Props.SelectedItem as ObservableProperty;

                //show the modal window
                ShowModalWindow(observableProperty);
                SetRibbon();
            }
        }

        private void EditProperty_Click(object sender, RoutedEventArgs e)
        {
            EditProperty();
        }

        /// <summary>
        /// Clears only a configured selected row, and refreshes the ribbon only when something was
        /// cleared.
        /// </summary>
        private void ClearProperty_Click(object sender, RoutedEventArgs e)
        {
            if (lvConfigurePropertiesPage_Props.SelectedItem is ObservableProperty)
            {
                ObservableProperty observableProperty = lvConfigurePropertiesPage_Props.SelectedItem as ObservableProperty;

                //check we have a value
                if (observableProperty.Configured)
                {
                    //clear the values
                    observableProperty.Clear();

                    SetRibbon();
                }

            }
        }

        /// <summary>
        /// Clears every configured row, and refreshes the ribbon only if at least one row was
        /// cleared.
        /// </summary>
        private void ClearAllProperties_Click(object sender, RoutedEventArgs e)
        {
            Boolean updated = false;

            foreach (ObservableProperty item in Properties)
            {
                if (item.Configured)
                {
                    item.Clear();
                    updated = true;
                }
            }

            if (updated == true)
            {
                SetRibbon();
            }
        }

        /// <summary>
        /// Double-clicking a row behaves like the Edit button.
        /// </summary>
        private void ConfigurePropertiesPage_Props_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.EditProperty();
        }
        #endregion
    }
}
