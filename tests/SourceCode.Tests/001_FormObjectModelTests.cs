namespace SourceCode.Tests
{
    using System;
    using System.Linq;
    using SourceCode.WebDesigner.Framework.ObjectModel.Core;
    using SourceCode.WebDesigner.Framework.ObjectModel.SmartForms;
    using Xunit;

    public class Part001FormObjectModelTests
    {
        static string J(string json) => json.Replace('\'', '"');

        [Fact]
        public void FormPackageBecomesFormsViewsControlsAndReferences()
        {
            var forms = new ComponentController().Load<Forms>(J(@"{ 'collection': [ {
                'id': 'f1', 'name': 'LeaveRequest',
                'views': { 'collection': [ { 'name': 'Header', 'displayName': 'Header view',
                    'controls': { 'collection': [ { 'name': 'txtDays', 'dataType': 'Number' } ] } } ] },
                'controls': { 'collection': [ { 'name': 'btnSubmit', 'title': 'Submit' }, { 'name': 'lblInfo' } ] },
                'itemReferences': [ { 'name': 'Leave', 'smartObjectMehtodType': 'create', 'mappingType': 2, 'location': 'Workflow',
                    'primary': true, 'objectTypes': [ 'Process', 'Form' ] } ] } ] }"));

            Form form = Assert.Single(forms.collection);
            Assert.Equal("LeaveRequest", form.name);
            View view = Assert.Single(form.views.collection);
            Assert.Equal("Header view", view.displayName);
            Assert.Equal("Number", Assert.Single(view.controls.collection).dataType);
            Assert.Equal(new[] { "btnSubmit", "lblInfo" }, form.controls.collection.Select(c => c.name));
            Assert.Null(form.controls.collection[1].title);
            ItemReference reference = Assert.Single(form.itemReferences);
            Assert.Equal(MappingTypes.UseExisting, reference.mappingType);
            Assert.Equal(Location.Workflow, reference.location);
            Assert.Equal("create", reference.smartObjectMehtodType);
            Assert.True(reference.primary);
            Assert.Equal(new[] { "Process", "Form" }, reference.objectTypes);
        }

        [Fact]
        public void FormContentBringsItsStatesRulesHandlersAndWorkflowAction()
        {
            var content = new ComponentController().Load<FormContent>(J(@"{
                'id': 'c1', 'categoryId': 7, 'folio': 'Leave', 'workflowAllocate': true,
                'states': [ { 'id': 's1', 'name': 'Base', 'isBase': true }, { 'id': 's2', 'name': 'Approve' } ],
                'rules': [ { 'id': 'r1', 'name': 'OnSubmit', 'eventType': 'Click', 'isDefault': true } ],
                'ruleHandlers': [ { 'id': 'h1', 'type': 'Else', 'conditions': [ { 'id': 'c', 'isCurrentActivityContextCondition': true } ],
                    'actions': [ { 'id': 'a1', 'actionType': 1, 'isStartWorkflowAction': true } ] } ],
                'workflowAction': { 'id': 'a9', 'actionType': 'Else', 'isSubmitAction': true },
                'parameters': [ { 'name': 'Days', 'dataType': 'Number', 'defaultValue': '1' } ] }"));

            Assert.Equal(new[] { true, false }, content.states.Select(s => s.isBase));
            Rule rule = Assert.Single(content.rules);
            Assert.True(rule.isDefault);
            Assert.Equal("Click", rule.eventType);
            Handler handler = Assert.Single(content.ruleHandlers);
            Assert.Equal(HandlerType.Else, handler.type);
            Assert.True(Assert.Single(handler.conditions).isCurrentActivityContextCondition);
            SourceCode.WebDesigner.Framework.ObjectModel.SmartForms.Action action = Assert.Single(handler.actions);
            Assert.Equal(ActionType.StartWorkflow, action.actionType);
            Assert.True(action.isStartWorkflowAction);
            Assert.Equal(ActionType.Else, content.workflowAction.actionType);
            Assert.Equal(7, content.categoryId);
            Assert.True(content.workflowAllocate);
            Assert.Equal("Days", Assert.Single(content.parameters).name);
        }

        [Fact]
        public void HandlerAndOtherActionsStayApart()
        {
            var handler = new ComponentController().Load<FormContent>(J(@"{ 'ruleHandlers': [ { 'actions': [ { 'actionType': 'Handler' }, { 'actionType': 'Other' } ] } ] }"));

            var actions = Assert.Single(handler.ruleHandlers).actions;
            Assert.NotEqual(actions[0].actionType, actions[1].actionType);
            Assert.Equal("Other", actions[1].actionType.ToString());
        }

        [Fact]
        public void ProcessPublishTakesItsFolioByReference()
        {
            var publish = new ComponentController().Load<ProcessPublish>(J(@"{
                'processName': 'Leave', 'moveAction': true, 'folio': { '$ref': 4 },
                'itemReferences': [ { 'name': 'Leave', 'folioSource': { '$id': 4, 'value': 'Leave for {Days} days' } } ] }"));

            Assert.Equal("Leave for {Days} days", publish.folio.value);
            Assert.True(publish.moveAction);
            Assert.Equal("Leave", Assert.Single(publish.itemReferences).name);
        }

        [Fact]
        public void ComponentsWithOneIdAreBuiltOnce()
        {
            var content = new ComponentController().Load<FormContent>(J(@"{
                'workflowActionRule': { '$id': 5, 'id': 'r5', 'name': 'Submit' },
                'afterSubmitRule': { '$ref': 5 },
                'rules': [ { '$ref': 5 }, { 'id': 'r6' } ] }"));

            Assert.Same(content.workflowActionRule, content.afterSubmitRule);
            Assert.Same(content.workflowActionRule, content.rules[0]);
            Assert.Equal("r6", content.rules[1].id);
        }

        [Fact]
        public void MissingMembersGiveEmptyCollectionsAndTypeDefaults()
        {
            var content = new ComponentController().Load<FormContent>("{}");

            Assert.Empty(content.states);
            Assert.Empty(content.rules);
            Assert.Empty(content.parameters);
            Assert.Null(content.afterSubmitRule.id);
            Assert.Empty(content.afterSubmitNavigateToForm.controls.collection);
            Assert.False(content.isWorkflowActionStateDefault);
            Assert.Equal(0, content.categoryId);
        }

        [Theory]
        [InlineData("{ 'rules': [ { '$ref': 9 } ] }", "not defined")]
        [InlineData("{ 'rules': [ { '$type': 'State' } ] }", "not a kind of Rule")]
        [InlineData("{ 'states': [ { '$type': 'System.String' } ] }", "not a kind of State")]
        public void BadReferencesAndVariantsAreRefused(string json, string message)
        {
            var error = Assert.Throws<InvalidOperationException>(() => new ComponentController().Load<FormContent>(J(json)));
            Assert.Contains(message, error.Message);
        }
    }
}
