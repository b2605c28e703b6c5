namespace SourceCode.WebDesigner.Framework.ObjectModel.SmartForms
{
    using System;
    using Core;
    using Core.Collections;
    using Core.Deployment;

    [Component(ComponentLevel.Package)]
    public class Forms
    {
        public Forms()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor for the de-serializer to instantiate with.
        /// </summary>
        /// <param name="controller">The Controller to which the forms belong.</param>
        /// <param name="parent">The parent of the forms.</param>
        /// <param name="jsonObject">The JSON representation of the collection that should be de-serialized.</param>
        public Forms(ComponentController controller, object parent, global::Newtonsoft.Json.Linq.JObject jsonObject)
        {
            // Should only be called by the de-serializer
            if (jsonObject != null)
            {
                // The saved JSON's "collection" member is read through dynamic binding, so a
                // missing or misnamed member only fails at run time. The controller builds the
                // list with this instance as its owner.
                this.collection = controller.CreateVariantList<Form>(this, ((dynamic)jsonObject).collection);
            }
            else
            {
                // A null JSON object yields the same empty collection as the parameterless
                // constructor, so collection is never left null.
                this.InitializeComponent();
            }
        }

        private void InitializeComponent()
        {
            collection = new VariantListCollection<Form>();
        }

        private object GetDefaultValue(string propName)
        {
            // GetProperty returns null for an unknown name, so a wrong propName throws here.
            Type prop = this.GetType().GetProperty(propName).PropertyType;

            // Value types default to a fresh zeroed instance, for example 0 for int; reference
            // types default to null.
            if (prop.IsValueType)
            {
                return Activator.CreateInstance(prop);
            }
            else
            {
                return null;
            }
        }

        public VariantListCollection<Form> collection { get; set; }
    }
}
