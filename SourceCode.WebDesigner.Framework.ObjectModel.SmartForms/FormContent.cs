/*
 * Holds a form's content settings: item references, states, rules, rule handlers, parameters,
 * workflow action settings, after-submit behaviour, and naming and identity values. An instance is
 * either built empty or filled from a JSON object through a ComponentController. The controller
 * turns JSON arrays into variant lists and resolves nested Rule, Action and Form values. Scalar
 * values fall back to their type's default through GetDefaultValue when the JSON does not supply
 * them. A null JSON object takes the same empty path as the parameterless constructor.
 */
using System;
using Newtonsoft.Json.Linq;
using SourceCode.WebDesigner.Framework.ObjectModel.Core;
using SourceCode.WebDesigner.Framework.ObjectModel.Core.Collections;
using SourceCode.WebDesigner.Framework.ObjectModel.Core.Deployment;
using SourceCode.WebDesigner.Framework.ObjectModel.Workflow.Process.K2Process.Events.Client;

namespace SourceCode.WebDesigner.Framework.ObjectModel.SmartForms
{
    [Component(ComponentLocation.OnDemand)]
    public class FormContent
    {
        /// <summary>
        /// Gives every collection and nested-object property a fresh empty instance, leaving scalar
        /// properties at their language defaults.
        /// </summary>
        public FormContent() 
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Reads each property from the matching JSON key. The controller is dereferenced whenever
        /// jsonObject is non-null, so it must not be null in that case.
        /// </summary>
        public FormContent(ComponentController controller, object parent, JObject jsonObject)
        {
            if (jsonObject != null) 
            {
                // Dynamic access lets each key be read as a member, such as json.rules, resolved
                // at runtime against the JObject. A value read this way is converted to the target
                // property's type on assignment.
                dynamic json = jsonObject;

                #region Set Default Values 
                itemReferences = controller.CreateVariantList<ItemReference>(this, json.itemReferences);
                states = controller.CreateVariantList<State>(this, json.states);
                rules = controller.CreateVariantList<Rule>(this, json.rules);
                ruleHandlers = controller.CreateVariantList<Handler>(this, json.ruleHandlers);

                // GetComponentId decides how the nested rule is obtained. A positive id means
                // GetObject supplies the component for that id. Zero or a negative id builds a new
                // Rule from the JSON fragment instead. The same choice is repeated for
                // workflowAction, afterSubmitRule and afterSubmitNavigateToForm.
                int workflowActionRuleObj = controller.GetComponentId(json.workflowActionRule, typeof(Rule));
                if (workflowActionRuleObj > 0)
                {
                    this.workflowActionRule = controller.GetObject<Rule>(this, json.workflowActionRule, workflowActionRuleObj);
                }
                else
                {
                    this.workflowActionRule = new Rule(controller, this, json.workflowActionRule);
                }

                int workflowActionObj = controller.GetComponentId(json.workflowAction, typeof(Action));
                if (workflowActionObj > 0)
                {
                    this.workflowAction = controller.GetObject<Action>(this, json.workflowAction, workflowActionObj);
                }
                else
                {
                    this.workflowAction = new Action(controller, this, json.workflowAction);
                }

                // Each scalar uses the JSON value when present and otherwise the property type's
                // default. For example, a missing isWorkflowActionStateDefault becomes false, a
                // missing categoryId becomes 0, and a missing string stays null.
                this.workflowActionStateId = json.workflowActionStateId != null ? json.workflowActionStateId : GetDefaultValue("workflowActionStateId");
                this.isWorkflowActionStateDefault = json.isWorkflowActionStateDefault != null ? json.isWorkflowActionStateDefault : GetDefaultValue("isWorkflowActionStateDefault");
                this.categoryId = json.categoryId != null ? json.categoryId : GetDefaultValue("categoryId");
                this.categoryName = json.categoryName != null ? json.categoryName : GetDefaultValue("categoryName");
                this.runtimeName = json.runtimeName != null ? json.runtimeName : GetDefaultValue("runtimeName");
                this.systemName = json.systemName != null ? json.systemName : GetDefaultValue("systemName");
                this.displayName = json.displayName != null ? json.displayName : GetDefaultValue("displayName");
                this.workflowStripLocation = json.workflowStripLocation != null ? json.workflowStripLocation : GetDefaultValue("workflowStripLocation");
                this.afterSubmitMessage = json.afterSubmitMessage != null ? json.afterSubmitMessage : GetDefaultValue("afterSubmitMessage");

                int afterSubmitRuleObj = controller.GetComponentId(json.afterSubmitRule, typeof(Rule));
                if (afterSubmitRuleObj > 0)
                {
                    this.afterSubmitRule = controller.GetObject<Rule>(this, json.afterSubmitRule, afterSubmitRuleObj);
                }
                else
                {
                    this.afterSubmitRule = new Rule(controller, this, json.afterSubmitRule);
                }

                this.afterSubmitNavigateToURL = json.afterSubmitNavigateToURL != null ? json.afterSubmitNavigateToURL : GetDefaultValue("afterSubmitNavigateToURL");

                int afterSubmitNavigateToFormObj = controller.GetComponentId(json.afterSubmitNavigateToForm, typeof(Form));
                if (afterSubmitNavigateToFormObj > 0)
                {
                    this.afterSubmitNavigateToForm = controller.GetObject<Form>(this, json.afterSubmitNavigateToForm, afterSubmitNavigateToFormObj);
                }
                else
                {
                    this.afterSubmitNavigateToForm = new Form(controller, this, json.afterSubmitNavigateToForm);
                }

                this.actionCommand = json.actionCommand != null ? json.actionCommand : GetDefaultValue("actionCommand");
                this.checkedOutBy = json.checkedOutBy != null ? json.checkedOutBy : GetDefaultValue("checkedOutBy");
                this.folio = json.folio != null ? json.folio : GetDefaultValue("folio");

                parameters = controller.CreateVariantList<FormParameter>(this, json.parameters);
                
                this.workflowAllocate = json.workflowAllocate != null ? json.workflowAllocate : GetDefaultValue("workflowAllocate");
                this.id = json.id != null ? json.id : GetDefaultValue("id");
                #endregion
            } 
            else 
            {
                InitializeComponent();
            }
        }
        
