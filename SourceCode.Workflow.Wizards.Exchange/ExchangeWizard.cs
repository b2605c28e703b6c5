#region Using Directives

using System;
using System.Drawing;
using SourceCode.Configuration;
using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.Exchange;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.Wizards.Common;
using SourceCode.Workflow.Wizards.Common.Extensions;
using SourceCode.Workflow.Wizards.Exchange.WizardPages;

#endregion

namespace SourceCode.Workflow.Wizards.Exchange
{
	/// <summary>
	/// The Exchange Event Wizard that enables configuration of an Exchange Event activity prior to execution.
	/// </summary>
	[ConfigurationName(ConfigurationName)]
	[DisplayName(ResourceBaseName, DisplayResourceName, typeof(ExchangeWizard))]
	[Description(ResourceBaseName, DescriptionResourceName, typeof(ExchangeWizard))]
	[ToolboxBitmap(typeof(ExchangeWizard), IconResourceName)]
	[WizardToolboxItem]

	public class ExchangeWizard : Wizard, IExchangeWizard
	{
		#region Constants

		public const string ConfigurationName = "Exchange Wizard";
		public const string ResourceBaseName = "SourceCode.Workflow.Wizards.Exchange.Resources.ExchangeWizardResources";
		private const string DisplayResourceName = "ExchangeWizardDisplayName";
		private const string DescriptionResourceName = "ExchangeWizardDescription";
		private const string IconResourceName = "Resources.ExchangeWizardEvent16.ico";

		#endregion

		#region constructors / destructors

		public ExchangeWizard()
		{
			//Set the default wizard definition
			Definition = new ExchangeWizardDefinition();
		}

		#endregion


		public WizardPageManager PageManager { get; private set; }
		public ExchangeEvent ExchangeEvent { get; private set; }
		public Workflow.Authoring.Process ParentProcess { get; private set; }

		/// <summary>
		///     Occurs when the Wizard is finished.
		/// </summary>
		/// <param name="host">The current wizard host used during execution.</param>
		/// <returns>value True if the Wizard is allowed to finish, otherwise False.</returns>
		protected override bool OnFinish(IWizardHostService host)
		{
			// Base validation gets the first say; if it refuses, no page is searched for errors.
			if(!base.OnFinish(host))
			{
				return false;
			}

			// If any page still has an error, the wizard moves back to it and the finish is
			// cancelled.
			var page = WizardHelper.GetErrorPage(Host, this.Pages);
			if(page != null)
			{
				this.OnNavigateToPage(page, Direction.Backward);
				return false;
			}
			return true;
		}

		protected override bool OnCanConfigureInstance(object parent)
		{
			// Only activities and processes can host this wizard; any other parent, null included,
			// returns false.
			return parent is Workflow.Authoring.Activity || parent is Workflow.Authoring.Process;
		}

		/// <summary>
		/// Initializes the Wizard for the first time execution.
		/// </summary>
		/// <param name="e">A <see cref="SourceCode.Framework.WizardInitializeArgs" /> containing the arguments required to initialize the Wizard.</param>
		public override void InitializeForNewExecution(WizardInitializeArgs e)
		{
			// We set the ExchangeEvent object here because our blank Activity needs to be associated with it
			ExchangeEvent = Definition.Parent as ExchangeEvent;
			// No existing event means a fresh one is created, tied to this definition and inserted
			// into the parent's event list at the requested position.
			if(ExchangeEvent == null)
			{
				ExchangeEvent = new ExchangeEvent() {WizardDefinition = Definition};
				WizardHelper.GetEventActivity(e.Parent).Events.Insert( e.InsertIndex, ExchangeEvent );
			}
			// Needs a non-null ExchangeEvent, which the branch above guarantees.
			PageManager = new WizardPages.ExchangeWizardPageManager( this, ExchangeEvent.Action ); 

			ParentProcess = e.GetProcess();

			// Base initialization runs after the event, page manager and process are set up.
			base.InitializeForNewExecution(e);
		}

		/// <summary>
		/// Initializes the Wizard for re-execution (for editing).
		/// </summary>
		/// <param name="e">A <see cref="SourceCode.Framework.WizardInitializeArgs" /> containing the arguments required to initialize the Wizard.</param>
		public override void InitializeForReExecution(WizardInitializeArgs e)
		{
			// Re-execution expects the definition to already own an ExchangeEvent; if it does not,
			// the next line throws.
			ExchangeEvent = Definition.Parent as ExchangeEvent;
			PageManager = new WizardPages.ExchangeWizardPageManager( this, ExchangeEvent.Action );
	
			ParentProcess = e.GetProcess();

			base.InitializeForReExecution(e);
		}

		/// <summary>
		/// Initializes the Wizard for the first time execution with a Delay.
		/// </summary>
		/// <param name="e">A <see cref="SourceCode.Framework.WizardInitializeArgs" /> containing the arguments required to initialize the Wizard.</param>
		public override void InitializeForNewDelayedExecution(WizardInitializeArgs e)
		{
			// We set the ExchangeEvent object here because our blank Activity needs to be associated with it
			if(e.Parent is ExchangeEvent)
			{
				ExchangeEvent = e.Parent as ExchangeEvent;
			}
			// Also true when the parent was not an ExchangeEvent, so a new event is created and
			// inserted at InsertIndex.
			if(ExchangeEvent == null)
			{
				ExchangeEvent = new ExchangeEvent() { WizardDefinition = Definition };
				WizardHelper.GetEventActivity(e.Parent).Events.Insert( e.InsertIndex, ExchangeEvent );
			}

			ParentProcess = e.GetProcess();
			// Unlike the other paths, the page manager gets no action here.
			PageManager = new WizardPages.ExchangeWizardPageManager(this);

			base.InitializeForNewDelayedExecution(e);
		}
		

		/// <summary>
		/// Initializes the Wizard for re-execution with a Delay (for editing).
		/// </summary>
		/// <param name="e">A <see cref="SourceCode.Framework.WizardInitializeArgs" /> containing the arguments required to initialize the Wizard.</param>
		public override void InitializeForDelayedExecution(WizardInitializeArgs e)
		{
			// Expects the parent itself to be the ExchangeEvent; any other parent leaves this null
			// and the next line throws.
			ExchangeEvent = e.Parent as ExchangeEvent;
			PageManager = new WizardPages.ExchangeWizardPageManager( this, ExchangeEvent.Action );

			ParentProcess = e.GetProcess();

			base.InitializeForDelayedExecution(e);
		}

	}
}
