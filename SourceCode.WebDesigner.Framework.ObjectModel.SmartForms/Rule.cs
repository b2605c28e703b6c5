/*
 * Rule holds a set of string identifiers and a default flag, filled from a JSON object. The
 * three-argument constructor copies each like-named JSON property and uses the property type's
 * default when that value is absent; the controller and parent arguments are not read. With no
 * JSON object, both constructors run InitializeComponent instead.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SourceCode.WebDesigner.Framework.ObjectModel.Core;
using SourceCode.WebDesigner.Framework.ObjectModel.Core.Deployment;

namespace SourceCode.WebDesigner.Framework.ObjectModel.SmartForms {
    [Component(0)]
    public class Rule {
        public Rule() {
            InitializeComponent();
        }

        public Rule(ComponentController controller, object parent, JObject jsonObject) {
            if (jsonObject != null) {
                // Reading a property the JSON lacks through dynamic yields null, so the fallback
                // from GetDefaultValue is used; for string properties that fallback is null.
                id = (string)(((dynamic)jsonObject).id != null ? ((dynamic)jsonObject).id : GetDefaultValue("id"));
                displayName = (string)(((dynamic)jsonObject).displayName != null ? ((dynamic)jsonObject).displayName : GetDefaultValue("displayName"));
                name = (string)(((dynamic)jsonObject).name != null ? ((dynamic)jsonObject).name : GetDefaultValue("name"));
                sourceGuid = (string)(((dynamic)jsonObject).sourceGuid != null ? ((dynamic)jsonObject).sourceGuid : GetDefaultValue("sourceGuid"));
                eventType = (string)(((dynamic)jsonObject).eventType != null ? ((dynamic)jsonObject).eventType : GetDefaultValue("eventType"));
                sourceType = (string)(((dynamic)jsonObject).sourceType != null ? ((dynamic)jsonObject).sourceType : GetDefaultValue("sourceType"));
                type = (string)(((dynamic)jsonObject).type != null ? ((dynamic)jsonObject).type : GetDefaultValue("type"));
                instanceGuid = (string)(((dynamic)jsonObject).instanceGuid != null ? ((dynamic)jsonObject).instanceGuid : GetDefaultValue("instanceGuid"));
                subFormGuid = (string)(((dynamic)jsonObject).subFormGuid != null ? ((dynamic)jsonObject).subFormGuid : GetDefaultValue("subFormGuid"));
                definitionGuid = (string)(((dynamic)jsonObject).definitionGuid != null ? ((dynamic)jsonObject).definitionGuid : GetDefaultValue("definitionGuid"));
                // For the bool flag, GetDefaultValue returns a boxed false, so an absent isDefault
                // reads as false and the cast unboxes it.
                isDefault = (bool)(((dynamic)jsonObject).isDefault != null ? ((dynamic)jsonObject).isDefault : GetDefaultValue("isDefault"));
                // Returning here means InitializeComponent runs only when no JSON object was
                // given.
                return;
            }
            InitializeComponent();
        }

        private void InitializeComponent() {
        }

        /// <summary>
        /// Looks the property up by reflection, so propName must match a public property name
        /// exactly, case included. Value types get a fresh instance (false for bool); reference
        /// types such as string get null.
        /// </summary>
        private object GetDefaultValue(string propName) {
            Type propertyType = GetType().GetProperty(propName).PropertyType;
            if (propertyType.IsValueType) {
                return Activator.CreateInstance(propertyType);
            }
            return null;
        }

        public string id {
            get; set;
        }

        public string displayName {
            get; set;
        }

        public string name {
            get; set;
        }

        public string sourceGuid {
            get; set;
        }

        public string eventType {
            get; set;
        }

        public string sourceType {
            get; set;
        }

        public string type {
            get; set;
        }

        public string instanceGuid {
            get; set;
        }

        public string subFormGuid {
            get; set;
        }

        public string definitionGuid {
            get; set;
        }

        public bool isDefault {
            get; set;
        }
    }
}
