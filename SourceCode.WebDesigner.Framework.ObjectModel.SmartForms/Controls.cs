/*
 * Holds the list of Control items for this part of the form model. The parameterless constructor
 * starts it empty, and the JSON constructor has the ComponentController build it from the JSON
 * object's "collection" member. GetDefaultValue finds a property by name through reflection.
 */
using SourceCode.WebDesigner.Framework.ObjectModel.Core;
using SourceCode.WebDesigner.Framework.ObjectModel.Core.Collections;
using SourceCode.WebDesigner.Framework.ObjectModel.Core.Deployment;
using System;

namespace SourceCode.WebDesigner.Framework.ObjectModel.SmartForms
{
    [Component(0)]
    public class Controls
    {
        #region Constructors

        public Controls()
        {
            InitializeComponent();
        }

        public Controls(ComponentController controller, dynamic parent, Newtonsoft.Json.Linq.JObject jsonObject)
        {
            // Without JSON the list still starts empty rather than null, the same as with the
            // parameterless constructor.
            if (jsonObject != null)
                this.collection = controller.CreateVariantList<Control>(this, ((dynamic)jsonObject).collection);
            else
                InitializeComponent();
        }

        #endregion Constructors

        #region Public Properties

        public VariantListCollection<Control> collection {
            get;
            set;
        }

        #endregion Public Properties

        #region Private Methods

        private object GetDefaultValue(string propName)
        {
            Type type = GetType().GetProperty(propName).PropertyType;

            // Value types get their zero value, for example 0 for an int property, and reference
            // types get null.
            if (type.IsValueType)
                return Activator.CreateInstance(type);

            return null;
        }

        private void InitializeComponent()
        {
            this.collection = new VariantListCollection<Control>();
        }

        #endregion Private Methods
    }
}
