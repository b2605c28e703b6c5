#region Using directives

using SourceCode.Configuration;
using SourceCode.Framework;
using SourceCode.Workflow.Design.Exchange;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.Wizards.Common;
using SourceCode.Workflow.Wizards.Common.Extensions;

#endregion

namespace SourceCode.Workflow.Wizards.Exchange
{
	[ConfigurationName("Exchange Property Wizard")] //Maps to the add-on
	[DisplayName( ExchangeWizard.ResourceBaseName, DisplayNameResource, typeof( ExchangePropertyWizard ) )]
	public class ExchangePropertyWizard : PropertyWizard, IExchangeWizard
	{
		/// <summary>
		/// Resource key looked up under ExchangeWizard.ResourceBaseName, so it must exist in that
		/// resource set, not in one owned by this class.
		/// </summary>
		private const string DisplayNameResource = "ExchangePropertyWizardDisplayName";
		private const string ConfigurationName = "Exchange Property Wizard"; //Maps to the add-on.

		#region Construction

		public ExchangePropertyWizard()
		{
			Definition = new ExchangePropertyWizardDefinition();
		}
		#endregion

		public WizardPageManager PageManager { get; private set; }
		public ExchangeEvent ExchangeEvent { get; private set; }
		public Workflow.Authoring.Process ParentProcess { get; private set; }

		/// <summary>
		/// This method will be called when initializing the wizard
		/// Creating the pagemanager
		/// </summary>
		/// <param name="e"></param>
		public override void Initialize(WizardInitializeArgs e)
		{
			// The parent must be an ExchangeEvent; any other parent throws an InvalidCastException
			// here.
			ExchangeEvent = (ExchangeEvent) e.Parent;
			// The page manager is built from the event's current action, so the event has to be
			// assigned first.
			PageManager = new WizardPages.ExchangeWizardPageManager(this, ExchangeEvent.Action);
			ParentProcess = e.GetProcess();

			StartupPage = Pages.GetPage<WizardPages.WelcomePage>();

			// Base initialization runs last, after the event, page manager, process and startup page
			// are in place.
			base.Initialize(e);
		}
	}
}
