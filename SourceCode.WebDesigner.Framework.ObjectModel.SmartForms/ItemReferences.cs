/*
 * Holds a list of ItemReference entries. The list is either built from the "collection" member of
 * a JSON object through a ComponentController or starts out empty.
 */
using System;
using System.ComponentModel;
using Newtonsoft.Json.Linq;
using SourceCode.WebDesigner.Framework.ObjectModel.Core;
using SourceCode.WebDesigner.Framework.ObjectModel.Core.Collections;
using SourceCode.WebDesigner.Framework.ObjectModel.Core.Deployment;

namespace SourceCode.WebDesigner.Framework.ObjectModel.SmartForms
{
    [Component()]
    public class ItemReferences
    {
        #region " CONSTRUCTORS "

        public ItemReferences()
        {
            // This call is required by the component designer.
            InitializeComponent();
        }

        public ItemReferences(ComponentController controller, dynamic parent, JObject jsonObject)
        {
            if ((jsonObject != null))
            {
                // The early return skips InitializeComponent, so the list is whatever the
                // controller builds from the JSON's "collection" member.
                collection = controller.CreateVariantList < ItemReference>(this, ((dynamic)jsonObject).collection);

                return;
            }
            
            // This call is required by the component designer.
            InitializeComponent();
        }

        #endregion

        #region " COMPONENT STUFF "

        #region  [ PROPERTIES ]
        
        public VariantListCollection<ItemReference> collection { get; set; }

        #endregion

        #endregion

        #region " METHODS "

        // Component must implement this to create Defaults
        private void InitializeComponent()
        {
            collection = new VariantListCollection<ItemReference>();

            return;
        }

        // Component must implement this to create Defaults
        private object GetDefaultValue(string propName)
        {
            // A name that matches no public property makes GetProperty return null, so reading
            // PropertyType then throws.
            Type propType = this.GetType().GetProperty(propName).PropertyType;

            if (propType.IsValueType)
            {
                // The default is the type's zero value, for example 0 for int or false for bool;
                // reference types get null.
                return Activator.CreateInstance(propType);
            }
            else
            {
                return null;
            }
        }
        
        #endregion
    }
}
