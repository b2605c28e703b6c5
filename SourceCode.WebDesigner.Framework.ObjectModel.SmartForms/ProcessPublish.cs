/*
 * Builds a process-publish record from a JSON object or as an empty instance. The JSON constructor
 * copies each field through dynamic member access and uses the property type's default for any
 * field that comes back null. The folio expression and the item-reference list are handed to the
 * controller rather than copied directly. With no JSON, InitializeComponent gives only those two
 * members fresh empty objects.
 */
using System;
using SourceCode.WebDesigner.Framework.ObjectModel.Core;
using Newtonsoft.Json.Linq;
using SourceCode.WebDesigner.Framework.ObjectModel.Core.Deployment;
using SourceCode.WebDesigner.Framework.ObjectModel.Core.ConfiguredSmartFields;
using SourceCode.WebDesigner.Framework.ObjectModel.Core.Collections;

namespace SourceCode.WebDesigner.Framework.ObjectModel.SmartForms
{
    [Component(0)]
    public class ProcessPublish
    {
        public ProcessPublish()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A null jsonObject takes the same path as the parameterless constructor, so controller
        /// and parent are not used then.
        /// </summary>
        public ProcessPublish(ComponentController controller, Object parent, JObject jsonObject)
        {
            if (jsonObject != null)
            {
                // Dynamic access on a JObject yields null for a missing property, which is what
                // each null check below tests.
                dynamic data = jsonObject;
                formSystemName =null != data.formSystemName ? data.formSystemName : GetDefaultValue("formSystemName");
                formName =null != data.formName ? data.formName : GetDefaultValue("formName");
                stateId =null != data.stateId ? data.stateId : GetDefaultValue("stateId");
                stateName =null != data.stateName ? data.stateName : GetDefaultValue("stateName");
                ruleId =null != data.ruleId ? data.ruleId : GetDefaultValue("ruleId");
                ruleInstanceId =null != data.ruleInstanceId ? data.ruleInstanceId : GetDefaultValue("ruleInstanceId");
                actionId =null != data.actionId ? data.actionId : GetDefaultValue("actionId");
                ruleSubFormId =null != data.ruleSubFormId ? data.ruleSubFormId : GetDefaultValue("ruleSubFormId");
                makeDefaultState =null != data.makeDefaultState ? data.makeDefaultState : GetDefaultValue("makeDefaultState");
                // A positive id makes the controller supply the Expression through GetObject. Zero
                // or less builds a new Expression from the same folio JSON, even when that JSON is
                // null.
                int folioId = controller.GetComponentId(data.folio, typeof(Expression));
                folio = folioId>0 ? controller.GetObject<Expression>(this,data.folio,folioId): new Expression(controller,this, data.folio);
                itemOverrides =null != data.itemOverrides ? data.itemOverrides : GetDefaultValue("itemOverrides");
                handlerId =null != data.handlerId ? data.handlerId : GetDefaultValue("handlerId");
                precedingActionId =null != data.precedingActionId ? data.precedingActionId : GetDefaultValue("precedingActionId");
                followingActionId =null != data.followingActionId ? data.followingActionId : GetDefaultValue("followingActionId");
                actionParameters =null != data.actionParameters ? data.actionParameters : GetDefaultValue("actionParameters");
                processName =null != data.processName ? data.processName : GetDefaultValue("processName");
                // Unlike the scalar fields, this list has no null fallback and takes whatever
                // CreateVariantList returns.
                itemReferences = controller.CreateVariantList<ItemReference>(this,data.itemReferences);
                moveAction =null != data.moveAction ? data.moveAction : GetDefaultValue("moveAction");
            }
            else
            {
                InitializeComponent();
            }
        }

        /// <summary>
        /// Strings stay null and both flags stay false here. Only folio and itemReferences get
        /// fresh empty objects.
        /// </summary>
        private void InitializeComponent()
        {
            this.folio = new Expression();
			this.itemReferences = new VariantListCollection<ItemReference>();
        }

        /// <summary>
        /// Reflection on the property named by propName picks the fallback. For makeDefaultState,
        /// bool is a value type, so the result is false, while a string property gets null. The
        /// name must match a public property exactly.
        /// </summary>
        private object GetDefaultValue(string propName)
        {
            Type t = GetType().GetProperty(propName).PropertyType;
            if (t.IsValueType)
                return Activator.CreateInstance(t);
            else
                return null;
        }

        public string formSystemName { get; set; }
        public string formName { get; set; }
        public string stateId { get; set; }
        public string stateName { get; set; }
        public string ruleId { get; set; }
        public string ruleInstanceId { get; set; }
        public string actionId { get; set; }
        public string ruleSubFormId { get; set; }
        /// <summary>
        /// Falls back to false when the JSON omits it.
        /// </summary>
        public bool makeDefaultState { get; set; }
        public Expression folio { get; set; }
        public string itemOverrides { get; set; }
        public string handlerId { get; set; }
        public string precedingActionId { get; set; }
        public string followingActionId { get; set; }
        public string actionParameters { get; set; }
        public string processName { get; set; }
        public VariantListCollection<ItemReference> itemReferences { get; set; }
        /// <summary>
        /// Like makeDefaultState, this falls back to false through GetDefaultValue.
        /// </summary>
        public bool moveAction { get; set; }
    }
}
