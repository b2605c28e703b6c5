using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.ProcessApproval;
using ProcessApprovalResource = SourceCode.Workflow.Wizards.ProcessApproval.Resources.Resource;

namespace SourceCode.Workflow.Wizards.ProcessApproval
{
	/// <summary>
	/// Undoes what the Ensure methods added, when a wizard that added it is cancelled.
	/// </summary>
	public partial class Common
	{
		/// <summary>The process of the event, as EnsureProcessConfiguration(Event) finds it.</summary>
		public static bool RemoveProcessConfiguration(Authoring.Event eventInstance)
		{
			if (eventInstance == null || eventInstance.Activity == null || eventInstance.Activity.Process == null)
				return false;

			return RemoveProcessConfiguration(eventInstance.Activity.Process);
		}

		/// <summary>
		/// Takes off the process the settings definition and the approval fields that
		/// EnsureProcessConfiguration added; false when the process has no settings definition.
		/// </summary>
		public static bool RemoveProcessConfiguration(Authoring.Process process)
		{
			var _processSettingsDefinition = GetSettings(process);
			if (_processSettingsDefinition == null)
				return false;

			process.WizardDefinition.PropertyWizardDefinitions.Remove(_processSettingsDefinition);
			foreach (string name in new[] { "ProcessType", "ProcessID", "ProcessDisplayName", "ProcessApprovers", "ProcessTaskFormUrl" })
				process.DataFields.Remove(name);
			foreach (string name in new[] { "ProcessComments", "ProcessSettings" })
				process.XmlFields.Remove(name);
			return true;
		}

		/// <summary>
		/// Takes the Deployed and Failed outcomes that EnsureActivityConfiguration added off the
		/// event's activity; true when one was removed.
		/// </summary>
		public static bool RemoveActivityConfiguration(DeployProcessEvent eventInstance)
		{
			var _activity = eventInstance == null ? null : eventInstance.Activity;
			var _succeedingRule = _activity == null ? null : _activity.SucceedingRule as Design.Outcome.Base.OutcomeSucceedingRule;
			if (_succeedingRule == null)
				return false;

			bool _changed = false;
			foreach (string name in new[] { ProcessApprovalResource.DeployProcess_Outcome_Deployed_Name, ProcessApprovalResource.DeployProcess_Outcome_Failed_Name })
			{
				if (_succeedingRule.Outcomes.Contains(name))
				{
					_succeedingRule.Outcomes.Remove(name);
					_changed = true;
				}
			}

			if (_changed)
				Design.Outcome.Common.SyncActivityAndEventSucceedingRule(eventInstance);
			return _changed;
		}
	}
}
