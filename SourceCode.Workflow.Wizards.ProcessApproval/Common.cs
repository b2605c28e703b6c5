/*
 * Shared helpers for the process-approval wizards: they load localized text into wizard pages and
 * add the process and activity configuration a deploy-process step relies on.
 * EnsureProcessConfiguration adds approval data and XML fields to a process, plus a
 * process-settings property wizard definition, but only when GetSettings finds no settings yet.
 * EnsureActivityConfiguration gives the event's activity an outcome-based succeeding rule with
 * Deployed and Failed outcomes. Each Ensure method returns true only when it changed something.
 * The wizards store that flag so that on cancel they call the matching Remove method only for
 * changes their own run made.
 */
using System;
using System.Linq;
using SourceCode.Configuration;
using SourceCode.Framework;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.ProcessApproval;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.WizardFramework.Localization;
using SourceCode.Workflow.Wizards.ProcessApproval.WizardPages;
using ProcessApprovalResource = SourceCode.Workflow.Wizards.ProcessApproval.Resources.Resource;
using OutcomeCommon = SourceCode.Workflow.Design.Outcome.Common;
using PropertyWizardResource = SourceCode.Workflow.WizardFramework.Resources.Resource;

namespace SourceCode.Workflow.Wizards.ProcessApproval
{
	public partial class Common : SourceCode.Workflow.Design.ProcessApproval.Common
	{
		/// <summary>
		/// Base name handed to ResManager. It names the same resource class that is aliased as
		/// ProcessApprovalResource above, so page text and outcome names come from one resource
		/// set.
		/// </summary>
		internal const string ResourceBaseName = "SourceCode.Workflow.Wizards.ProcessApproval.Resources.Resource";

		#region Resource Initialization

		/// <summary>
		/// Initialize the resources for a <see cref="WizardFramework.WizardPage">wizard page</see>
		/// </summary>
		/// <param name="page">The wizard page to initialize the resources for</param>
		public static void InitializeResources(WizardFramework.WizardPage page)
		{
			// A new manager is created and disposed for every page, so no resource state is kept
			// between calls.
			using (SourceCode.Workflow.WizardFramework.Localization.ResManager _manager = new WizardFramework.Localization.ResManager(ResourceBaseName))
			{
				_manager.InitializeResources(page);
			}
		}

		#endregion

