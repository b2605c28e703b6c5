using System;
using Newtonsoft.Json.Linq;
using SourceCode.WebDesigner.Framework.ObjectModel.Core;
using SourceCode.WebDesigner.Framework.ObjectModel.Core.Collections;
using SourceCode.WebDesigner.Framework.ObjectModel.Core.Deployment;

namespace SourceCode.WebDesigner.Framework.ObjectModel.SmartForms
{
    #region Core

    /// <summary>
    /// Represents a client event that can be published to the SmartObject Service. <br/>Publishing to the SmartObject Service occurs when a SmartObject method is executed
    /// </summary>
    [Component(0)]
    public class ClientEventPublish
    {
        /// <summary>
        /// Starts with an empty item reference list and an empty rule, so neither is null on a new
        /// instance.
        /// </summary>
        public ClientEventPublish()
        {
            InitializeComponent();
        }

        /// <summary>
        /// With no JSON, falls back to the same empty state as the parameterless constructor; with
        /// JSON, InitializeComponent is skipped, so itemReferences and rule come only from the
        /// controller.
        /// </summary>
        public ClientEventPublish(ComponentController controller, object parent, JObject jsonObject)
        {
            if (jsonObject != null)
            {
                dynamic json = jsonObject;
                // Each property falls back to its type default when the JSON value is missing or
                // null, so an absent boolean reads as false instead of failing the dynamic
                // conversion.
                formSystemName = json.formSystemName == null ? GetDefaultValue("formSystemName") : json.formSystemName;
                formName = json.formName == null ? GetDefaultValue("formName") : json.formName;
                stateId = json.stateId == null ? GetDefaultValue("stateId") : json.stateId;
                stateName = json.stateName == null ? GetDefaultValue("stateName") : json.stateName;
                // Assigning through dynamic converts the JSON token to bool at runtime; a value
                // that cannot convert throws here rather than being defaulted.
                allocateWorkflow = json.allocateWorkflow == null ? GetDefaultValue("allocateWorkflow") : json.allocateWorkflow;
                actionId = json.actionId == null ? GetDefaultValue("actionId") : json.actionId;
                // Unlike the other properties, the item references have no null fallback here;
                // whatever the controller returns for a missing list is stored as is.
                itemReferences = controller.CreateVariantList<ItemReference>(this, json.itemReferences);
                conditionId = json.conditionId == null ? GetDefaultValue("conditionId") : json.conditionId;
                previousHandlerGuid = json.previousHandlerGuid == null ? GetDefaultValue("previousHandlerGuid") : json.previousHandlerGuid;
                previousActionGuid = json.previousActionGuid == null ? GetDefaultValue("previousActionGuid") : json.previousActionGuid;
                handlerGuid = json.handlerGuid == null ? GetDefaultValue("handlerGuid") : json.handlerGuid;
                actionType = json.actionType == null ? GetDefaultValue("actionType") : json.actionType;
                actionCommand = json.actionCommand == null ? GetDefaultValue("actionCommand") : json.actionCommand;
                actionMessage = json.actionMessage == null ? GetDefaultValue("actionMessage") : json.actionMessage;
                afterSubmitRuleId = json.afterSubmitRuleId == null ? GetDefaultValue("afterSubmitRuleId") : json.afterSubmitRuleId;
                afterSubmitRuleInstanceId = json.afterSubmitRuleInstanceId == null ? GetDefaultValue("afterSubmitRuleInstanceId") : json.afterSubmitRuleInstanceId;
                viewAt = json.viewAt == null ? GetDefaultValue("viewAt") : json.viewAt;
                activityName = json.activityName == null ? GetDefaultValue("activityName") : json.activityName;
                activityDisplayName = json.activityDisplayName == null ? GetDefaultValue("activityDisplayName") : json.activityDisplayName;
                // A rule component id above zero means the rule is already known to the
                // controller, so the existing object is fetched instead of building a duplicate;
                // zero or less builds a new Rule from the JSON.
                int ruleIndex = controller.GetComponentId(json.rule, typeof(Rule));
                if (ruleIndex > 0)
                {
                    // The existing rule is looked up for this parent, so the event shares the
                    // instance already registered under that index.
                    rule = controller.GetObject<Rule>(this, json.rule, ruleIndex);
                }
                else 
                {
                    // Builds the rule directly from the JSON token, which may itself be null when
                    // the event has no rule.
                    rule = new Rule(controller, this, json.rule);
                }
                afterSubmitNavigateToForm = json.afterSubmitNavigateToForm == null ? GetDefaultValue("afterSubmitNavigateToForm") : json.afterSubmitNavigateToForm;
                afterSubmitNavigateToUrl = json.afterSubmitNavigateToUrl == null ? GetDefaultValue("afterSubmitNavigateToUrl") : json.afterSubmitNavigateToUrl;
            }
            else
            {
                InitializeComponent();
            }
        }

