/*
 * Opens an existing Active Directory event in a property wizard. The constructor attaches the
 * property-wizard definition and an empty chained-wizard list. Initialize then takes the event
 * from the arguments' parent and builds the page manager around the event's current action. It
 * also records the owning process and starts on the welcome page before handing over to the base
 * initialization.
 */
using System.Collections.Generic;
using SourceCode.Configuration;
using SourceCode.Framework;
using SourceCode.Workflow.Design.ActiveDirectory;
using SourceCode.Workflow.Wizards.ActiveDirectory.Resources;
using SourceCode.Workflow.Wizards.ActiveDirectory.WizardPages;
using SourceCode.Workflow.Wizards.Common;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.Wizards.Common.Extensions;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Wizards.ActiveDirectory
{
    /// <summary>
    /// Property wizard that composes an Active Directory action.
    /// </summary>
    [ConfigurationName(ConfigurationName)]
    [DisplayName(ActiveDirectoryWizard.ResourceBaseName, DisplayNameResource, typeof(ActiveDirectoryPropertyWizard))]
    public class ActiveDirectoryPropertyWizard : PropertyWizard, IActiveDirectoryWizard
    {
        const string DisplayNameResource = "ActiveDirectoryPropertyWizardDisplayName";
        private const string ConfigurationName = "Active Directory Property Wizard";

        public WizardPageManager PageManager { get; private set; }
        public ActiveDirectoryEvent ActiveDirectoryEvent { get; private set; }
        public List<IWizard> ChainedWizards { get; private set; }
        public Process ParentProcess { get; private set; }

        /// <summary>
        /// Initializes a new instance of the ActiveDirectoryPropertyWizard class.
        /// </summary>
        public ActiveDirectoryPropertyWizard()
        {
            Definition = new ActiveDirectoryPropertyWizardDefinition();
            this.ChainedWizards = new List<IWizard>();
        }

        /// <summary>
        /// Initialize
        /// </summary>
        /// <param name="e">Initialization arguments</param>
        public override void Initialize(WizardInitializeArgs e)
        {
            // The parent must be an ActiveDirectoryEvent, because a direct cast throws on any
            // other type. The new-execution path of ActiveDirectoryWizard instead creates an event
            // when there is none.
            ActiveDirectoryEvent = (ActiveDirectoryEvent)e.Parent;
            this.PageManager = new ActiveDirectoryWizardPageManager(this, ActiveDirectoryEvent.Action);
            ParentProcess = e.GetProcess();
            // The welcome page is chosen as the first page shown, and it is set before
            // base.Initialize runs.
            this.StartupPage = this.Pages.GetPage<WelcomePage>();
            base.Initialize(e);
        }
    } 
}
