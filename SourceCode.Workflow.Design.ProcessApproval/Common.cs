/*
 * Shared constants and lookups for the process approval design classes: the assembly references a
 * build needs, the keys that DeployProcessEventItem writes into its extender configuration, and a
 * search for the process settings wizard definition attached to a process. The Event overload
 * walks from the event to its activity and then to that activity's process, and hands the process
 * to the Process overload. Both overloads return null at the first missing link, so callers must
 * check the result for null.
 */
using System;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design.ProcessApproval
{
    public class Common
    {
        const string HostClientDll = "SourceCode.HostClientAPI.dll";
        const string WorkflowManagementDll = @"SourceCode.Workflow.Management.dll";
        const string WorkflowCommonDll = @"SourceCode.Workflow.Common.dll";
        const string WebDesignerWebServicesClientDll = @"SourceCode.WebDesigner.WebServices.Client.dll";

        /// <summary>
        /// GetReferences returns this array without copying it, so a caller that writes into the
        /// array changes it for every later caller.
        /// </summary>
        static string[] references = { HostClientDll, WorkflowManagementDll, WorkflowCommonDll, WebDesignerWebServicesClientDll };

        /// <summary>
        /// Keys for the extender configuration; the first five use the same text as the property
        /// names that ProcessSettingsPropertyWizardDefinition saves under.
        /// </summary>
        internal const string PropertyProcessComments = "ProcessComments";
        internal const string PropertyProcessID = "ProcessID";
        internal const string PropertyProcessSettings = "ProcessSettings";
        internal const string PropertyProcessStatus = "ProcessStatus";
        internal const string PropertyProcessType = "ProcessType";
        internal const string PropertyHostServerConnectionString = "HostServerConnectionString";
        /// <summary>
        /// GetSettings compares this with the registered item name of each property wizard
        /// definition to find the process settings one.
        /// </summary>
        public const string ProcessSettingsPropertyWizardDefinitionConigurationName = "934CA031-4F24-4CDA-A7AC-D2A320D5907B";

        /// <summary>
        /// Gets the references.
        /// </summary>
        public static string[] GetReferences()
        {
            return references;
        }

        /// <summary>
        /// Gets the settings.
        /// </summary>
        /// <param name="eventInstance">The event instance.</param>
        /// <returns>Process approval properties</returns>
        public static ProcessSettingsPropertyWizardDefinition GetSettings(Event eventInstance)
        {
            if (null == eventInstance || null == eventInstance.Activity || null == eventInstance.Activity.Process)
            {
                return null;
            }

            return GetSettings(eventInstance.Activity.Process);
        }

        /// <summary>
        /// Gets the settings.
        /// </summary>
        /// <param name="process">The process.</param>
        /// <returns>Process approval properties</returns>
        public static ProcessSettingsPropertyWizardDefinition GetSettings(Authoring.Process process)
        {
            if (null == process || null == process.WizardDefinition || null == process.WizardDefinition.PropertyWizardDefinitions)
            {
                return null;
            }

            // Returns the first match in collection order, so a later definition with the same
            // name is never reached. If the matching item is not a
            // ProcessSettingsPropertyWizardDefinition, the as cast gives null and the search does
            // not go on.
            foreach (SourceCode.Framework.PropertyWizardDefinition item in process.WizardDefinition.PropertyWizardDefinitions)
            {
                if (null != item && null != item.RegisteredItem && 0 == item.RegisteredItem.Name.CompareTo(ProcessSettingsPropertyWizardDefinitionConigurationName))
                {
                    return item as ProcessSettingsPropertyWizardDefinition;
                }
            }

            return null;
        }
    }
}
