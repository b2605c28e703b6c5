/*
 * The main process wizard. Each of its four initialize entry points calls the base method and sets
 * IsInitializeForReExecution: true for new delayed execution and re-execution, false for new
 * execution and delayed execution. Each then calls InitializeWizard. InitializeWizard rebuilds
 * WizardData from the parent and finds or creates the process's SPProcessPropertyWizardDefinition.
 * It hands that definition to a new ProcessCommon, which adds the connection settings page, and
 * then switches to view mode. _propertyWizardDefinition is shared with OnCancel, which removes the
 * definition from the process if it has not executed yet.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows;
using Framework = SourceCode.Framework;
using Configuration = SourceCode.Configuration;
using ProcessDefinition = SourceCode.Workflow.Design.SharePoint15.ProcessDefinition;
using Visdes = SourceCode.Workflow.VisualDesigners;
using Wizard = SourceCode.Workflow.WizardFramework;
using Localization = SourceCode.Workflow.WizardFramework.Localization;

namespace SourceCode.Workflow.Wizards.SharePoint15.ProcessWizard
{
  // Inside the namespace, so that it is found before the namespace SourceCode.Workflow.Wizards.Common.
  using Common = SourceCode.Workflow.Wizards.SharePoint.Common;
  /// <summary>
  /// This is the main wizard.
  /// </summary>
  [Configuration.ConfigurationName("CALRELIO for SharePoint Process Wizard")]
  [Framework.DisplayName("SourceCode.Workflow.Wizards.SharePoint15.ProcessWizard.Resource", "labelProcessWizardDisplayName", typeof(SP15ProcessWizard))]
  [Framework.Description("SourceCode.Workflow.Wizards.SharePoint15.ProcessWizard.Resource", "labelProcessWizardDescription", typeof(SP15ProcessWizard))]
  [ToolboxBitmap(typeof(SP15ProcessWizard), "Resources.sharepoint_workflow_integration_process_wizard.ico")]
  public class SP15ProcessWizard : Wizard.Wizard
  {
    #region Members
    private Common.WizardData _wizardData = new Common.WizardData();
    private Localization.ResManager _resourceManager;
    private ProcessCommon _processCommon;
    /// <summary>
    /// Set by every initialize override before InitializeWizard runs. Code outside the class can
    /// also change it through IsInitializeForReExecution.
    /// </summary>
    private bool _isInitializeForReExecution = false;
    /// <summary>
    /// Filled either from the current process or from configuration. If neither supplies one, it
    /// keeps its previous value, which is null on a new instance.
    /// </summary>
    private ProcessDefinition.SPProcessPropertyWizardDefinition _propertyWizardDefinition = null;
    #endregion

    #region Constructors
    public SP15ProcessWizard()
    {
      this.Definition = new ProcessDefinition.SPProcessWizardDefinition();
    }
    #endregion

    #region Properties

    public Common.WizardData WizardData
    {
      get { return this._wizardData; }
    }

    public ProcessDefinition.SPProcessPropertyWizardDefinition PropertyWizardDefinition
    {
      get { return this._propertyWizardDefinition; }
    }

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
    public override void InitializeForNewExecution(Framework.WizardInitializeArgs e)
    {
      base.InitializeForNewExecution(e);

      // New execution is not treated as re-execution.
      _isInitializeForReExecution = false;

      InitializeWizard(e);
    }

    public override void InitializeForNewDelayedExecution(Framework.WizardInitializeArgs e)
    {
      base.InitializeForNewDelayedExecution(e);

      // New delayed execution is treated the same as re-execution.
      _isInitializeForReExecution = true;

      InitializeWizard(e);
    }

    public override void InitializeForDelayedExecution(Framework.WizardInitializeArgs e)
    {
      base.InitializeForDelayedExecution(e);

      // Delayed execution, unlike new delayed execution, leaves the flag false.
      _isInitializeForReExecution = false;

      InitializeWizard(e);
    }

    public override void InitializeForReExecution(Framework.WizardInitializeArgs e)
    {
      base.InitializeForReExecution(e);

      _isInitializeForReExecution = true;

      InitializeWizard(e);
    }

    public override void Execute(Framework.IWizardHostService host)
    {
      base.Execute(host);
    }
    #endregion

    protected override bool OnWizardDroppedMustContinue(object parent, Framework.IWizardHostService wizardHost)
    {
      // Always returns true, whatever parent and host are passed.
      return true;
    }

    /// <summary>
    /// Uses the definition from InitializeWizard. A null one is skipped here.
    /// </summary>
    protected override bool OnCancel(Framework.IWizardHostService host)
    {
      // Removes only a definition the property wizard has not executed, whether InitializeWizard
      // found it or created it. A null definition is skipped.
      if (_propertyWizardDefinition != null && !_propertyWizardDefinition.WizardHasExecuted)
      {
        this.WizardData.CurrentProcess.WizardDefinition.PropertyWizardDefinitions.Remove(_propertyWizardDefinition);
      }
      // The base cancel result is returned whether or not a definition was removed.
      return base.OnCancel(host);
    }

    public bool IsInitializeForReExecution
    {
      get { return _isInitializeForReExecution; }
      set { _isInitializeForReExecution = value; }
    }

    #region Methods
    /// <summary>
    /// Runs for all four initialize paths. WizardData must be rebuilt first, because the definition
    /// lookup reads WizardData.CurrentProcess.
    /// </summary>
    public void InitializeWizard(Framework.WizardInitializeArgs e)
    {
      InitWizardData(e != null ? e.Parent : null);

      //If the Property Wizard Definition is available, then use that.
      if (!CheckForExistingWizardDefinition(this.WizardData.CurrentProcess))
        InitializePropertyWizardDefinition();

      // Passes this.Status through to the page, unlike the property wizard, which always passes
      // WizardStatus.Initialize.
      this._processCommon = new ProcessCommon(this._propertyWizardDefinition, this, this.Status);
      _processCommon.InitializePages();

      SetWizardMode(Framework.WizardModes.View);
    }

    /// <summary>
    /// Checks the For existing wizard definition.
    /// </summary>
    /// <param name="process">The process.</param>
    /// <returns>Returns a boolean indicating if the definition is valid or not.</returns>
    private bool CheckForExistingWizardDefinition(SourceCode.Workflow.Authoring.Process process)
    {
      // A null process returns false, which leads on to creating a definition from configuration.
      if (process != null)
        foreach (Framework.PropertyWizardDefinition propertyWizardDefinitionIterator in process.WizardDefinition.PropertyWizardDefinitions)
        {
          // The first SPProcessPropertyWizardDefinition in the list wins, and any later ones are
          // ignored.
          if (propertyWizardDefinitionIterator is ProcessDefinition.SPProcessPropertyWizardDefinition)
          {
            _propertyWizardDefinition = (ProcessDefinition.SPProcessPropertyWizardDefinition)propertyWizardDefinitionIterator;
            return true;
          }
        }
      return false;
    }

    /// <summary>
    /// Initializes the property wizard definition.
    /// </summary>
    private void InitializePropertyWizardDefinition()
    {
      // Looks up the same configuration name that SP15ProcessPropertyWizard declares in its
      // ConfigurationName attribute.
      Configuration.PropertyWizardElement propertyWizardElement = Configuration.ConfigurationManager.PropertyWizards["CALRELIO for SharePoint Process Property Wizard"];
      if (propertyWizardElement != null)
      {
        _propertyWizardDefinition = new ProcessDefinition.SPProcessPropertyWizardDefinition(propertyWizardElement);
        // Adding the definition to the process lets a later InitializeWizard call find and reuse
        // it instead of creating another.
        this.WizardData.CurrentProcess.WizardDefinition.PropertyWizardDefinitions.Add(_propertyWizardDefinition);
      }
      else
      {
        // Only shows an error message. _propertyWizardDefinition is left as it was and
        // ProcessCommon is still built.
        Visdes.WizardHost.ModalWindow.ShowMessage(Resource.errorWindowTitle, Resource.errorPropertyWizardNotFound, Framework.ModalWindowButtonTypes.OK);
      }
    }

    /// <summary>
    /// Initializes the wizard data.
    /// </summary>
    /// <param name="parent">The parent.</param>
    private void InitWizardData(object parent)
    {
      // Replaces the WizardData created when the field was declared, so CurrentProcess reflects
      // the given parent.
      this._wizardData = new Common.WizardData(parent);
    }
    #endregion
  }
}