        /// <summary>
        /// Only the two component-valued properties are initialized; all string and bool properties
        /// keep their language defaults.
        /// </summary>
        private void InitializeComponent()
        {
            this.itemReferences = new VariantListCollection<ItemReference>();
            this.rule = new Rule();
        }

        /// <summary>
        /// Returns the zero value of the property's type, or null for reference types. Example:
        /// "allocateWorkflow" is bool, so a missing value becomes false; every string property
        /// becomes null. Throws if propName does not match a public property name exactly, so
        /// renaming a property without updating its string here breaks construction.
        /// </summary>
        private object GetDefaultValue(string propName)
        {
            var type = this.GetType().GetProperty(propName).PropertyType;
            // Activator.CreateInstance on a value type yields its zero value, such as false for
            // bool.
            if (type.IsValueType)
            {
                return Activator.CreateInstance(type);
            }
            return null;
        }

        /// <summary>
        /// The System Name of the form used to submit from.
        /// </summary>
        public string formSystemName
        {
            get;
            set;
        }

        /// <summary>
        /// The friendly name of the form used to submit from.
        /// </summary>
        public string formName
        {
            get;
            set;
        }

        /// <summary>
        /// The ID of the SmartObject state to populate the SmartObject Reference properties with.
        /// </summary>
        public string stateId
        {
            get;
            set;
        }

        /// <summary>
        /// The friendly name of the SmartObject state to populate the SmartObject Reference properties with.
        /// </summary>
        public string stateName
        {
            get;
            set;
        }

        /// <summary>
        /// Indicates whether a Workflow instance will be allocated based on the State selected.
        /// </summary>
        public bool allocateWorkflow
        {
            get;
            set;
        }

        /// <summary>
        /// The ID of the Workflow to allocate based on the State selected.
        /// </summary>
        public string actionId
        {
            get;
            set;
        }

        /// <summary>
        /// The item references of the event.
        /// </summary>
        public VariantListCollection<ItemReference> itemReferences
        {
            get;
            set;
        }

        /// <summary>
        /// The ID of the rule that determines whether the event should be raised.
        /// </summary>
        public string conditionId
        {
            get;
            set;
        }

        /// <summary>
        /// The GUID of the Smart Form client event.
        /// </summary>
        public string previousHandlerGuid
        {
            get;
            set;
        }

        /// <summary>
        /// The GUID of the Smart Form client event's action.
        /// </summary>
        public string previousActionGuid
        {
            get;
            set;
        }

        /// <summary>
        /// The GUID of the Smart Form client event handler to publish.
        /// </summary>
        public string handlerGuid
        {
            get;
            set;
        }

        /// <summary>
        /// The type of Smart Form client event handler
        /// </summary>
        public string actionType
        {
            get;
            set;
        }

        /// <summary>
        /// The command to execute after the SmartObject method succeeds.
        /// </summary>
        public string actionCommand
        {
            get;
            set;
        }

        /// <summary>
        /// The message to display to the user if a onClick event.
        /// </summary>
        public string actionMessage
        {
            get;
            set;
        }

        /// <summary>
        /// The ID of the rule to be submitted after successful submit.
        /// </summary>
        public string afterSubmitRuleId
        {
            get;
            set;
        }

        /// <summary>
        /// The ID of the rule instance to be submitted after successful submit.
        /// </summary>
        public string afterSubmitRuleInstanceId
        {
            get;
            set;
        }

        /// <summary>
        /// The event view name to load after SmartObject method has been successful. <br /> Event views for a SmartForms are specified on the SmartForms Event Designer's General tab.
        /// </summary>
        public string viewAt
        {
            get;
            set;
        }

        /// <summary>
        /// The workflow activity System Name.
        /// </summary>
        public string activityName
        {
            get;
            set;
        }

        /// <summary>
        /// The workflow activity friendly name.
        /// </summary>
        public string activityDisplayName
        {
            get;
            set;
        }

        /// <summary>
        /// The condition that is associated with the SmartObject Reference.
        /// </summary>
        public Rule rule
        {
            get;
            set;
        }

        /// <summary>
        /// The form name to navigate to if action command is set as onClick navigation.
        /// </summary>
        public string afterSubmitNavigateToForm
        {
            get;
            set;
        }

        /// <summary>
        /// The URL to navigate to if action command is set as onClick navigation.
        /// </summary>
        public string afterSubmitNavigateToUrl
        {
            get;
            set;
        }
    }
    #endregion
}
