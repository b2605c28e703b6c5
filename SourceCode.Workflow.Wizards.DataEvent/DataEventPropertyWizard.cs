/*
 * Drives the property wizard for a data event. Initialize takes the parent as a data event and
 * builds five pages. It then shows one of the two mapping pages to match the event item's Action,
 * and listens for later changes to Action. Execute hands the host to every page before showing the
 * wizard. OnFinish either records the design or normal mode on the event's wizard definition or
 * sends the user back to a page that reports an error. Initialize must run before Execute, because
 * the pages and the event item are created there.
 */
using System;

using SourceCode.Configuration;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.DataEvent;
using SourceCode.Workflow.WizardFramework;

namespace SourceCode.Workflow.Wizards.DataEvent
{
    using DataEvent = SourceCode.Workflow.Design.DataEvent.DataEvent;

    /// <summary>
    /// This class represents a wizard used to create 
    /// DataEvent event in the CALRELIO Blackpearl Work Flow Editor.
    /// </summary>
    [ConfigurationName("F23B5E30-479F-436c-8771-7A949AA3F967", LicensedComponentType.Wizard)]
    [DisplayName("SourceCode.Workflow.Wizards.DataEvent.Properties.Resources", "PropertyWizardDisplayName", typeof(DataEventPropertyWizard))]
    [Description("SourceCode.Workflow.Wizards.DataEvent.Properties.Resources", "PropertyWizardDescription", typeof(DataEventPropertyWizard))]
    public class DataEventPropertyWizard : PropertyWizard
    {
        /// <summary>
        /// Public and static, so this one cache is shared by every instance and can be reached from
        /// outside the class.
        /// </summary>
        public static System.Net.CredentialCache _credentialCache = new System.Net.CredentialCache();

        /// <summary>
        /// Set in Initialize from the parent, and cleared in Dispose.
        /// </summary>
        private DataEvent _event;
        /// <summary>
        /// The event's item, whose Action decides which mapping page is shown. Dispose unsubscribes
        /// from it.
        /// </summary>
        private DataEventItem _eventItem;

        /// <summary>
        /// Creates an instance of the <c>DataEventPropertyWizard</c> class
        /// setting the wizard <c>Definition</c>
        /// </summary>
        public DataEventPropertyWizard()
        {
            // Set the definition of the Wizard
            this.Definition = new DataEventPropertyWizardDefinition();
        }
        
        /// <summary>
        /// Set by Execute, or through the WizardHost property, and passed on to every page.
        /// </summary>
        IWizardHostService _wizardHost;

        /// <summary>
        /// the core wizard host services of the wizard
        /// </summary>
        public IWizardHostService WizardHost
        {
            get { return _wizardHost; }
            set { _wizardHost = value; }
        }

        /// <summary>
        /// Intialize the wizard, setups the page collection
        /// </summary>
        /// <param name="e"></param>
        public override void Initialize(WizardInitializeArgs e)
        {
            base.Initialize(e);
            // The parent must be a data event: any other type gives null here, and the next line
            // dereferences it.
            _event = e.Parent as DataEvent;
            _eventItem = _event.EventItem;
            // Pages must exist before WireEvents, since ChangeRoute looks them up by name.
            CreatePageCollection();
            WireEvents();
        }

        private void WireEvents()
        {
            // Applies the stored Action once, so page visibility is correct before any change
            // event arrives.
            ChangeRoute(_eventItem.Action);
            _eventItem.PropertyChanged += new EventHandler<PropertyChangedEventArgs>(_eventItem_PropertyChanged);
        }

        void _eventItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Action")
            {
                // to allow default value provided not to get changed
                if (!e.NewValue.Equals(e.OldValue))
                    this.ChangeRoute((DataEventItem.eAction)e.NewValue);
            }
        }

        /// <summary>
        /// Displays the wizard to the user.
        /// </summary>
        /// <param name="host">Core wizard host services.</param>
        public override void Execute(IWizardHostService host)
        {
            _wizardHost = host;
            // Pages get the host before the base call displays them.
            UpdatePageCollection(_wizardHost);
            base.Execute(host);
        }

