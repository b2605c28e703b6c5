/*
 * Holds one handler's data: an id, a type, a title, lists of conditions and actions, and a parent
 * handler id. It is built either empty or from a JSON object, where missing scalar fields fall
 * back to the default of the matching property's type and the controller builds both lists.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SourceCode.WebDesigner.Framework.ObjectModel.Core;
using SourceCode.WebDesigner.Framework.ObjectModel.Core.Collections;
using SourceCode.WebDesigner.Framework.ObjectModel.Core.Deployment;
using System;

namespace SourceCode.WebDesigner.Framework.ObjectModel.SmartForms
{
    [Component]
    public class Handler
    {
        public Handler()
        {
            this.InitializeComponent();
        }

        public Handler(ComponentController controller, dynamic parent, JObject jsonObject)
        {
            if (jsonObject != null)
            {
                dynamic json = jsonObject;
                this.id = json.id == null ? this.GetDefaultValue("id") : json.id;
                this.type = json.type == null ? this.GetDefaultValue("type") : json.type;
                this.title = json.title == null ? this.GetDefaultValue("title") : json.title;
                // The controller builds each list with this handler passed as its owner.
                this.conditions = controller.CreateVariantList<Condition>(this, json.conditions);
                this.actions = controller.CreateVariantList<Action>(this, json.actions);
                this.parentHandlerId = json.parentHandlerId == null ? this.GetDefaultValue("parentHandlerId") : json.parentHandlerId;
                // Returning here skips InitializeComponent, so only a null jsonObject gets the
                // empty lists.
                return;
            }

            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.conditions = new VariantListCollection<Condition>();
            this.actions = new VariantListCollection<Action>();
        }

        /// <summary>
        /// Finds the property by exact name through reflection; a value type yields a new zeroed
        /// instance, anything else null. A misspelled name makes GetProperty return null and the
        /// next line throw.
        /// </summary>
        private dynamic GetDefaultValue(string propName)
        {
            var propType = this.GetType().GetProperty(propName).PropertyType;
            if (propType.IsValueType)
            {
                return Activator.CreateInstance(propType);
            }

            return null;
        }

        public string id { get; set; }
        public HandlerType type { get; set; }
        public string title { get; set; }
        public VariantListCollection<Condition> conditions { get; set; }
        public VariantListCollection<Action> actions { get; set; }
        public string parentHandlerId { get; set; }
    }
}
