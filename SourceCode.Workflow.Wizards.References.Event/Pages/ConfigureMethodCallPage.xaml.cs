using System;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.References.Event;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Localization;
using SourceCode.Workflow.Wizards.References.Event.Shared;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.VisualDesigners.WizardHost;
using EventResources = SourceCode.Workflow.Wizards.References.Event.Resources.Resources;

namespace SourceCode.Workflow.Wizards.References.Event.Pages
{
    /// <summary>
    /// Interaction logic for ConfigureMethodCallPage.xaml
    /// </summary>
    public partial class ConfigureMethodCallPage : WizardPage
    {
        #region Declarations

        private bool _hasInitialized;
        private AssignEditParameterPage _assignEdit;
        /// <summary>
        /// IWizardHostService instance
        /// </summary>
        private IWizardHostService _wizardHostService;

        #endregion

        #region Constructor

        public ConfigureMethodCallPage(ExecutableMemberCall executableMemberCall)
            : base(executableMemberCall)
        {
            InitializeComponent();

            // Set Page Help Index
            PageHelpIndex = "57004";
        }

        #endregion

        #region Properties

        /// <summary>
        /// ObservableCollection of Parameter
        /// </summary>
        public ObservableCollection<ObservableParameter> Parameters
        {
            get
            {
                // The collection is created lazily, so Parameters is never null unless the setter
                // is given null.
                if (_parameters == null)
                {
                    _parameters = new ObservableCollection<ObservableParameter>();
                }
                return _parameters;
            }
            set
            {
                _parameters = value;
            }
        }
        private ObservableCollection<ObservableParameter> _parameters;

