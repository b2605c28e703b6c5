using System;
using System.Linq;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.Outcome.Base;
using SourceCode.Workflow.Design.ProcessApproval;
using SourceCode.Workflow.Design.SimpleRules;
using SourceCode.Workflow.Wizards.ProcessApproval;
using Xunit;
using ApprovalCommon = SourceCode.Workflow.Wizards.ProcessApproval.Common;

namespace SourceCode.Tests
{
    [Collection("ConfigurationManager")]
    public class Part035ProcessApprovalWizardTests
    {
        /// <summary>A deploy step dropped on activity A of process P, which also has a line of its own.</summary>
        static DeployProcessEvent DeployStep(out Activity activity)
        {
            var process = new Process { Name = "P" };
            activity = new Activity("A") { WizardDefinition = new DefaultWizardDefinition() };
            process.Activities.Add(activity);
            process.Lines.Add(new Line { Name = "Own", StartActivity = activity });
            var step = new DeployProcessEvent();
            activity.Events.Add(step);
            return step;
        }

        /// <summary>The field and the value a one-term rule compares.</summary>
        static string Term(SimpleRule rule)
        {
            var comparison = (ComparisonExpression)rule.Expressions.Cast<ExpressionLevelPair>().Single().Expression;
            var field = (DataFieldPart)((ValueExpression)comparison.Left).Value.Parts[0];
            return field.Scope + "." + field.DataFieldName + " " + comparison.Operator + " " + ((ValueExpression)comparison.Right).Value.DesignTimeValue;
        }

        // The types are not serialized at discovery under Mono: the cases are enumerated when the test runs.
        public static readonly object[][] ConfigurationNames =
        {
            new object[] { "D682B09B-CF65-402C-807F-58030AC8CF7F", typeof(DeployProcessWizard) },
            new object[] { "3BEDB97E-D64D-45EA-95BF-6EE0E2216518", typeof(DeployProcessPropertyWizard) },
            new object[] { "0173A2ED-CE58-4D8F-A722-3C58C7B1A427", typeof(ProcessSettingsWizard) },
            new object[] { "934CA031-4F24-4CDA-A7AC-D2A320D5907B", typeof(ProcessSettingsPropertyWizard) },
            new object[] { "367002C9-71D0-406E-9DD6-670F2C5E511F", typeof(UpdateProcessStatusWizard) },
            new object[] { "8CBBD248-96ED-494B-BD53-5BD66107759C", typeof(UpdateProcessStatusPropertyWizard) },
        };

        [Theory]
        [MemberData(nameof(ConfigurationNames), DisableDiscoveryEnumeration = true)]
        public void TheStudioFindsEachWizardByItsConfigurationName(string name, Type expected)
        {
            Assert.Equal(expected, StudioWizards.Service().GetWizardType(name));
        }

        [Fact]
        public void CompletingADeployStepGivesItsActivityTheDeployedAndFailedOutcomesWithTheirLines()
        {
            Activity activity;
            var step = DeployStep(out activity);

            Assert.True(ApprovalCommon.EnsureActivityConfiguration(step));

            var rule = Assert.IsType<SourceCode.Workflow.Design.Outcome.DefaultOutcomeSucceedingRule>(activity.SucceedingRule);
            Assert.Equal(new[] { "Deployed", "Failed" }, rule.Outcomes.Cast<OutcomeItem>().Select(o => o.Name));
            Assert.Equal("ACTIVITY.ActionResult Equal Failed", Term(rule.Outcomes["Failed"].Rule));
            var lines = activity.StartLines.OfType<DefaultLine>().ToArray();
            Assert.Equal(new[] { "Deployed", "Failed" }, lines.Select(l => l.Name));
            Assert.Equal("ACTIVITY.Outcome Equal Deployed", Term(((SimpleLineRule)lines[0].LineRule).Rule));
            Assert.True(activity.WizardDefinition.PropertyWizardDefinitions.Contains(SourceCode.Workflow.Design.Outcome.Common.OutcomeSucceedingRulePropertyWizardName));
        }

        [Fact]
        public void AnActivityThatHasTheOutcomesIsLeftAsItIs()
        {
            Activity activity;
            var step = DeployStep(out activity);
            ApprovalCommon.EnsureActivityConfiguration(step);

            Assert.False(ApprovalCommon.EnsureActivityConfiguration(step));
            Assert.Equal(2, ((OutcomeSucceedingRule)activity.SucceedingRule).Outcomes.Count);
            Assert.Equal(3, activity.Process.Lines.Count);
            Assert.Single(activity.WizardDefinition.PropertyWizardDefinitions);
        }

        [Fact]
        public void CancellingTakesTheOutcomesAndTheirLinesOffAgain()
        {
            Activity activity;
            var step = DeployStep(out activity);
            ApprovalCommon.EnsureActivityConfiguration(step);

            Assert.True(ApprovalCommon.RemoveActivityConfiguration(step));

            Assert.Empty(((OutcomeSucceedingRule)activity.SucceedingRule).Outcomes);
            Assert.Equal(new[] { "Own" }, activity.Process.Lines.Cast<Line>().Select(l => l.Name));
        }

        [Fact]
        public void TheOutcomeRuleAndItsLinesAreSavedWithTheProcess()
        {
            Activity activity;
            var step = DeployStep(out activity);
            ApprovalCommon.EnsureActivityConfiguration(step);

            var loaded = ModelPersistence.RoundTrip(activity.Process).Activities["A"];

            var rule = (OutcomeSucceedingRule)loaded.SucceedingRule;
            Assert.Equal("ACTIVITY.ActionResult Equal Deployed", Term(rule.Outcomes["Deployed"].Rule));
            Assert.Equal("ACTIVITY.Outcome Equal Failed", Term(((SimpleLineRule)loaded.StartLines["Failed"].LineRule).Rule));
        }

        [Fact]
        public void TheFirstApprovalStepSetsUpTheProcessOnceAndCancellingRemovesIt()
        {
            StudioWizards.Service();
            Activity activity;
            var step = DeployStep(out activity);
            var process = activity.Process;
            process.WizardDefinition = new DefaultWizardDefinition();

            Assert.True(ApprovalCommon.EnsureProcessConfiguration(step));
            Assert.False(ApprovalCommon.EnsureProcessConfiguration(step));

            var settings = SourceCode.Workflow.Design.ProcessApproval.Common.GetSettings(process);
            Assert.Equal("ProcessComments", ((XmlFieldPart)settings.ProcessComments.Parts[0]).XmlFieldName);
            Assert.Equal(new[] { "ProcessType", "ProcessID", "ProcessDisplayName", "ProcessApprovers", "ProcessTaskFormUrl" }, process.DataFields.Cast<DataField>().Select(f => f.Name));
            Assert.Equal(2, process.XmlFields.Count);

            Assert.True(ApprovalCommon.RemoveProcessConfiguration(step));
            Assert.Null(SourceCode.Workflow.Design.ProcessApproval.Common.GetSettings(process));
            Assert.Empty(process.DataFields);
            Assert.Empty(process.XmlFields);
        }
    }
}
