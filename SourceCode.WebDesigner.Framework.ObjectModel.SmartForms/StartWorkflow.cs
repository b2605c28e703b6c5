/*
 * Holds one workflow-start action of a form rule and builds it from a JSON object. The JSON
 * constructor copies six string fields, each falling back to its property type's default when
 * absent. It then fills the nested state and item references, either through the controller or by
 * building them from the JSON. With no JSON, or through the parameterless constructor, both nested
 * objects are created empty instead.
 */
using System;
using SourceCode.WebDesigner.Framework.ObjectModel.Core.Deployment;
using System.Diagnostics.CodeAnalysis;
using Newtonsoft;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SourceCode.WebDesigner.Framework.ObjectModel.Core;

namespace SourceCode.WebDesigner.Framework.ObjectModel.SmartForms
{
    ///<summary>
    ///StartWorkflow Component
    ///</summary>
    [Component(0)]
    public class StartWorkflow
    {
        #region Public Properties

        public string formId {get;set;}
        public string formSystemName {get;set;}
        public string formDisplayName {get;set;}
        public string ruleName {get;set;}
        public string ruleId {get;set;}
        public string actionId {get;set;}
        public State state { get; set; }
        public ItemReferences itemReferences { get; set; }

        #endregion

        #region Constructors

        public StartWorkflow()
        {
            InitializeComponent();
        }

        public StartWorkflow(ComponentController controller, object parent, JObject jsonObject)
        {
            // A null object takes the same empty setup as the parameterless constructor.
            if (jsonObject != null)
            {
                dynamic json = jsonObject;

                // All six fields are strings, which are not value types, so a missing field comes
                // back from GetDefaultValue as null.
                formId = (json.formId != null) ? json.formId : GetDefaultValue("formId");

                formSystemName = (json.formSystemName != null) ? json.formSystemName : GetDefaultValue("formSystemName");

                formDisplayName = (json.formDisplayName != null) ? json.formDisplayName : GetDefaultValue("formDisplayName");

                ruleName = (json.ruleName != null) ? json.ruleName : GetDefaultValue("ruleName");

                ruleId = (json.ruleId != null) ? json.ruleId : GetDefaultValue("ruleId");

                actionId = (json.actionId != null) ? json.actionId : GetDefaultValue("actionId");

                // A positive id makes the controller supply the State; zero or less builds a new
                // State from the same JSON fragment.
                int componentId = controller.GetComponentId(json.state, typeof(State));
                state = (componentId > 0) ? controller.GetObject<State>(this, json.state, componentId) : new State(controller, this, json.state);

                componentId = controller.GetComponentId(json.itemReferences, typeof(ItemReferences));
                if (componentId > 0)
                    itemReferences = controller.GetObject<ItemReferences>(this, json.itemReferences, componentId);
                else
                    itemReferences = new ItemReferences(controller, this, json.itemReferences);
            }
            else
            {
                InitializeComponent();
            }
        }

        /// <summary>
        /// Keeps state and itemReferences non-null on both JSON-less paths.
        /// </summary>
        private void InitializeComponent()
        {
            state = new State();
            itemReferences = new ItemReferences();
        }

        private object GetDefaultValue(string propName)
        {
            // The name must match a property exactly, or GetProperty yields null and this line
            // throws; an int property would give 0.
            System.Type type = GetType().GetProperty(propName).PropertyType;
            if (type.IsValueType)
                return Activator.CreateInstance(type);

            return null;
        }

        #endregion
    }
}