        /// <summary>
        /// also set the Design State on the Data Event WIzard Definition
        /// </summary>
        /// <param name="host"></param>
        /// <returns></returns>
        protected override bool OnFinish(IWizardHostService host)
        {
            // If the base result is false, it is returned unchanged and nothing below runs.
            bool returnValue = base.OnFinish(host);

            if (returnValue)
            {
                WizardPage errorPage = WizardHelper.GetErrorPage(host, Pages);

                if (errorPage == null)
                {
                    // Every mode other than Design is recorded on the definition as Normal.
                    if (WizardMode == WizardModes.Design)
                    {
                        ((_eventItem.Event.WizardDefinition as DataEventWizardDefinition)).WizardMode = WizardModes.Design;
                    }
                    else
                    {
                        ((_eventItem.Event.WizardDefinition as DataEventWizardDefinition)).WizardMode = WizardModes.Normal;
                    }
                    returnValue = true;
                }
                else
                {
                    // Going back to the error page and returning false keeps the wizard open until
                    // the error is resolved.
                    this.OnNavigateToPage(errorPage, Direction.Back);
                    returnValue = false;
                }
            }
            return returnValue;
        }

        #region Internal methods
        /// <summary>
        /// The following pages are required by the wizard and added to the wizard page collection.
        /// See the wizard help for more info.
        /// </summary>
        internal void CreatePageCollection()
        {
            this.Pages.Add(new Pages.Start(_event));
            this.Pages.Add(new Pages.Actions(_event));
            this.Pages.Add(new Pages.Mappings(_event));
            // This second Mappings instance is named xmlMappingsPage, so ChangeRoute can show or
            // hide it apart from mappingsPage.
            this.Pages.Add(new Pages.Mappings(_event, "xmlMappingsPage"));
            this.Pages.Add(new Pages.Finish(_event));
        }

        private void UpdatePageCollection(IWizardHostService WizardHost)
        {
            // In any other mode the pages are left without a host.
            if (this.WizardMode == WizardModes.Design || this.WizardMode == WizardModes.Normal)
            {
                // Each named page is looked up and cast; the five names must match the pages added
                // in CreatePageCollection.
                if (this.Pages != null)
                {
                    (this.Pages["startPage"] as Pages.Start).WizardHost = WizardHost;
                    (this.Pages["actionsPage"] as Pages.Actions).WizardHost = WizardHost;
                    (this.Pages["mappingsPage"] as Pages.Mappings).WizardHost = WizardHost;
                    (this.Pages["xmlMappingsPage"] as Pages.Mappings).WizardHost = WizardHost;
                    (this.Pages["finishPage"] as Pages.Finish).WizardHost = WizardHost;
                }
            }
        }

        private void ChangeRoute(DataEventItem.eAction eAction)
        {
            // Example: TransformSourceXml shows xmlMappingsPage and hides mappingsPage, while both
            // copy and transfer actions do the reverse.
            switch (eAction)
            {
                case DataEventItem.eAction.CopySourceXml:
                case DataEventItem.eAction.TransferXmlFields:
                    {
                        ShowPage("mappingsPage");
                        HidePage("xmlMappingsPage");
                        break;
                    }
                case DataEventItem.eAction.TransformSourceXml:
                    {
                        ShowPage("xmlMappingsPage");
                        HidePage("mappingsPage");
                        break;
                    }
                // Any other action leaves both mapping pages as they were.
                default: break;
            }
        }

        /// <summary>
        /// Clears both Visible and Enabled, so the page is neither displayed nor enabled.
        /// </summary>
        private void HidePage(string p)
        {
            this.Pages[p].Visible = false;
            this.Pages[p].Enabled = false;
        }

        private void ShowPage(string p)
        {
            this.Pages[p].Visible = true;
            this.Pages[p].Enabled = true;
        }

        #endregion
        protected override void Dispose(bool disposing)
        {
            _event = null;
            _wizardHost = null;
            if (_eventItem != null)
            {
                // A new delegate for the same method on this instance compares equal to the one
                // added in WireEvents, so this removes that subscription.
                _eventItem.PropertyChanged -= new EventHandler<PropertyChangedEventArgs>(_eventItem_PropertyChanged);
            }
            _eventItem = null;
            base.Dispose(disposing);

        }
    }
}