		/// <summary>
		/// Walks from the event to its activity and then to the process. A null at any step returns
		/// false, which callers read as "nothing changed" rather than as an error.
		/// </summary>
		public static bool EnsureProcessConfiguration(Authoring.Event eventInstance)
		{
			if (eventInstance == null || eventInstance.Activity == null || eventInstance.Activity.Process == null)
				return false;

			return EnsureProcessConfiguration(eventInstance.Activity.Process);
		}
		/// <summary>
		/// Returns true only when settings were missing and the process has both a wizard
		/// definition and a property wizard definitions collection. In every other case it returns
		/// false and leaves the process untouched, so calling it again on a configured process does
		/// nothing.
		/// </summary>
		public static bool EnsureProcessConfiguration(Authoring.Process process)
		{
			bool _changed = false;

			if (process != null)
			{
				var _processSettingsDefinition = GetSettings(process);
				if (_processSettingsDefinition == null)
				{
					if (process != null && process.WizardDefinition != null && process.WizardDefinition.PropertyWizardDefinitions != null)
					{
						// The field objects are created once so that the same instances can be
						// added to the process and linked as parts of the definition below. All of
						// them are instance-scoped, on demand, audited and grouped under "Process
						// Approval". Only some are hidden or logged.
						var _fieldProcessType = new DataField() { Scope = FieldScope.Instance, Type = DataTypes.Text, Name = "ProcessType", Value="WebDesigner", Hidden = true, OnDemand = true, Audit = true, Log = false, Category = "Process Approval", Description = "The process type" };
						var _fieldProcessID = new DataField() { Scope = FieldScope.Instance, Type = DataTypes.Number, Name = "ProcessID", Value=0, Hidden = false, OnDemand = true, Audit = true, Log = true, Category = "Process Approval", Description = "The ID of the process" };
						var _fieldProcessDisplayName = new DataField() { Scope = FieldScope.Instance, Type = DataTypes.Text, Name = "ProcessDisplayName", Value=0, Hidden = false, OnDemand = true, Audit = true, Log = true, Category = "Process Approval", Description = "The displayed name of the process" };
						var _fieldProcessApprovers = new DataField() { Scope = FieldScope.Instance, Type = DataTypes.Text, Name = "ProcessApprovers", Value = string.Empty, Hidden = false, OnDemand = true, Audit = true, Log = true, Category = "Process Approval", Description = "The name of the role that contains the process approvers" };
						var _fieldProcessTaskFormUrl = new DataField() { Scope = FieldScope.Instance, Type = DataTypes.Text, Name = "ProcessTaskFormUrl", Value = string.Empty, Hidden = true, OnDemand = true, Audit = true, Log = false, Category = "Process Approval", Description = "The URL of the form used to action worklist items" };
						var _fieldProcessComments = new XmlField() { Scope = FieldScope.Instance, Name = "ProcessComments", Value = "<Comments/>", Hidden = true, OnDemand = true, Audit = true, Log = false, Category = "Process Approval", Description = "The comments related to the process" };
						var _fieldProcessSettings = new XmlField() { Scope = FieldScope.Instance, Name = "ProcessSettings", Value = "<Settings/>", Hidden = true, OnDemand = true, Audit = true, Log = false, Category = "Process Approval", Description = "The comments related to the process" };

						// Presence is checked by name. A field already on the process under that
						// name is left as it is, and the new object is not added.
						if (!process.DataFields.Contains(_fieldProcessType.Name))
							process.DataFields.Add(_fieldProcessType);
						if (!process.DataFields.Contains(_fieldProcessID.Name))
							process.DataFields.Add(_fieldProcessID);
						if (!process.DataFields.Contains(_fieldProcessDisplayName.Name))
							process.DataFields.Add(_fieldProcessDisplayName);
						if (!process.DataFields.Contains(_fieldProcessApprovers.Name))
							process.DataFields.Add(_fieldProcessApprovers);
						if (!process.DataFields.Contains(_fieldProcessTaskFormUrl.Name))
							process.DataFields.Add(_fieldProcessTaskFormUrl);
						if (!process.XmlFields.Contains(_fieldProcessComments.Name))
							process.XmlFields.Add(_fieldProcessComments);
						if (!process.XmlFields.Contains(_fieldProcessSettings.Name))
							process.XmlFields.Add(_fieldProcessSettings);

						// The settings wizard is looked up by ProcessSettingsPropertyWizard's
						// configuration name. If it is not registered this throws, and by then the
						// fields above have already been added to the process.
						var _propertyWizardConfig = ConfigurationManager.PropertyWizards[ProcessSettingsPropertyWizard.ConfigurationName];
						if (_propertyWizardConfig == null)
							throw new Exception(string.Format(ProcessApprovalResource.PropertyWizardNotRegistered, ProcessSettingsPropertyWizard.ConfigurationName));

						_processSettingsDefinition = new ProcessSettingsPropertyWizardDefinition(_propertyWizardConfig);
						// A new settings definition starts in standard mode, so
						// ProcessSettingsPropertyWizard.Initialize will call
						// SetWizardMode(Standard) for it.
						_processSettingsDefinition.RunAdvanced = false;
						_processSettingsDefinition.ProcessType.Parts.Add(_fieldProcessType);
						_processSettingsDefinition.ProcessID.Parts.Add(_fieldProcessID);
						_processSettingsDefinition.ProcessDisplayName.Parts.Add(_fieldProcessDisplayName);
						_processSettingsDefinition.ProcessApprovers.Parts.Add(_fieldProcessApprovers);
						_processSettingsDefinition.ProcessTaskFormUrl.Parts.Add(_fieldProcessTaskFormUrl);
						_processSettingsDefinition.ProcessComments.Parts.Add(_fieldProcessComments, "/");
						_processSettingsDefinition.ProcessSettings.Parts.Add(_fieldProcessSettings, "/");

						process.WizardDefinition.PropertyWizardDefinitions.Add(_processSettingsDefinition);
						// This is the only place the result becomes true, so callers undo a run
						// only when the definition was actually added here.
						_changed = true;
					}
				}
			}
			return _changed;
		}

