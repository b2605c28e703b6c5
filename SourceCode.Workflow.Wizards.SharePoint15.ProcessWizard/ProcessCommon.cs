/*
 * Builds the connection settings page that both process wizards show, and adds it to the wizard it
 * is given. It also loads that page's data when asked, and later disposes the page, the wizard and
 * the definition together. A wizard must call InitializePages before LoadAllPagesData, because
 * LoadAllPagesData uses the page that InitializePages creates. Dispose takes ownership of the
 * wizard passed in, which is the wizard that owns this object.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Framework = SourceCode.Framework;
using CommonUtilities = SourceCode.SharePoint15.WorkflowIntegration.Utilities;
using SourceCode.Workflow.Design.SharePoint15.ProcessDefinition;
using Wizard = SourceCode.Workflow.WizardFramework;

namespace SourceCode.Workflow.Wizards.SharePoint15.ProcessWizard
{
  internal class ProcessCommon : IDisposable
  {
    #region Members
    internal const string ResourceString = "SourceCode.Workflow.Wizards.SharePoint15.ProcessWizard.Resource";
    private SPProcessPropertyWizardDefinition _propertyWizardDefinition;
    private Wizard.PropertyWizard _propertyWizard;
    /// <summary>
    /// Passed on unchanged as the page's WizardStatus when the page is created.
    /// </summary>
    private Framework.WizardStatus _status;
    private ConnectionSettingsPage _connectionSettingsPage;
    #endregion

    #region Constructors
    /// <summary>
    /// Only stores the references; no page exists until InitializePages runs.
    /// </summary>
    internal ProcessCommon(SPProcessPropertyWizardDefinition propertyWizardDefinition, Wizard.PropertyWizard propertyWizard, Framework.WizardStatus status)
    {
      _propertyWizardDefinition = propertyWizardDefinition;
      _propertyWizard = propertyWizard;
      _status = status;
    }
    #endregion

    #region Methods

    #region Internal
    /// <summary>
    /// The page must be created before it is added, so the two steps stay in this order.
    /// </summary>
    internal void InitializePages()
    {
      InstantiatePages();
      AddPagesToWizard();
    }
    #endregion

    #region Private
    private void InstantiatePages()
    {
            //ConnectionSettingsPage
            _connectionSettingsPage = new ConnectionSettingsPage(_propertyWizardDefinition)
            {
                WizardStatus = _status
            };
    }

    private void AddPagesToWizard()
    {
      _propertyWizard.Pages.Add(_connectionSettingsPage);
    }
    #endregion

    #region Public
    internal void LoadAllPagesData()
    {
      // Throws a NullReferenceException if InitializePages has not run first.
      _connectionSettingsPage.LoadData();
    }
    #endregion

    #endregion

    /// <summary>
    /// Each field is checked for null and then cleared, so a second Dispose call disposes nothing
    /// again.
    /// </summary>
    public void Dispose()
    {
      if (_connectionSettingsPage != null)
        _connectionSettingsPage.Dispose();
      if (_propertyWizard != null)
        _propertyWizard.Dispose();
      if (_propertyWizardDefinition != null)
        _propertyWizardDefinition.Dispose();

      _connectionSettingsPage = null;
      _propertyWizard = null;
      _propertyWizardDefinition = null;
    }

  }
}