        /// <summary>
        /// IWizardHostService instance
        /// </summary>
        public IWizardHostService WizardHostService
        {
            get { return _wizardHostService; }
            set { _wizardHostService = value; }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Initializes the resources used on the page
        /// </summary>
        private void InitializeResources()
        {
            try
            {
                // Initialize text from resource file
                using (ResManager resManager = new ResManager("SourceCode.Workflow.Wizards.References.Event.Resources.Resources"))
                {
                    resManager.InitializeResources(this);
                }

                // Determine if the ExecutableMemberCall is for a Method or Constructor
                if (((ExecutableMemberCall)this.DataObject).IsConstructor)
                {
                    // Set the page's title bar content to Constructor
                    this.TitleBarContent = EventResources.configureMethodCallPage_TitleBarContent_Constructor;
                }
                else
                {
                    // Set the page's title bar content to Method
                    this.TitleBarContent = EventResources.configureMethodCallPage_TitleBarContent_Method;
                }

                // Set complex text
                assignParameter.SetContent(EventResources.riAssign_Text, EventResources.AssignImage, System.Drawing.Imaging.ImageFormat.Png);
                editParameter.SetContent(EventResources.riEdit_Text, EventResources.EditImage, System.Drawing.Imaging.ImageFormat.Png);
                clearParameter.SetContent(EventResources.riClear_Text, EventResources.ClearImage, System.Drawing.Imaging.ImageFormat.Png);
                clearAllParameters.SetContent(EventResources.riClearAll_Text, EventResources.ClearAllImage, System.Drawing.Imaging.ImageFormat.Png);

                // Handle the header text of the gridview
                if (lvConfigureMethodCallPage_Params.View is GridView)
                {
                    // Headers are set by column index, so the column order in the XAML must stay
                    // Name, Direction, Type, Value.
                    GridView gridView = lvConfigureMethodCallPage_Params.View as GridView;
                    gridView.Columns[0].Header = EventResources.lblParameterName;
                    gridView.Columns[1].Header = EventResources.lblDirection;
                    gridView.Columns[2].Header = EventResources.lblType;
                    gridView.Columns[3].Header = EventResources.lblValue;
                }

                // Bind to controls
                lvConfigureMethodCallPage_Params.DataContext = this;
            }
            catch (System.Exception ex)
            {
                // This uses _wizardHostService, so the host service must be assigned before the
                // page is activated.
                VisualDesigners.WizardHost.ModalWindow.ShowMessage(_wizardHostService.WindowHandle, ModalWindowIconTypes.Error, EventResources.MessageBoxTitle_Exception, ex.Message.ToString(), ModalWindowButtonTypes.OK);
            }
        }

        /// <summary>
        /// Sets the ribbon enabled or not
        /// </summary>
        private void SetRibbon()
        {
            // Disable everything
            assignParameter.IsEnabled = false;
            editParameter.IsEnabled = false;
            clearParameter.IsEnabled = false;
            clearAllParameters.IsEnabled = false;

            // Set any "bound" parameters from the workflow as configured
            for (int i = 0; i < Parameters.Count; i++)
            {
                // A row counts as configured as soon as its content holds non-empty field text.
                // This loop only ever sets Configured to true. Clearing it back to false is left
                // to ObservableParameter.Clear.
                if (Parameters[i].ParameterContent != null && Parameters[i].ParameterContent.SolriVo.Text != string.Empty)
                {
                    Parameters[i].Configured = true;
                }
            }

            // Enable the Clear All button if one of the parameters is configured
            bool enable = false;
            // Clear All is enabled when at least one row is configured. With an empty parameter
            // list the whole ribbon stays disabled.
            foreach (ObservableParameter observableParameter in Parameters)
            {
                if (observableParameter.Configured)
                {
                    enable = true;
                    break;
                }
            }
            if (enable)
            {
                clearAllParameters.IsEnabled = true;
            }

            // With no selection, only Clear All can be enabled. Assign is enabled only for an
            // unconfigured selection, and Edit and Clear only for a configured one, so the two
            // groups never overlap.
            if (lvConfigureMethodCallPage_Params.SelectedItem is ObservableParameter)
            {
                if ((lvConfigureMethodCallPage_Params.SelectedItem as ObservableParameter).Configured)
                {
                    // Enable the Edit button if the parameter is configured
                    editParameter.IsEnabled = true;
                    clearParameter.IsEnabled = true;
                }
                else
                {
                    // Enable the Assign button if the parameter is not configured
                    assignParameter.IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Update the provided ObservableParameter
        /// </summary>
        /// <param name="observableParameter">ObservableParameter instance</param>
        private void ShowModalWindow(ObservableParameter observableParameter)
        {
            // Each call creates a new dialog page. Only the latest one is held for Dispose, and
            // earlier instances are dropped without being disposed.
            _assignEdit = new AssignEditParameterPage(observableParameter);
            _assignEdit.WizardHostService = this._wizardHostService;

            // Shows the AssignEdit Modal window
            IModalWindow modal = this._wizardHostService.ShowModalWindow(new IWizardPage[] { _assignEdit },
                                                      new System.Drawing.Size(400, 60),
                                                      false);
            modal.SetTitle(EventResources.assignEditParameterPage_Title);
            modal.ShowButton(ModalWindowButtonTypes.OK);
            modal.ShowButton(ModalWindowButtonTypes.Cancel);
            // Edits made in the dialog are applied to the passed row directly. Callers then call
            // SetRibbon to refresh the Configured state after Show.
            modal.Show();
        }

        /// <summary>
        /// Load the data
        /// </summary>
        /// <returns>boolean for success/failure</returns>
        private bool LoadData()
        {
            ExecutableMemberCall executableMemberCall = this.DataObject as ExecutableMemberCall;

            // If the data object is not an ExecutableMemberCall or has no method item, the
            // existing rows are kept and the ribbon is still refreshed. The method always returns
            // true.
            if (executableMemberCall != null && executableMemberCall.ExecutableMethodItem != null)
            {
                // Clear any parameters first
                Parameters.Clear();

                // Declare a parameters info just incase we have any return parameters later on
                ParameterInfo returnInfo = null;

                // Get the parameters
                ParameterInfo[] parameterInfo = executableMemberCall.ExecutableMethodItem.GetParameters();

                // Constructors have no return parameter, so returnInfo stays null for them and no
                // return row is added.
                if (executableMemberCall.ExecutableMethodItem is ConstructorInfo)
                {
                    // Get the name of the Constructor and set it to the Active Method Name label
                    lblConfigureMethodCallPage_ActiveMethod.Content = Shared.Utilities.BuildMethodName(executableMemberCall.ExecutableMethodItem.Name, parameterInfo, null);

                }
                else
                {
                    // Get the return info
                    returnInfo = ((MethodInfo)executableMemberCall.ExecutableMethodItem).ReturnParameter;

                    // Get the name of the Method and set it to the Active Method Name label
                    lblConfigureMethodCallPage_ActiveMethod.Content = Shared.Utilities.BuildMethodName(executableMemberCall.ExecutableMethodItem.Name, parameterInfo, returnInfo);
                }

                // Loop through all the parameters
                foreach (ParameterInfo info in parameterInfo)
                {
                    // Create a new ObservableParameter
                    ObservableParameter observableParameter = new ObservableParameter();

                    // Set the OriginalParameter
                    observableParameter.OriginalParameter = info;

                    // Determine the parameter direction
                    if (info.IsIn && !info.IsOut)
                    {
                        observableParameter.Direction = EventResources.lblIn;
                    }
                    else if (!info.IsIn && info.IsOut)
                    {
                        observableParameter.Direction = EventResources.lblOut;
                    }
                    else if (info.IsIn && info.IsOut)
                    {
                        observableParameter.Direction = EventResources.lblInOut;
                    }
                    else if (info.IsOptional)
                    {
                        observableParameter.Direction = EventResources.lblOptional;
                    }
                    else
                    {
                        observableParameter.Direction = EventResources.lblIn;
                    }

                    // Get the dataType and name
                    observableParameter.Name = info.Name;
                    observableParameter.Type = info.ParameterType.Name;

                    // If the mapping already exists, use it.
                    if (executableMemberCall.ParameterMappings.Contains(info))
                    {
                        // Existing mappings are looked up by the ParameterInfo instance itself, so
                        // they are found only when the method item hands back matching
                        // ParameterInfo objects.
                        observableParameter.MapTo = executableMemberCall.ParameterMappings[info].MapTo;
                    }

                    // Add parameter to parameter list
                    Parameters.Add(observableParameter);
                }

                // Determine if return type exists and doesn't equal void
                if (returnInfo != null && returnInfo.ParameterType != typeof(void))
                {
                    // Create a new ObservableParameter
                    ObservableParameter observableParameter = new ObservableParameter();

                    // Set the OriginalParameter
                    observableParameter.OriginalParameter = returnInfo;

                    // If the mapping already exists, use it.
                    if (executableMemberCall.ParameterMappings.Contains(returnInfo))
                    {
                        observableParameter.MapTo = executableMemberCall.ParameterMappings[returnInfo].MapTo;
                    }

                    // Parameters value 
                    observableParameter.Name = EventResources.lblReturnParameter;
                    observableParameter.Type = returnInfo.ParameterType.Name;
                    observableParameter.Direction = EventResources.lblReturns;

                    // Add parameter to parameter list
                    Parameters.Add(observableParameter);
                }
            }

            SetRibbon();
            return true;
        }

        /// <summary>
        /// Get the ParamaterMapping for the provided observableParameter
        /// </summary>
        /// <param name="observableParameter">ObservableParameter</param>
        /// <returns>ParameterMapping instance</returns>
        private ParameterMapping GetParameterMapping(ObservableParameter observableParameter)
        {
            ParameterMapping parameterMapping = new ParameterMapping();

            if (observableParameter.MapTo != null)
            {
                // A null MapTo is left as the ParameterMapping default instead of being cloned.
                parameterMapping.MapTo = observableParameter.MapTo.Clone<SolriVo>();
            }

            parameterMapping.Parameter = observableParameter.OriginalParameter;

            return parameterMapping;
        }

        /// <summary>
        ///  Edit the Parameter
        /// </summary>
        private void EditParameter()
        {
            if (lvConfigureMethodCallPage_Params.SelectedItem is ObservableParameter)
            {
                // Double-click also goes through this path, so an unconfigured row opens the same
                // assign/edit dialog even though the Edit button would be disabled for it.
                ShowModalWindow(lvConfigureMethodCallPage_Params.SelectedItem as ObservableParameter);
                SetRibbon();
            }
        }

        /// <summary>
        /// Validate the page; all input parameters must have a value
        /// </summary>
        /// <returns>boolean if validation succeeds/fails</returns>
        private bool Validate()
        {
            // Only parameters whose Direction equals the "In" label are required. Out, InOut,
            // Optional and return rows may stay unmapped. A parameter with neither IsIn nor IsOut
            // and not optional also gets the "In" label, so it is required as well.
            foreach (ObservableParameter observableParameter in lvConfigureMethodCallPage_Params.Items)
            {
                // The check compares localized display strings, so the Direction values set in
                // LoadData and this comparison must keep using the same resource entry, or no
                // input will ever be required.
                if (observableParameter.Direction == EventResources.lblIn)
                {
                    if (observableParameter.MapTo != null)
                    {
                        // A mapping that exists but has empty text counts as unset, in the same
                        // way as a null mapping.
                        if (observableParameter.MapTo.Text == string.Empty)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        #endregion

        #region ProtectedOverrides

        /// <summary>
        /// Release internal resources
        /// </summary>
        /// <param name="disposing"><c>True</c> if disposing, otherwise <c>false</c></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_assignEdit != null)
                {
                    _assignEdit.Dispose();
                }

                // Named elements are released only when disposing. The fields below are cleared on
                // both paths, and the base implementation runs last.
                actionRibbon = null;
                assignParameter = null;
                clearAllParameters = null;
                clearParameter = null;
                editParameter = null;
                gridMain = null;
                lblConfigureMethodCallPage_ActiveMethod = null;
                lvConfigureMethodCallPage_Params = null;
            }

            // explicitly null all references.
            _parameters = null;
            _wizardHostService = null;
            configureMethodCallPage = null;
            _assignEdit = null;

            // Call the base class implementation last.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Triggered when the page is shown
        /// </summary>
        /// <returns>boolean indicating success/failure</returns>
        protected override bool OnActivate()
        {
            // _hasInitialized is never set to true in this class, so InitializeResources runs on
            // every activation, re-reading resources and re-binding the list each time the page is
            // shown.
            if (!_hasInitialized)
            {
                InitializeResources();
            }

            // LoadData rebuilds the whole parameter list from the ExecutableMemberCall on every
            // activation, so any mapping not written back by OnDeactivate is lost when the user
            // leaves and returns to the page.
            return LoadData();
        }

        /// <summary>
        /// Event handler for the OnDeactivate event.
        /// </summary>
        /// <returns>True if OK, false to stop the transition</returns>
        protected override bool OnDeactivate()
        {
            try
            {
                ExecutableMemberCall executableMemberCall = this.DataObject as ExecutableMemberCall;

                // Reset the parameter mapping collection and regenerate it
                executableMemberCall.ParameterMappings.Clear();

                foreach (ObservableParameter observableParameter in Parameters)
                {
                    // Each saved mapping gets a cloned MapTo, so later edits on the page's rows do
                    // not change the stored mappings until the next deactivation.
                    executableMemberCall.ParameterMappings.Add(GetParameterMapping(observableParameter));
                }
            }
            catch (System.Exception ex)
            {
                // If this fails, the error is shown but the page still deactivates, and the
                // mapping collection may be left partly rebuilt.
                VisualDesigners.WizardHost.ModalWindow.ShowMessage(_wizardHostService.WindowHandle, ModalWindowIconTypes.Error, EventResources.MessageBoxTitle_Exception, ex.Message.ToString(), ModalWindowButtonTypes.OK);
            }

            // The base result decides whether the transition goes ahead. A failure in the block
            // above does not stop it.
            return base.OnDeactivate();
        }

        /// <summary>
        /// Triggered when the page is clicked, this method validates the data, before going to the next step
        /// </summary>
        /// <returns>boolean value indicating success/failure</returns>
        protected override bool OnValidate()
        {
            if (!Validate())
            {
                // Show the error
                ShowK2Error(lvConfigureMethodCallPage_Params, EventResources.String_Error_ParmNotSet, EventResources.String_Error_ParmNotSetTitle);

                return false;
            }
            return true;
        }

        #endregion

        #region Events

        /// <summary>
        /// The event handler for the lvConfigureMethodCallPage_Params SelectionChanged event
        /// </summary>
        /// <param name="sender">Object invoking the event</param>
        /// <param name="e">SelectionChangedEvent Arguments</param>
        private void lvConfigureMethodCallPage_Params_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SetRibbon();
        }

        /// <summary>
        /// The event handler for the assignParameter RoutedEvent
        /// </summary>
        /// <param name="sender">Object invoking the event</param>
        /// <param name="e">RoutedEventArgs</param>
        private void AssignParameter_Click(object sender, RoutedEventArgs e)
        {
            if (lvConfigureMethodCallPage_Params.SelectedItem is ObservableParameter)
            {
                ShowModalWindow(lvConfigureMethodCallPage_Params.SelectedItem as ObservableParameter);
                SetRibbon();
            }
        }

        /// <summary>
        /// The event handler for the editParameter RoutedEvent
        /// </summary>
        /// <param name="sender">Object invoking the event</param>
        /// <param name="e">RoutedEventArgs</param>
        private void EditParameter_Click(object sender, RoutedEventArgs e)
        {
            EditParameter();
        }

        /// <summary>
        /// The event handler for the clearParameter RoutedEvent
        /// </summary>
        /// <param name="sender">Object invoking the event</param>
        /// <param name="e">RoutedEventArgs</param>
        private void ClearParameter_Click(object sender, RoutedEventArgs e)
        {
            if (lvConfigureMethodCallPage_Params.SelectedItem is ObservableParameter)
            {
                ObservableParameter observableParameter = lvConfigureMethodCallPage_Params.SelectedItem as ObservableParameter;

                // If the parameter is configured, clear it
                if (observableParameter.Configured)
                {
                    // Clearing is skipped for rows that are not configured, so the ribbon is
                    // refreshed only when something actually changed.
                    observableParameter.Clear();
                    SetRibbon();
                }
            }
        }

        /// <summary>
        /// The event handler for the clearAllParameters RoutedEvent
        /// </summary>
        /// <param name="sender">Object invoking the event</param>
        /// <param name="e">RoutedEventArgs</param>
        private void ClearAllParameters_Click(object sender, RoutedEventArgs e)
        {
            bool clear = false;

            // if any parameters are configured, clear them
            foreach (ObservableParameter observableParameter in Parameters)
            {
                if (observableParameter.Configured)
                {
                    observableParameter.Clear();
                    clear = true;
                }
            }

            // The ribbon is recomputed only when at least one row was cleared.
            if (clear)
            {
                SetRibbon();
            }
        }

        /// <summary>
        /// The event handler for the configureMethodCallPage_Params MouseDoubleClick event
        /// </summary>
        /// <param name="sender">Object invoking the event</param>
        /// <param name="e">MouseButtonEventArgs</param>
        private void ConfigureMethodCallPage_Params_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            EditParameter();
        }

        #endregion

    }
}
