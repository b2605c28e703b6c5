using SourceCode.WebDesigner.Framework.ObjectModel.Core.Collections;
using SourceCode.WebDesigner.Framework.ObjectModel.Core.Deployment;
using System;
using SourceCode.WebDesigner.Framework.ObjectModel.Core;
using Newtonsoft.Json.Linq;

namespace SourceCode.WebDesigner.Framework.ObjectModel.SmartForms
{
    [Component]
    public class Rules
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Rules"/> class.
        /// </summary>
        public Rules()
        {
            // An empty list is created, so collection is not null after construction.
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Rules"/> class.
        /// </summary>
        /// <param name="controller">The controller.</param>
        /// <param name="parent">The parent.</param>
        /// <param name="jsonObject">The json object.</param>
        public Rules(ComponentController controller, object parent, JObject jsonObject)
        {
            if (jsonObject != null)
            {
                // Parent is not used; the list is built from the JSON "collection" member with
                // this instance as owner.
                this.collection = controller.CreateVariantList<Rule>(this, ((dynamic)jsonObject).collection);
                // A missing or null flag falls back to the property type's default; for bool that
                // is false. The dynamic result is converted to bool at run time when assigned.
                this.k2FormGeneration = ((dynamic)jsonObject).k2FormGeneration != null ? ((dynamic)jsonObject).k2FormGeneration : GetDefaultValue("k2FormGeneration");
            }
            else InitializeComponent();
        }

        #endregion

        #region Properties

        public VariantListCollection<Rule> collection { get; set; }
        public bool k2FormGeneration { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            this.collection = new VariantListCollection<Rule>();
        }

        /// <summary>
        /// Gets the default value.
        /// </summary>
        /// <param name="propName">Name of the property.</param>
        /// <returns></returns>
        private object GetDefaultValue(string propName)
        {
            // The name must match a public property of this type, or GetProperty returns null and
            // the access throws.
            Type propType = this.GetType().GetProperty(propName).PropertyType;
            // Value types get their zero value, such as false for bool; reference types get null.
            return (propType.IsValueType) ? Activator.CreateInstance(propType) : null;
        }

        #endregion
    }
}
