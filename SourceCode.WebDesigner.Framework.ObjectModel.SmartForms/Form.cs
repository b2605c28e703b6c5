/*
 * Builds a form model holding an id, a name, views, controls and item references, either as empty
 * collections or from a JSON object through a component controller. For views and controls, a
 * positive component id from the controller means the object is obtained through the controller;
 * otherwise it is constructed from the JSON.
 */
using Newtonsoft.Json.Linq;
using SourceCode.WebDesigner.Framework.ObjectModel.Core;
using SourceCode.WebDesigner.Framework.ObjectModel.Core.Collections;
using SourceCode.WebDesigner.Framework.ObjectModel.Core.Deployment;
using System;

namespace SourceCode.WebDesigner.Framework.ObjectModel.SmartForms
{
    [Component(0)]
    public class Form
    {

        public Form()
        {
            InitializeComponent();
        }

        public Form(ComponentController controller, object parent, JObject jsonObject)
        {
            if (jsonObject != null)
            {
                dynamic json = jsonObject;
                // A missing id falls to GetDefaultValue, which yields null for a string property,
                // so id stays null.
                id = (string)(((json.id != null)) ? (json.id) : (GetDefaultValue("id")));
                name = (string)(((json.name != null)) ? (json.name) : (GetDefaultValue("name")));
                // The same id check is repeated for controls below, reusing num.
                int num = controller.GetComponentId(json.views, typeof(Views));
                if (num > 0)
                {
                    views = controller.GetObject<Views>(this, json.views, num);
                }
                else
                {
                    views = new Views(controller, this, json.views);
                }
                num = controller.GetComponentId(json.controls, typeof(Controls));
                if (num > 0)
                {
                    controls = controller.GetObject<Controls>(this, json.controls, num);
                }
                else
                {
                    controls = new Controls(controller, this, json.controls);
                }
                itemReferences = controller.CreateVariantList<ItemReference>(this, json.itemReferences);
            }
            else
            {
                // A null JSON object gives the same empty state as the parameterless constructor;
                // id and name remain null.
                InitializeComponent();
            }
        }

        private void InitializeComponent()
        {
            views = new Views();
            controls = new Controls();
            itemReferences = new VariantListCollection<ItemReference>();
        }

        /// <summary>
        /// propName must name a public property of this class; value types get their default
        /// instance, such as 0 for int, and reference types get null.
        /// </summary>
        private object GetDefaultValue(string propName)
        {
            Type propType = GetType().GetProperty(propName).PropertyType;
            if (propType.IsValueType)
            {
                return Activator.CreateInstance(propType);
            }
            return null;
        }

        public string id { get; set; }

        public string name { get; set; }

        public Views views { get; set; }

        public Controls controls { get; set; }

        public VariantListCollection<ItemReference> itemReferences { get; set; }

    }
}
