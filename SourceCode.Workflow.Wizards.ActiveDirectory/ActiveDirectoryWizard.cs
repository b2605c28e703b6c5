/*
 * Composes a new or existing Active Directory event from the designer toolbox. Each Initialize
 * variant resolves the event from the definition's parent, and the new-execution variants create
 * and insert one when none exists. The re-execution and delayed variants then build a page manager
 * from the event's action and record the owning process before calling the base. OnFinish blocks
 * completion while any page reports an error, and otherwise registers every chained wizard with
 * the host against the event's activity.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using System.Drawing;
using SourceCode.Configuration;
using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.ActiveDirectory;
using SourceCode.Workflow.Design.Exchange;
using SourceCode.Workflow.Wizards.ActiveDirectory.Resources;
using SourceCode.Workflow.Wizards.ActiveDirectory.WizardPages;
using SourceCode.Workflow.Wizards.Common;
using SourceCode.Workflow.Wizards.Common.Extensions;
using SourceCode.Workflow.WizardFramework;

namespace SourceCode.Workflow.Wizards.ActiveDirectory
{
    /// <summary>
    /// Wizard that composes an Active Directory action.
    /// </summary>
    [ConfigurationName(ConfigurationName)]
    [DisplayName(ResourceBaseName, DisplayResourceName, typeof(ActiveDirectoryWizard))]
    [Description(ResourceBaseName, DescriptionResourceName, typeof(ActiveDirectoryWizard))]
    [ToolboxBitmapAttribute(typeof(ActiveDirectoryWizard), IconResourceName)]   
    [WizardToolboxItem]
    public class ActiveDirectoryWizard : Wizard, IActiveDirectoryWizard
    {
        internal const string ConfigurationName = "Active Directory Wizard";
        /// <summary>
        /// Public so that ActiveDirectoryPropertyWizard can use the same resource set for its
        /// display name.
        /// </summary>
        public const string ResourceBaseName = "SourceCode.Workflow.Wizards.ActiveDirectory.Resources.ActiveDirectoryWizardResources";
        const string DisplayResourceName = "ActiveDirectoryWizardDisplayName";
        const string DescriptionResourceName = "ActiveDirectoryWizardDescription";
        const string IconResourceName = "Resources.ActiveDirectoryEvent16.ico";

        public WizardPageManager PageManager { get; private set; }
        public ActiveDirectoryEvent ActiveDirectoryEvent { get; private set; }
        public List<IWizard> ChainedWizards { get; private set; }
        public Process ParentProcess { get; private set; }
        /// <summary>
        /// Initializes a new instance of the ActiveDirectoryWizard class.
        /// </summary>
        public ActiveDirectoryWizard()
        {
            // ChainedWizards starts empty, and OnFinish registers whatever has been added to it by
            // then.
            Definition = new ActiveDirectoryWizardDefinition();
            this.ChainedWizards = new List<IWizard>();
        }

		/// <summary>
		/// Initialize
		/// </summary>
		public override void InitializeForNewExecution(WizardInitializeArgs e)
		{
            // A definition already attached to an event yields that event; otherwise the cast
            // gives null and a new event is made.
            ActiveDirectoryEvent = this.Definition.Parent as ActiveDirectoryEvent;
            if (ActiveDirectoryEvent == null)
	        {
                // The new event is linked to this wizard's definition and inserted into the
                // parent's event activity at the index given in the arguments.
                ActiveDirectoryEvent = new ActiveDirectoryEvent { WizardDefinition = Definition };
                WizardHelper.GetEventActivity(e.Parent).Events.Insert(e.InsertIndex, ActiveDirectoryEvent);
	        }
            this.PageManager = new ActiveDirectoryWizardPageManager(this, ActiveDirectoryEvent.Action);
            ParentProcess = e.GetProcess();
            base.InitializeForNewExecution(e);
		}

        /// <summary>
        /// Called when the wizard has been re-executed.
        /// </summary>
        public override void InitializeForReExecution(WizardInitializeArgs e)
        {
            // Re-execution expects the definition to be attached to an ActiveDirectoryEvent
            // already, and no event is created here.
            ActiveDirectoryEvent = this.Definition.Parent as ActiveDirectoryEvent;
            this.PageManager = new ActiveDirectoryWizardPageManager(this, ActiveDirectoryEvent.Action);
            ParentProcess = e.GetProcess();
            base.InitializeForReExecution(e);
        }

		/// <summary>
		/// Initialize For Delayed Execution
		/// </summary>
		public override void InitializeForDelayedExecution(WizardInitializeArgs e)
		{
            ActiveDirectoryEvent = this.Definition.Parent as ActiveDirectoryEvent;
            this.PageManager = new ActiveDirectoryWizardPageManager(this, ActiveDirectoryEvent.Action);
            ParentProcess = e.GetProcess();
            base.InitializeForDelayedExecution(e);
		}

        /// <summary>
        /// New delayed execution.
        /// </summary>
        public override void InitializeForNewDelayedExecution(WizardInitializeArgs e)
        {
            // Unlike the other variants, this one creates and inserts the event if needed, but it
            // builds no page manager and sets no parent process.
            ActiveDirectoryEvent = this.Definition.Parent as ActiveDirectoryEvent;
            if (ActiveDirectoryEvent == null)
            {
                ActiveDirectoryEvent = new ActiveDirectoryEvent { WizardDefinition = Definition };
                WizardHelper.GetEventActivity(e.Parent).Events.Insert(e.InsertIndex, ActiveDirectoryEvent);
            }
            base.InitializeForNewDelayedExecution(e);
        }

        /// <summary>
        /// Validates the pages and adds the chained wizards to the host.
        /// </summary>
        /// <param name="host">The host service.</param>
        /// <returns>true on success, false otherwise.</returns>
        protected override bool OnFinish(IWizardHostService host)
        {
            // A non-null result is a page that failed. It is revalidated so that its messages
            // show, the wizard navigates back to it, and finishing is refused.
            var erPage = WizardHelper.GetErrorPage(Host, Pages);
            if (erPage != null)
            {
                (erPage as BasePage).DoValidation();
                OnNavigateToPage(erPage, Direction.Backward);
                return false;
            }

            // SaveAll is set only when at least one chained wizard exists. Each chained wizard is
            // added as a property wizard on the event's activity, and the cast throws for any item
            // that does not implement IPropertyWizard.
            foreach (var wizard in ChainedWizards)
            {
                Host.FinishButtonBehaviour = WizardHostFinishBehaviour.SaveAll;
                Host.AddWizard((IPropertyWizard)wizard, ActiveDirectoryEvent.Activity);
            }
            return base.OnFinish(host);
        }
    }
}
