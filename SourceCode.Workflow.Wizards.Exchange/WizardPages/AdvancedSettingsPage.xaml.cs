using System.Windows;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.EnvironmentSettings;
using SourceCode.Workflow.Design.Exchange;
using SourceCode.Workflow.Wizards.Common;
using SourceCode.Workflow.Wizards.Common.Extensions;
using SourceCode.Workflow.Wizards.Exchange.Resources;

namespace SourceCode.Workflow.Wizards.Exchange.WizardPages
{
	/// <summary>
	/// Interaction logic for Exchange Wizard Advanced Settings page.
	/// </summary>
	public partial class AdvancedSettingsPage : ExchangeEventPage
	{
		#region Constructor
		public AdvancedSettingsPage(ExchangeEvent exEvent)
			: base(exEvent)
		{
			InitializeComponent();
			PageHelpIndex = "62007";
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Called when decisions are made on this page and data
		/// must be preserved by the wizard host for future use.
		/// </summary>
		public override void SaveData()
		{
			// The text box's SolriVo is stored as it is, with no emptiness check.
			ExchangeEvent.ExchangeEventItem.SmartObjectServer = txtSmartObjectServer.SolriVo;

			base.SaveData();
		}

		protected override void OnSetPluginContext()
		{
			base.OnSetPluginContext();

			// Set up smart object server server
			txtSmartObjectServer.FieldPartFilter = new[] { typeof(ArtifactLibraryFieldPart) };
			txtSmartObjectServer.ContextBrowserButton = btnSmartObjectServerContextBrowser;
			txtSmartObjectServer.AddContextService(Wizard);
			txtSmartObjectServer.DefaultTypeToSelect = typeof(SmartObjectField);
			// A default field is loaded and saved at once, so the event has a server value even if
			// the page is never shown.
			txtSmartObjectServer.GetDefaultField();
			SaveData();
		}
		#endregion
	}
}
