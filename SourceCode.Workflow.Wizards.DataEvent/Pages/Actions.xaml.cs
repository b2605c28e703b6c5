using System.Windows.Controls;
using SourceCode.Framework.Design;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.DataEvent;
using SourceCode.Workflow.VisualDesigners;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.WizardFramework.Localization;

namespace SourceCode.Workflow.Wizards.DataEvent.Pages
{
    /// <summary>
    /// Interaction logic for Actions.xaml
    /// </summary>
    public partial class Actions : WizardPage
    {
        private ResManager _resourceManager;
        private IWizardHostService _wizardHost;

        /// <summary>
        /// Gets the resource manager.
        /// </summary>
        /// <value>The resource manager.</value>
        public ResManager ResourceManager
        {
            get
            {
                if (_resourceManager == null)
                {
                    _resourceManager = new ResManager("SourceCode.Workflow.Wizards.DataEvent.NewResources");
                }
                return _resourceManager;
            }
        }

        /// <summary>
        /// Gets or sets back-end object for this wizard page.
        /// </summary>
        /// <value>The wizard host.</value>
        public IWizardHostService WizardHost 
        { 
            get
            {
                return _wizardHost;
            }
            set
            {
                _wizardHost = value;
            }
        }

        /// <summary>
        /// Gets the event item.
        /// </summary>
        /// <value>The event item.</value>
        private DataEventItem EventItem
        {
            // The page's data object must be a DataEvent. Any other type makes the cast yield null
            // and this getter throw.
            get { return (base.DataObject as SourceCode.Workflow.Design.DataEvent.DataEvent).EventItem; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Actions"/> class.
        /// </summary>
        /// <param name="dataObj">The data OBJ.</param>
        public Actions(PersistableContainerObject dataObj)
            : base(dataObj)
        {
            InitializeComponent();

            // Loading in the constructor fills the name box and tree selection before the page is
            // first shown.
            LoadData();
        }

        /// <summary>
        /// Called by the wizard container when the page becomes active.
        /// </summary>
        /// <returns>A Boolean value indicating whether the page can be activated.</returns>
        protected override bool OnActivate()
        {
            // Reloads on every activation, so the page reflects name or action changes made while
            // other pages were active.
            LoadData();
            return true;
        }

        /// <summary>
        /// Called by the wizard container before the page becomes inactive.
        /// </summary>
        /// <returns>A Boolean value indicating whether the page can be deactivated.</returns>
        protected override bool OnDeactivate()
        {
            // Writes the name back whenever the user leaves the page. The page never blocks
            // navigation here; blocking is left to OnValidate.
            SaveData();
            return true;
        }

        /// <summary>
        /// Is called when the wizard page is required to validate the page content after a Finish or a Next has been executed.
        /// </summary>
        /// <returns>
        /// A Boolean value indicating whether the validation occurred successfully.
        /// </returns>
        protected override bool OnValidate()
        {
            // An empty event name is the only rule this page enforces.
            bool ret = true;

            //Shows the error if the Event Name is empty
            if (actionsPage_eventNameTextBox.IsEmpty)
            {
                ShowK2Error(actionsPage_eventNameTextBox, ResourceManager.GetString("actionsPage_eventNameEmptyError"));
                ret = false;
            }
            else
            {
                // Clears any error left from an earlier failed validation once a name is entered.
                HideK2Error(actionsPage_eventNameTextBox);
            }
            return ret;
        }

        /// <summary>
        /// Called by the Wizard framework when the pluginContext is placed on the wizard.
        /// At this stage we are sure the main context was set.
        /// </summary>
        protected override void OnSetPluginContext()
        {
            // The base call must come first so the plugin context exists before resources are
            // applied to the page.
            base.OnSetPluginContext();
            InitializeResources();
        }

        /// <summary>
        /// Handles the Selected event of the actionsPage_transferActionItem control,
        /// which sets the Transfer Action Type in Data Event.
        /// This event is fired on click of the Transfer option.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        void actionsPage_transferActionItem_Selected(object sender, System.Windows.RoutedEventArgs e)
        {
            ChangeAction(DataEventItem.eAction.Transfer);
        }

        /// <summary>
        /// Handles the Selected event of the actionsPage_transformActionItem control,
        /// which sets the Trasform Action Type in Data Event.
        /// This event is fired on click of the Transform action.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        void actionsPage_transformActionItem_Selected(object sender, System.Windows.RoutedEventArgs e)
        {
            ChangeAction(DataEventItem.eAction.Transform);    
        }

        /// <summary>
        /// Handles the Selected event of the actionsPage_manipulateActionItem control,
        /// which sets the Manipulate Action type in Data Event.
        /// This event is fired on click of the manipulate option.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        void actionsPage_manipulateActionItem_Selected(object sender, System.Windows.RoutedEventArgs e)
        {
            ChangeAction(DataEventItem.eAction.Manipulate);
        }

        /// <summary>
        /// Changes the action.
        /// </summary>
        /// <param name="eAction">The action.</param>
        private void ChangeAction(DataEventItem.eAction eAction)
        {
            // Reselecting the current action does nothing. LoadData sets IsSelected, which raises
            // Selected and lands here; this check keeps that from prompting the user or touching
            // mappings.
            if (EventItem.Action == eAction)
                return;

            // Existing mappings belong to the old action, so switching needs the user's consent
            // before they are dropped.
            if (EventItem.MappingCollection.Count > 0)
            {
                if (VisualDesigners.WizardHost.ModalWindow.ShowMessage(ModalWindowIconTypes.Warning, NewResources.actionsPage_WarningTitle, NewResources.actionsPage_WarningMessage,
                    ModalWindowButtonTypes.Yes, ModalWindowButtonTypes.No) == ModalWindowButtonTypes.Yes)
                {
                    // Mappings are cleared before the action changes, so the item never holds
                    // mappings under the new action.
                    EventItem.MappingCollection.Clear();
                    EventItem.Action = eAction;
                }
            }
            else
            {
                // With no mappings to lose, the action changes without a prompt. The tree already
                // shows the user's click, so no resync is needed.
                EventItem.Action = eAction;
                return;
            }


            // Resyncs the tree to the stored action. If the user answered No, the action is
            // unchanged and this moves the highlight back to the previous item. Exactly one item
            // ends up selected.
            switch (EventItem.Action)
            {
                case DataEventItem.eAction.Manipulate:
                    actionsPage_transformActionItem.IsSelected = false;
                    actionsPage_manipulateActionItem.IsSelected = true;
                    actionsPage_transferActionItem.IsSelected = false;
                    break;

                case DataEventItem.eAction.Transfer :
                    actionsPage_transformActionItem.IsSelected = false;
                    actionsPage_manipulateActionItem.IsSelected = false;
                    actionsPage_transferActionItem.IsSelected = true;
                    break;

                case DataEventItem.eAction.Transform:
                    actionsPage_transformActionItem.IsSelected = true;
                    actionsPage_manipulateActionItem.IsSelected = false;
                    actionsPage_transferActionItem.IsSelected = false;
                    break;
            }
        }

        /// <summary>
        /// Initializes resources for this wizard page class.
        /// </summary>
        private void InitializeResources()
        {
            // The resource manager applies its resources to the page before the item captions
            // below are set.
            ResourceManager.InitializeResources(this);

            actionsPage_rootActionItem.Text = ResourceManager.GetString("actionsPage_rootActionItem");
            actionsPage_transferActionItem.Text = ResourceManager.GetString("actionsPage_transferActionItem");
            actionsPage_transformActionItem.Text = ResourceManager.GetString("actionsPage_transformActionItem");
            actionsPage_manipulateActionItem.Text = ResourceManager.GetString("actionsPage_manipulateActionItem");
        }

        /// <summary>
        /// Loads the data.
        /// </summary>
        private void LoadData()
        {
            //Adding the value to the textbox.
            SolriVo value = new SolriVo();
            // The name box takes a SolriVo, so the plain event name is wrapped as a single value
            // part.
            value.Parts.Add(new ValueTypePart(EventItem.Event.Name));
            actionsPage_eventNameTextBox.SolriVo = value;

            // Setting IsSelected raises the item's Selected handler. ChangeAction then returns
            // early because the action already matches.
            switch (EventItem.Action)
            {
                    //Setting the treeview item for Transfer Action
                case DataEventItem.eAction.Transfer:
                    actionsPage_transferActionItem.IsSelected = true;
                    break;
                
                    //Setting the treeview item for Transform Action
                case DataEventItem.eAction.Transform:
                    actionsPage_transformActionItem.IsSelected = true;
                    break;
            
                    //Setting the treeview item for Manipulate Action
                case DataEventItem.eAction.Manipulate:
                    actionsPage_manipulateActionItem.IsSelected = true;
                    break;
            }
        }

        /// <summary>
        /// Saves the data.
        /// </summary>
        private void SaveData()
        {
            // An empty box leaves the previous event name in place rather than storing an empty
            // name.
            if(!actionsPage_eventNameTextBox.IsEmpty)
            EventItem.Event.Name = actionsPage_eventNameTextBox.DesignTimeValue;
        }

        #region IDisposable Members

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the
        /// <see cref="Actions"/> is reclaimed by garbage collection.
        /// </summary>
        /// <param name="disposing">
        /// 	<c>true</c> if called manually and not by garbage collector; otherwise, <c>false</c>.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The host reference is dropped even on the finalizer path, where disposing is false.
            _wizardHost = null;

            if (disposing)
            {
                if (_resourceManager != null)
                {
                    // The resource manager is disposed only when called manually. On the finalizer
                    // path it is only released by the assignment further down.
                    _resourceManager.Dispose();
                    _resourceManager = null;
                }

                actionsPage = null;

                actionsPage_eventActionSelector = null;
                actionsPage_eventNameLabel = null;
                actionsPage_eventNameTextBox = null;

                if (actionsPage_manipulateActionItem != null)
                {
                    // Handlers are detached before the fields are nulled, so the XAML items no
                    // longer keep this page reachable through their Selected events.
                    actionsPage_manipulateActionItem.Selected -= new System.Windows.RoutedEventHandler(actionsPage_manipulateActionItem_Selected);
                    actionsPage_manipulateActionItem = null;
                }
                actionsPage_rootActionItem = null;

                if (actionsPage_transferActionItem != null)
                {
                    actionsPage_transferActionItem.Selected -= new System.Windows.RoutedEventHandler(actionsPage_transferActionItem_Selected);
                    actionsPage_transferActionItem = null;
                }

                if (actionsPage_transformActionItem != null)
                {
                    actionsPage_transformActionItem.Selected -= new System.Windows.RoutedEventHandler(actionsPage_transformActionItem_Selected);
                    actionsPage_transformActionItem = null;
                }
            }

            _resourceManager = null;

            base.Dispose(disposing);
        }

        #endregion
    }
}
