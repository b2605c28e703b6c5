/*
 * Groups the calls that go to the server. Each method opens its own WorkflowIntegrationManager on
 * the stored connection string and makes a single request. The using block disposes the manager
 * when the method returns, including when it returns from inside the block.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using CommonUtilities = SourceCode.SharePoint15.WorkflowIntegration.Utilities;
using SourceCode.SharePoint15.WorkflowIntegration;
using SourceCode.SharePoint15;
using SourceCode.SharePoint15.WorkflowIntegration.Objects;
using SourceCode.Workflow.Design;

namespace SourceCode.Workflow.Wizards.SharePoint15.ProcessWizard
{
  /// <summary>
  /// This class contains all the methods that make calls to the server.
  /// </summary>
  public class ServerCalls
  {
    /// <summary>
    /// Read once, when the instance is created, and shared by every method of that instance.
    /// </summary>
    private string _connectionString = DesignHelper.GetSmartObjectServerConnectionString();

    public WorkflowEventsData GetWorkflowEvents(Guid settingsId, Guid workflowId)
    {      
      using (var workflowIntegrationEventManager = new WorkflowIntegrationManager(_connectionString))
      {
        return workflowIntegrationEventManager.GetWorkflowEvents(settingsId, workflowId);
      }
    }

    public WorkflowData GetWorkflowData(string workflowName)
    {
      using (var workflowIntegrationEventManager = new WorkflowIntegrationManager(_connectionString))
      {
        return workflowIntegrationEventManager.GetWorkflowData(workflowName);
      }
    }

    public SharePointFields GetSharePointFields(string rootSiteUrl, string siteRelativeUrl, Guid listId)
    {
      using (var workflowIntegrationManager = new WorkflowIntegrationManager(_connectionString))
      {
        // Passes the literal "default" as the fourth argument to GetListFields.
        return workflowIntegrationManager.GetListFields(rootSiteUrl, siteRelativeUrl, listId, "default");
      }
    }

    public bool IsDocumentLibrary(Guid settingId)
    {
      using (var workflowIntegrationManager = new WorkflowIntegrationManager(_connectionString))
      {
        var settingsData = workflowIntegrationManager.GetSettingsData(settingId);
        // Returns the DocumentLibrary flag only when settings data is found for the given id.
        if (settingsData != null)
          return settingsData.DocumentLibrary;  
      }
      // Reached when GetSettingsData returns null, so an unknown settings id returns false.
      return false;
    }
  }
}
