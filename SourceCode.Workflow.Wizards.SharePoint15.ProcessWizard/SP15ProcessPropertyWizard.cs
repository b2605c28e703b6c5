/*
 * A property wizard that starts from an SPProcessPropertyWizardDefinition. In Initialize it
 * rebuilds WizardData from the host's parent and builds a ProcessCommon with its own definition.
 * It then lets ProcessCommon add the connection settings page, switches to view mode and starts on
 * the first page. Execute runs the base execution and then loads the page data. Initialize must
 * come before Execute, because Execute uses the ProcessCommon that Initialize creates.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Framework = SourceCode.Framework;
using Configuration = SourceCode.Configuration;
using CommonUtilities = SourceCode.SharePoint15.WorkflowIntegration.Utilities;
using Design = SourceCode.Workflow.Design;
using ProcessDefinition = SourceCode.Workflow.Design.SharePoint15.ProcessDefinition;
using Visdes = SourceCode.Workflow.VisualDesigners;
using Wizard = SourceCode.Workflow.WizardFramework;
using Localization = SourceCode.Workflow.WizardFramework.Localization;

namespace SourceCode.Workflow.Wizards.SharePoint15.ProcessWizard
{
  // Inside the namespace, so that it is found before the namespace SourceCode.Workflow.Wizards.Common.
  using Common = SourceCode.Workflow.Wizards.SharePoint.Common;
  /// <summary>
  /// The main process wizard
  /// </summary>
  [Configuration.ConfigurationName("CALRELIO for SharePoint Process Property Wizard")]
  [Framework.DisplayName("SourceCode.Workflow.Wizards.SharePoint15.ProcessWizard.Resource", "labelProcessWizardDisplayName", typeof(SP15ProcessPropertyWizard))]
  [Framework.Description("SourceCode.Workflow.Wizards.SharePoint15.ProcessWizard.Resource", "labelProcessWizardDescription", typeof(SP15ProcessPropertyWizard))]
  [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "No need to. This specific class cannot do anything without high amounts of coupling.")]
  [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "SharePoint", Justification = "The class implements the BlackPearl Property Wizard")]
  public class SP15ProcessPropertyWizard : Wizard.PropertyWizard
  {
    #region Members
    /// <summary>
    /// Starts as a parameterless WizardData and is replaced in Initialize by one built from the
    /// parent.
    /// </summary>
    private Common.WizardData _wizardData = new Common.WizardData();
    private Localization.ResManager _resourceManager;
    private ProcessCommon _processCommon;

    //Pages
    private ConnectionSettingsPage _connectionSettingsPage;
    #endregion

    #region Constructors
    public SP15ProcessPropertyWizard()
    {
      // Initialize later casts Definition with "as". If Definition held any other type,
      // ProcessCommon would receive null.
      Definition = new ProcessDefinition.SPProcessPropertyWizardDefinition();
    }
    #endregion

    #region Properties
    public Common.WizardData WizardData
    {
      get { return _wizardData; }
    }

		/// <summary>
		/// Created on first use and then reused for every later call.
		/// </summary>
		public Localization.ResManager ResourceManager
		{
			get
			{
				if (_resourceManager == null) 
				{
					_resourceManager = new Localization.ResManager("SourceCode.Workflow.Wizards.SharePoint15.ProcessWizard.Resource");
				}
				return _resourceManager;
			}
		}

    internal ProcessCommon ProcessCommon
    {
      get { return _processCommon; }
    }
    #endregion

    #region Overrides
    public override void Initialize(Framework.WizardInitializeArgs e)
    {
      base.Initialize(e);

      // When the initialize arguments are null, WizardData is built with a null parent.
      this._wizardData = new Common.WizardData(e != null ? e.Parent : null);

      // Passes this wizard as the owner of the pages, so disposing ProcessCommon also disposes
      // this wizard.
      this._processCommon = new ProcessCommon(this.Definition as ProcessDefinition.SPProcessPropertyWizardDefinition, this, Framework.WizardStatus.Initialize);
      
      _processCommon.InitializePages();

      this.StartupPage = _connectionSettingsPage;

      SetWizardMode(Framework.WizardModes.View);
      // Overrides the previous assignment with the first page in Pages, after InitializePages has
      // added the connection settings page.
      this.StartupPage = Pages[0];

    }

    public override void Execute(Framework.IWizardHostService host)
    {
      base.Execute(host);
      // Loads data only after base.Execute has run.
      _processCommon.LoadAllPagesData();   
    }
    #endregion
  }
}