        /// <summary>
        /// Only the nine collection and nested-object properties are set here; booleans, ints and
        /// strings keep their defaults.
        /// </summary>
        private void InitializeComponent()
        {
            this.itemReferences = new VariantListCollection<ItemReference>();
            this.states = new VariantListCollection<State>();
            this.rules = new VariantListCollection<Rule>();
            this.ruleHandlers = new VariantListCollection<Handler>();
            this.workflowActionRule = new Rule();
            this.workflowAction = new Action();
            this.afterSubmitRule = new Rule();
            this.afterSubmitNavigateToForm = new Form();
            this.parameters = new VariantListCollection<FormParameter>();
        }
                                                                
        // Returns the default value of the named property's type: a new instance for value types, otherwise null.
        private object GetDefaultValue(string propName)
        {
            // The lookup matches public instance property names exactly, case included. A name
            // with no matching property makes GetProperty return null, and reading PropertyType
            // then throws. Every string passed in must therefore equal a property name below.
            Type type = GetType().GetProperty(propName).PropertyType;

            // For a value type this yields its boxed default, for example 0 for int or false for
            // bool.
            if (type.IsValueType)
                return Activator.CreateInstance(type);
            return null;
        }

        /// <summary>
        /// Property names match both the JSON keys read in the constructor and the strings given to
        /// GetDefaultValue, so renaming a property means changing all three places together.
        /// </summary>
        public VariantListCollection<ItemReference> itemReferences { get; set; }
        public VariantListCollection<State> states { get; set; }
        public VariantListCollection<Rule> rules { get; set; }
        public VariantListCollection<Handler> ruleHandlers { get; set; }
        public Rule workflowActionRule { get; set; }
        public Action workflowAction { get; set; }
        public string workflowActionStateId { get; set; }
        public bool isWorkflowActionStateDefault { get; set; }
        /// <summary>
        /// Declared as int, so a JSON categoryId must convert to an integer when assigned through
        /// the dynamic value.
        /// </summary>
        public int categoryId { get; set; }
        public string categoryName { get; set; }
        public string runtimeName { get; set; }
        public string systemName { get; set; }
        public string displayName { get; set; }
        public string workflowStripLocation { get; set; }
        public string afterSubmitMessage { get; set; }
        public Rule afterSubmitRule { get; set; }
        public string afterSubmitNavigateToURL { get; set; }
        public Form afterSubmitNavigateToForm { get; set; }
        public string actionCommand { get; set; }
        public string checkedOutBy { get; set; }
        public string folio { get; set; }
        public VariantListCollection<FormParameter>  parameters { get; set; }
        public bool workflowAllocate { get; set; }
        public string id { get; set; }
    }
}
