/*
 * Registers a SharePoint workflow during deployment. Execute first reads the task settings from
 * the deployment resources into fields. It then saves the workflow status through
 * WorkflowIntegrationManager to get a workflow id, registers remote event receivers when any event
 * types are set, and sets up event receivers with per-event conditional start rules.
 * ExecuteInternal reads only the fields that CollectTaskResources fills, so the two must run in
 * that order. Each step logs a failure through Logger and rethrows it, so errors still reach the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SourceCode.SharePoint15.WorkflowIntegration;
using SourceCode.SharePoint15.WorkflowIntegration.Objects;
using System.Xml.Linq;
using SourceCode.DeploymentTasks;
using SourceCode.SharePoint15.Utilities;
using Microsoft.SharePoint.Client;
using SourceCode.SharePoint15.DeploymentTask.Properties;
namespace SourceCode.SharePoint15.DeploymentTask
{
    /// <summary>
    /// This class defines the behavior of the SharePoint Deployment task.
    /// Inherits from DeploymentTask class.
    /// </summary>
    public class Task : DeploymentTasks.DeploymentTask 
    { 
        #region Data Memebers

        /// <summary>
        /// Holds the id returned by SaveSharePointWorkflowStatus, which is then passed to
        /// ManageEventReceivers; it stays empty until ExecuteInternal runs.
        /// </summary>
        private Guid _workflowId = Guid.Empty;
        private string _sharePointSiteUrl = string.Empty;
        private string _sharePointEventReceiverUrl = string.Empty;
        private string _processName = string.Empty;
        private Guid _sharePointListId = Guid.Empty;
        private Guid _sharePointworkflowSettingsId = Guid.Empty;
        private string _strWorkflowStartType = string.Empty;
        private string _listSmartObjectSystemName = string.Empty;
        private string _folio = string.Empty;
        /// <summary>
        /// Null until CollectTaskResources runs; after that it is a list, which is empty when no
        /// event types are set.
        /// </summary>
        private List<EventReceiverType> _eventReceiverTypes;
        /// <summary>
        /// The raw semicolon-separated resource text, passed unchanged to
        /// RegisterRemoteEventReceivers.
        /// </summary>
        private string _eventReceiverTypesAsString;    
        private string _editFormURL = string.Empty;
        /// <summary>
        /// Written as the source assembly and class in every error entry this class logs.
        /// </summary>
        private const string ExecutingAssembly = "SourceCode.SharePoint15.DeploymentTask";
        private  const string ExecutingClass = ExecutingAssembly + ".Task";
        private WorkflowStartType _workflowStartType;
        private bool _isDocLib;
        /// <summary>
        /// Maps an event type number to its ConditionalStartRule element; empty when the resource
        /// is empty.
        /// </summary>
        private Dictionary<int, XElement> _eventReceiverConditionalStartRules;
        private string _eventReceiverConditionalStartRulesAsString;
        #endregion

        /// <summary>
        /// Executes the deployment task.
        /// Inherited from DeploymentTask class.
        /// Returns a boolean value.
        /// </summary>
        public override bool Execute()
        {
            // Must run first, because ExecuteInternal relies on the fields it fills, and a null
            // _eventReceiverTypes would fail at Any().
            CollectTaskResources();
            ExecuteInternal();
            // Only reached when neither step throws; failures surface as exceptions, never as a
            // false result.
            return true;
        }

       /// <summary>
       /// Executes the deployment task and registers the workflow.
       /// Returns no value
       /// </summary>
        private void ExecuteInternal()
        {            
            try
            {

                // The manager is disposed after the save and receiver calls, whether or not they
                // succeed.
                using (WorkflowIntegrationManager objWorkflow = new WorkflowIntegrationManager(base.CurrentEnvironment.SmartObjectConnectionString))
                {
                    //Save workflow and get workflow Id...
                    _workflowId = objWorkflow.SaveSharePointWorkflowStatus(
                        _processName,
                        _sharePointworkflowSettingsId,
                        WorkflowStatus.Published,
                        _workflowStartType,
                        _sharePointSiteUrl,
                        _sharePointListId,
                        _listSmartObjectSystemName,
                        _isDocLib,
                        _editFormURL,
                        _folio);



                    // register remote event receivers.                
                    if (_eventReceiverTypes.Any())
                    {
                        // Skipped when no event types are set, for example when the
                        // SharePointEventTypes resource is empty.
                        objWorkflow.RegisterRemoteEventReceivers(
                                        _sharePointSiteUrl,
                                        _sharePointListId,
                                        _eventReceiverTypesAsString,
                                        _sharePointEventReceiverUrl);
                    }
                    // Always called, even with an empty type list, and each enum value is passed
                    // as its integer number.
                    objWorkflow.ManageEventReceivers(
                        _workflowId,
                        _sharePointworkflowSettingsId,
                        _eventReceiverTypes.ConvertAll((e) => { return (int)e; }).ToList(),
                        _sharePointSiteUrl,
                        _sharePointListId,
                        _eventReceiverConditionalStartRules);
                }
            }
            catch (Exception ex)
            {
                string comment = "Execute Internal";
                using (Logger objLogger = new Logger())
                {
                    objLogger.LogError(LogSourceTypes.DeploymentTaskHandler, ExecutingAssembly, ExecutingClass, comment, ex, string.Empty);
                    // Rethrows the original exception with its stack trace after logging, and the
                    // logger is disposed on leaving the using block.
                    throw;
                }

            }
        }

        /// <summary>
        /// Collects the resources required for the process execution.        
        /// Returns no value.
        /// </summary>
        private void CollectTaskResources()
        {
            try
            {
                _sharePointSiteUrl = base.GetStringResource("SharePointSiteURL");
                // The object resource is turned into text and parsed as a Guid, so a missing value
                // or one not in Guid form throws and is logged below.
                _sharePointListId = new Guid(base.GetObjectResource("SharePointListID").ToString()); 

                _sharePointEventReceiverUrl = base.GetStringResource("SharePointEventReceiverURL");

                // The receiver URL is required, so an empty or missing value stops the deployment
                // with MissingFieldException.
                if (string.IsNullOrEmpty(_sharePointEventReceiverUrl))
                { 
                    throw new MissingFieldException(Resources.EventReceiverUrlMissingException); 
                }

                _sharePointworkflowSettingsId = new Guid(base.GetObjectResource("SharePointWorkflowSettingsId").ToString());
                _eventReceiverTypesAsString = base.GetStringResource("SharePointEventTypes");
                _eventReceiverTypes = CollectRemoteEvents(_eventReceiverTypesAsString);
                _eventReceiverConditionalStartRulesAsString = base.GetStringResource("SharePointEventConditionalStartRules");
                _eventReceiverConditionalStartRules = CollectRemoteEventsConditionalStartRules(_eventReceiverConditionalStartRulesAsString);
                _processName = base.GetStringResource("ProcessName");
                _strWorkflowStartType = base.GetStringResource("WorkflowStartType");
                // The text must match a WorkflowStartType name in exact case or be a numeric
                // value, otherwise parsing throws.
                _workflowStartType = (WorkflowStartType)Enum.Parse(typeof(WorkflowStartType), _strWorkflowStartType);
                _listSmartObjectSystemName = base.GetStringResource("ListSmartObjectSystemName");
                // Boolean.Parse accepts only true or false in any case, and any other text throws
                // FormatException.
                _isDocLib = Boolean.Parse(base.GetObjectResource("IsDocLib").ToString());
                _editFormURL = base.GetStringResource("SharePointEditFormURL");
                _folio = base.GetStringResource("Folio");

            }
            catch (Exception ex)
            {
                string comment = "Collect Task Resources";
                using (Logger objLogger = new Logger())
                {
                    objLogger.LogError(LogSourceTypes.DeploymentTaskHandler, ExecutingAssembly, ExecutingClass, comment, ex, string.Empty);
                    throw;
                }
            }
        }

        /// <summary>
        /// Convert string to EventType 
        /// </summary>
        /// <returns></returns>
        private List<EventReceiverType> CollectRemoteEvents(string remoteEventsResourceString)
        {
            try
            {
                // This local shadows the field of the same name; the caller stores the returned
                // list in the field.
                List<EventReceiverType> _eventReceiverTypes = new List<EventReceiverType>();

                if (string.IsNullOrEmpty(remoteEventsResourceString) == false)
                {
                    // Example: "ItemAdded;;ItemUpdated" gives two entries because empty entries
                    // are dropped, and each is then parsed by name to EventReceiverType.
                    string[] eventReceiverTypes = remoteEventsResourceString.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    _eventReceiverTypes.AddRange(eventReceiverTypes.Select(item => { return item.ToEnum<EventReceiverType>(); }));
                }

                return _eventReceiverTypes;
            }
            catch (InvalidCastException ex)
            {
                // Only InvalidCastException is caught here; other parse failures pass up to
                // CollectTaskResources, which logs them.
                string comment = "Collect Remote Events";
                using (Logger objLogger = new Logger())
                {
                    objLogger.LogError(LogSourceTypes.DeploymentTaskHandler, ExecutingAssembly, ExecutingClass, comment, ex, string.Empty);
                    throw;
                }
            }
        }

        /// <summary>
        /// Turns XML whose root holds ConditionalStartRule children, each with a numeric EventType
        /// attribute, into a dictionary keyed by that number; null or empty input gives an empty
        /// dictionary.
        /// </summary>
        private Dictionary<int, XElement> CollectRemoteEventsConditionalStartRules(string eventReceiverConditionalStartRulesAsString)
        {
            try
            {
                Dictionary<int, XElement> eventReceiverConditionalStartRules = new Dictionary<int, XElement>();

                if (string.IsNullOrEmpty(eventReceiverConditionalStartRulesAsString) == false)
                {
                    // Example: <Rules><ConditionalStartRule EventType="5"/></Rules> gives one
                    // entry with key 5 holding that element. A repeated EventType makes
                    // ToDictionary throw, and a missing or non-numeric attribute makes the lookup
                    // or int.Parse throw.
                    eventReceiverConditionalStartRules = XElement.Parse(eventReceiverConditionalStartRulesAsString).Elements("ConditionalStartRule")
                        .Select(x => new
                        {
                            Value = x,
                            EventType = int.Parse(x.Attribute("EventType").Value)
                        })
                        .ToDictionary(k => k.EventType, v => v.Value);
                }

                return eventReceiverConditionalStartRules;
            }
            catch (InvalidCastException ex)
            {
                // As above, only InvalidCastException is logged here, while XML and number errors
                // reach the handler in CollectTaskResources.
                string comment = "Collect Remote Event Conditional Start Rules";
                using (Logger objLogger = new Logger())
                {
                    objLogger.LogError(LogSourceTypes.DeploymentTaskHandler, ExecutingAssembly, ExecutingClass, comment, ex, string.Empty);
                    throw;
                }
            }
        }

    }
}