		/// <summary>
		/// Returns true if the activity's rule had to be replaced or if either outcome had to be
		/// added. For example, an activity that already has an outcome rule holding only Deployed
		/// gets just Failed added, and the method returns true.
		/// </summary>
		public static bool EnsureActivityConfiguration(DeployProcessEvent eventInstance)
		{
			bool _changed = false;

			var _activity = eventInstance.Activity;
			if (_activity != null)
			{
				// Ensure that we can configure the outcome definitions for the activity
				if (_activity.SucceedingRule == null || !(_activity.SucceedingRule is Design.Outcome.Base.OutcomeSucceedingRule))
				{
					// Any rule that is not an OutcomeSucceedingRule, or no rule at all, is
					// replaced with the default outcome rule, and its property definition is then
					// ensured. This step is what lets the outcome checks below run.
					_changed = true;
					_activity.SucceedingRule = new Design.Outcome.DefaultOutcomeSucceedingRule();
					Design.Outcome.Common.EnsureThatSucceedingRulePropertyDefinitionExists(_activity, Design.Outcome.Common.SucceedingRuleTypes.Activity);
				}

				// After the replacement above this cast succeeds. It also covers an activity whose
				// existing rule already derives from OutcomeSucceedingRule.
				var _succeedingRule = _activity.SucceedingRule as Design.Outcome.Base.OutcomeSucceedingRule;
				if (_succeedingRule != null)
				{
					// Check if the Deployed outcome is available, else add it
					if (!_succeedingRule.Outcomes.Contains(ProcessApprovalResource.DeployProcess_Outcome_Deployed_Name))
					{
						// Outcomes are matched by their localized resource name, so a name that
						// differs from the current resource text is not recognised and another
						// outcome is added.
						ConfigureOutcome(_succeedingRule, ProcessApprovalResource.DeployProcess_Outcome_Deployed_Name, ProcessApprovalResource.DeployProcess_Outcome_Deployed_Description);
						
						_changed = true;
					}

					// Check if the Failed outcome is available, else add it
					if (!_succeedingRule.Outcomes.Contains(ProcessApprovalResource.DeployProcess_Outcome_Failed_Name))
					{
						ConfigureOutcome(_succeedingRule, ProcessApprovalResource.DeployProcess_Outcome_Failed_Name, ProcessApprovalResource.DeployProcess_Outcome_Failed_Description);
						
						_changed = true;
					}
				}

				// The event's rule is synced with the activity only after a change, so unchanged
				// activities are not touched.
				if (_changed)
					Design.Outcome.Common.SyncActivityAndEventSucceedingRule(eventInstance);
			}
			return _changed;
		}
		/// <summary>
		/// Appends a named outcome, gives its rule a default expression for an event action with
		/// the same name, and then generates a default line and rule. The activity passed on is the
		/// rule's Parent cast with as, so it is null if that parent is not an Activity.
		/// </summary>
		private static void ConfigureOutcome(Design.Outcome.Base.OutcomeSucceedingRule succeedingRule, string name, string description)
		{
			var _outcomeItem = new Design.Outcome.Base.OutcomeItem();
			_outcomeItem.Name = name;
			_outcomeItem.Description = description;

			succeedingRule.Outcomes.Add(_outcomeItem);

			using (EventAction completedEventAction = new EventAction())
			{
				// Set Event Action Name
				completedEventAction.Name = _outcomeItem.Name;

				// Generate a default rule and expression for the event action
				_outcomeItem.Rule.Expressions.Add(Design.Outcome.Common.GenerateDefaultRuleExpressionForAction(new EventAction() { Name = _outcomeItem.Name }));
			}

			// Generate a default Line and rule for the outcome
			Design.Outcome.Common.GenerateDefaultLineAndRuleForOutcome(_outcomeItem, (succeedingRule.Parent) as Activity);
		}
	}
}
