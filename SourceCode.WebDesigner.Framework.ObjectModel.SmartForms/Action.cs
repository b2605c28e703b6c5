/*
 * Holds one action's identifiers, title, type and boolean flags, built either empty or from a JSON
 * object. The JSON constructor copies each value found in the object and, where a key gives null,
 * asks GetDefaultValue for a fallback based on the property's declared type. With a null JSON
 * object, every property keeps its language default.
 */
using System;
using SourceCode.WebDesigner.Framework.ObjectModel.Core.Deployment;
using Newtonsoft.Json.Linq;
using SourceCode.WebDesigner.Framework.ObjectModel.Core;

namespace SourceCode.WebDesigner.Framework.ObjectModel.SmartForms
{
    [Component(0)]
    public class Action
    {
        public Action()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each assignment below reads a member of the dynamic JSON object, and a missing key reads
        /// as null, so the fallback applies.
        /// </summary>
        public Action(ComponentController controller, object parent, JObject jsonObject)
        {
            if (jsonObject != null)
            {
                dynamic json = jsonObject;
                this.id = json.id != null ? json.id : GetDefaultValue("id");
                this.title = json.title != null ? json.title : GetDefaultValue("title");
                this.previousActionId = json.previousActionId != null ? json.previousActionId : GetDefaultValue("previousActionId");
                this.handlerId = json.handlerId != null ? json.handlerId : GetDefaultValue("handlerId");
                this.previousHandlerId = json.previousHandlerId != null ? json.previousHandlerId : GetDefaultValue("previousHandlerId");
                this.conditionId = json.conditionId != null ? json.conditionId : GetDefaultValue("conditionId");
                this.actionType = json.actionType != null ? json.actionType : GetDefaultValue("actionType");
                // For bool flags the fallback is false, so a missing isStartWorkflowAction key
                // leaves the flag off.
                this.isStartWorkflowAction = json.isStartWorkflowAction != null ? json.isStartWorkflowAction : GetDefaultValue("isStartWorkflowAction");
                this.isLoadProcessAction = json.isLoadProcessAction != null ? json.isLoadProcessAction : GetDefaultValue("isLoadProcessAction");
                this.isNavigateAction = json.isNavigateAction != null ? json.isNavigateAction : GetDefaultValue("isNavigateAction");
                this.isSubmitAction = json.isSubmitAction != null ? json.isSubmitAction : GetDefaultValue("isSubmitAction");
            }
            else
            {
                InitializeComponent();
            }
        }
        private void InitializeComponent()
        {
        }

        /// <summary>
        /// Finds the property by exact, case-sensitive name through reflection: "actionType" gives
        /// the enum's zero value, "isSubmitAction" gives false, and "title" gives null because
        /// string is a reference type.
        /// </summary>
        private object GetDefaultValue(string propName)
        {
            // A name with no matching public property makes GetProperty return null, so reading
            // PropertyType throws here.
            Type type = this.GetType().GetProperty(propName).PropertyType;
            if (type.IsValueType)
            {
                return Activator.CreateInstance(type);
            }
            return null;
        }

		public string id { get; set; }

		public string title { get; set; }

		public string previousActionId { get; set; }

		public string handlerId { get; set; }

		public string previousHandlerId { get; set; }

		public string conditionId { get; set; }

        public ActionType actionType { get; set; }

		public bool isStartWorkflowAction { get; set; }

		public bool isLoadProcessAction { get; set; }

		public bool isNavigateAction { get; set; }

		public bool isSubmitAction { get; set; }
    }
}
