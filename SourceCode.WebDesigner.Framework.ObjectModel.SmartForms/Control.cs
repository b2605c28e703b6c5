/*
 * Builds a control's six text properties from a JSON object. Each property takes the JSON member
 * of the same name when present, or else the default for that property's type, found by
 * reflection. A null JSON object, like the parameterless constructor, only runs the empty
 * initializer, so every property stays null.
 */
using System;
using Newtonsoft.Json.Linq;
using SourceCode.WebDesigner.Framework.ObjectModel.Core.Deployment;
using SourceCode.WebDesigner.Framework.ObjectModel.Core;
namespace SourceCode.WebDesigner.Framework.ObjectModel.SmartForms
{
    [Component()]
    public class Control
    {
        public Control()
        {
            InitializeComponent();
        }
        public Control(ComponentController controller, object parent, JObject jsonObject)
        {
            if (jsonObject != null)
            {
                dynamic json = jsonObject;
                // The dynamic member lookup yields a JSON token, which the string cast converts;
                // an absent member is null and falls back to the default.
                name = (string)((json.name != null) ? (json.name) : (GetDefaultValue(nameof(name))));
                title = (string)((json.title != null) ? (json.title) : (GetDefaultValue(nameof(title))));
                displayName = (string)((json.displayName != null) ? (json.displayName) : (GetDefaultValue(nameof(displayName))));
                dataType = (string)((json.dataType != null) ? (json.dataType) : (GetDefaultValue(nameof(dataType))));
                sourceInstanceId = (string)((json.sourceInstanceId != null) ? (json.sourceInstanceId) : (GetDefaultValue(nameof(sourceInstanceId))));
                sourceId = (string)((json.sourceId != null) ? (json.sourceId) : (GetDefaultValue(nameof(sourceId))));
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
        /// Value types get a fresh instance (an int would give 0); reference types, string
        /// included, get null, so every fallback here is null.
        /// </summary>
        private object GetDefaultValue(string propName)
        {
            Type type = GetType().GetProperty(propName).PropertyType;
            if (type.IsValueType)
            {
                return Activator.CreateInstance(type);
            }
            return null;
        }
        public string name { get; set; }
        public string title { get; set; }
        public string displayName { get; set; }
        public string dataType { get; set; }
        public string sourceInstanceId { get; set; }
        public string sourceId { get; set; }
    }
}
