/*
 * Holds one reference record of names, IDs, view and method details, flags and three string lists,
 * created either empty or filled from a JSON object. The JSON constructor reads each property
 * under the same key; a missing key takes a default that GetDefaultValue works out by reflection,
 * and a missing list becomes an empty list. Both constructors leave objectTypes, objectNames and
 * serviceTypes non-null, so callers can add to them without a null check.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using SourceCode.WebDesigner.Framework.ObjectModel.Core;
using SourceCode.WebDesigner.Framework.ObjectModel.Core.Deployment;

namespace SourceCode.WebDesigner.Framework.ObjectModel.SmartForms
{
    [Component(Category.Common)]
    public class ItemReference
    {
        public ItemReference()
        {
            InitializeComponent();
        }

        /// <summary>
        /// When jsonObject is null the result matches the parameterless constructor: empty lists,
        /// with every other property at its CLR default.
        /// </summary>
        public ItemReference(ComponentController controller, object parent, JObject jsonObject)
        {
            if (jsonObject != null)
            {
                // Reading through dynamic makes a missing key come back as null instead of
                // throwing, which the != null checks below rely on; a found token is converted to
                // the target property's type when it is assigned.
                dynamic json = jsonObject;
                // Each line follows one pattern. For example, a missing name yields
                // GetDefaultValue("name"), which is null because string is a reference type, while
                // a missing primary yields false.
                name = json.name != null ? json.name : GetDefaultValue("name");
                displayName = json.displayName != null ? json.displayName : GetDefaultValue("displayName");
                smartObjectName = json.smartObjectName != null ? json.smartObjectName : GetDefaultValue("smartObjectName");
                smartObjectDisplayName = json.smartObjectDisplayName != null ? json.smartObjectDisplayName : GetDefaultValue("smartObjectDisplayName");
                smartObjectID = json.smartObjectID != null ? json.smartObjectID : GetDefaultValue("smartObjectID");
                smartObjectSourceID = json.smartObjectSourceID != null ? json.smartObjectSourceID : GetDefaultValue("smartObjectSourceID");
                smartObjectMethodName = json.smartObjectMethodName != null ? json.smartObjectMethodName : GetDefaultValue("smartObjectMethodName");
                smartObjectMethodDisplyName = json.smartObjectMethodDisplyName != null ? json.smartObjectMethodDisplyName : GetDefaultValue("smartObjectMethodDisplyName");
                smartObjectMehtodType = json.smartObjectMehtodType != null ? json.smartObjectMehtodType : GetDefaultValue("smartObjectMehtodType");
                viewName = json.viewName != null ? json.viewName : GetDefaultValue("viewName");
                viewDisplayName = json.viewDisplayName != null ? json.viewDisplayName : GetDefaultValue("viewDisplayName");
                viewID = json.viewID != null ? json.viewID : GetDefaultValue("viewID");
                viewType = json.viewType != null ? json.viewType : GetDefaultValue("viewType");
                instanceId = json.instanceId != null ? json.instanceId : GetDefaultValue("instanceId");
                primary = json.primary != null ? json.primary : GetDefaultValue("primary");
                mappingType = json.mappingType != null ? json.mappingType : GetDefaultValue("mappingType");
                mappingTypeDisplayName = json.mappingTypeDisplayName != null ? json.mappingTypeDisplayName : GetDefaultValue("mappingTypeDisplayName");
                location = json.location != null ? json.location : GetDefaultValue("location");
                // A present token must be a JSON array, since the cast to JArray throws for any
                // other token type; a missing key gives a new empty list rather than null.
                objectTypes = json.objectTypes != null ? ((JArray)json.objectTypes).ToObject<List<string>>() : new List<string>();
                objectNames = json.objectNames != null ? ((JArray)json.objectNames).ToObject<List<string>>() : new List<string>();
                serviceTypes = json.serviceTypes != null ? ((JArray)json.serviceTypes).ToObject<List<string>>() : new List<string>();
                disabled = json.disabled != null ? json.disabled : GetDefaultValue("disabled");
                mapped = json.mapped != null ? json.mapped : GetDefaultValue("mapped");
                startMode = json.startMode != null ? json.startMode : GetDefaultValue("startMode");
                primaryReference = json.primaryReference != null ? json.primaryReference : GetDefaultValue("primaryReference");
            }
            else
                InitializeComponent();
        }

        private void InitializeComponent()
        {
            objectTypes = new List<string>();
            objectNames = new List<string>();
            serviceTypes = new List<string>();
        }

        /// <summary>
        /// Looks up the public property by its exact name, so propName must match a property
        /// declared here; otherwise GetProperty returns null and reading PropertyType throws.
        /// </summary>
        private object GetDefaultValue(string propName)
        {
            var propType = GetType().GetProperty(propName).PropertyType;
            // Value types get their zero value from Activator.CreateInstance, so bool gives false;
            // reference types such as string get null.
            if (propType.IsValueType)
                return System.Activator.CreateInstance(propType);
            else
                return null;
        }

        public string name { get; set; }

        public string displayName { get; set; }

        public string smartObjectName { get; set; }

        public string smartObjectDisplayName { get; set; }

        public string smartObjectID { get; set; }

        public string smartObjectSourceID { get; set; }

        public string smartObjectMethodName { get; set; }

        public string smartObjectMethodDisplyName { get; set; }

        public string smartObjectMehtodType { get; set; }

        public string viewName { get; set; }

        public string viewDisplayName { get; set; }

        public string viewID { get; set; }

        public string viewType { get; set; }

        public string instanceId { get; set; }

        public bool primary { get; set; }

        public MappingTypes mappingType { get; set; }

        public string mappingTypeDisplayName { get; set; }

        public Location location { get; set; }

        public List<string> objectTypes { get; set; }

        public List<string> objectNames { get; set; }

        public List<string> serviceTypes { get; set; }

        public bool disabled { get; set; }

        public bool mapped { get; set; }

        public string startMode { get; set; }

        public string primaryReference { get; set; }
    }
}
