using SourceCode.Configuration;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Authoring.Design;
using SourceCode.Workflow.Design.Outcome.Base;
using SourceCode.Workflow.Design.SimpleRules;

namespace SourceCode.Workflow.Design.Outcome
{
    /// <summary>The outcome succeeding rule the wizards put on an activity.</summary>
    public class DefaultOutcomeSucceedingRule : OutcomeSucceedingRule
    {
    }

    /// <summary>
    /// Builds the outcomes of an activity: the rule of each (the action taken on the activity's
    /// events), the default line each leaves by, and the property wizard that edits them.
    /// </summary>
    public static class Common
    {
        /// <summary>Whose succeeding rule it is.</summary>
        public enum SucceedingRuleTypes
        {
            Activity
        }

        /// <summary>The property wizard that edits an activity's outcomes (the process ribbon finds it by this text).</summary>
        public const string OutcomeSucceedingRulePropertyWizardName = "Outcome Succeeding Rule PropertyWizard";

        /// <summary>The activity field that holds the action taken on the activity's events.</summary>
        public const string ActionResultFieldName = "ActionResult";

        /// <summary>The activity field that holds the outcome the activity ended with.</summary>
        public const string OutcomeFieldName = "Outcome";

        private const string DefaultLineWizardName = "Default Line Wizard";

        /// <summary>
        /// Gives the activity's wizard definition the outcome property wizard, once; an activity
        /// without a wizard definition is left as it is.
        /// </summary>
        public static void EnsureThatSucceedingRulePropertyDefinitionExists(Activity activity, SucceedingRuleTypes type)
        {
            if (activity == null || activity.WizardDefinition == null)
                return;

            PropertyWizardDefinitionCollection definitions = activity.WizardDefinition.PropertyWizardDefinitions;
            if (definitions.Contains(OutcomeSucceedingRulePropertyWizardName))
                return;

            PropertyWizardElement registered = ConfigurationManager.PropertyWizards[OutcomeSucceedingRulePropertyWizardName]
                ?? new PropertyWizardElement { Name = OutcomeSucceedingRulePropertyWizardName, Text = OutcomeSucceedingRulePropertyWizardName };
            definitions.Add(new DefaultPropertyWizardDefinition(registered));
        }

        /// <summary>The rule term that holds when the action of that name was taken: ActionResult = name.</summary>
        public static ExpressionLevelPair GenerateDefaultRuleExpressionForAction(EventAction action)
        {
            return new ExpressionLevelPair(ActivityFieldEquals(ActionResultFieldName, action.Name));
        }

        /// <summary>
        /// Adds to the activity's process a default line from the activity, named after the
        /// outcome (made unique among the lines), followed when the activity ended with that
        /// outcome. Nothing is added for an activity outside a process.
        /// </summary>
        public static void GenerateDefaultLineAndRuleForOutcome(OutcomeItem outcome, Activity activity)
        {
            Process process = activity == null ? null : activity.Process;
            if (outcome == null || process == null)
                return;

            DefaultLine line = new DefaultLine();
            line.Name = NameGenerationService.GenerateUniqueName(process.Lines, outcome.Name);
            line.StartActivity = activity;
            line.WizardDefinition = new DefaultLineWizardDefinition(ConfigurationManager.Wizards[DefaultLineWizardName]);
            line.WizardDefinition.Status = WizardStatus.Completed;

            SimpleLineRule lineRule = new SimpleLineRule();
            lineRule.Rule.Expressions.Add(new ExpressionLevelPair(ActivityFieldEquals(OutcomeFieldName, outcome.Name)));
            line.LineRule = lineRule;

            process.Lines.Add(line);
        }

        /// <summary>
        /// Brings the lines of the event's activity in step with its outcome rule: the default
        /// outcome lines of outcomes the rule no longer has are taken off the process.
        /// </summary>
        public static void SyncActivityAndEventSucceedingRule(Event eventInstance)
        {
            Activity activity = eventInstance == null ? null : eventInstance.Activity;
            OutcomeSucceedingRule rule = activity == null ? null : activity.SucceedingRule as OutcomeSucceedingRule;
            if (rule == null || activity.Process == null)
                return;

            foreach (Line line in activity.StartLines)
            {
                string outcome = OutcomeOf(line);
                if (outcome != null && !rule.Outcomes.Contains(outcome))
                    activity.Process.Lines.Remove(line);
            }
        }

        /// <summary>The outcome a default outcome line is followed for (its rule Outcome = name), or null for any other line.</summary>
        private static string OutcomeOf(Line line)
        {
            SimpleLineRule lineRule = line.LineRule as SimpleLineRule;
            if (!(line is DefaultLine) || lineRule == null || lineRule.Rule == null || lineRule.Rule.Expressions.Count != 1)
                return null;

            ComparisonExpression comparison = lineRule.Rule.Expressions[0].Expression as ComparisonExpression;
            ValueExpression left = comparison == null ? null : comparison.Left as ValueExpression;
            ValueExpression right = comparison == null ? null : comparison.Right as ValueExpression;
            if (left == null || right == null || left.Value == null || right.Value == null || left.Value.Parts.Count != 1)
                return null;

            DataFieldPart field = left.Value.Parts[0] as DataFieldPart;
            if (field == null || field.Scope != FieldReferencePart.ActivityScope || field.DataFieldName != OutcomeFieldName)
                return null;
            return right.Value.DesignTimeValue;
        }

        private static ComparisonExpression ActivityFieldEquals(string fieldName, string value)
        {
            DataFieldPart field = new DataFieldPart();
            field.Scope = FieldReferencePart.ActivityScope;
            field.DataFieldName = fieldName;

            ComparisonExpression comparison = new ComparisonExpression();
            comparison.Left = new ValueExpression(new SolriVo(field));
            comparison.Operator = ComparisonOperator.Equal;
            comparison.Right = new ValueExpression(new SolriVo(new ValueTypePart(value)));
            return comparison;
        }
    }
}
