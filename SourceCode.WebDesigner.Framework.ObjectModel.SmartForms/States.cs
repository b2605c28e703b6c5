/*
 * Wraps a list of State records, built from the JSON object's collection field or started empty.
 * With JSON, the controller builds the list and this object is passed to it; with null JSON,
 * InitializeComponent runs instead.
 */
using System;
using SourceCode.WebDesigner.Framework.ObjectModel.Core;
using SourceCode.WebDesigner.Framework.ObjectModel.Core.Collections;
using SourceCode.WebDesigner.Framework.ObjectModel.Core.Deployment;
using Newtonsoft.Json.Linq;

namespace SourceCode.WebDesigner.Framework.ObjectModel.SmartForms
{
	[Component(ComponentType.Action)]
	public class States
	{
		#region Constructors
		
		public States()
		{
			InitializeComponent();
		}
		
		public States(ComponentController controller, object parent, JObject jsonObject)
		{
			if (jsonObject != null)
			{
				dynamic json = jsonObject;

				collection = controller.CreateVariantList<State>(this, json.collection);
			}
            else
            {
                InitializeComponent();
            }
		}

        #endregion Constructors

        #region Private Methods
        /// <summary>
        /// Sets an empty list, so callers of the parameterless constructor can add states without a
        /// null check.
        /// </summary>
        private void InitializeComponent()
		{
			// Constructor Logic
			collection = new VariantListCollection<State>();
		}

		private object GetDefaultValue(string propName)
		{
			var type = GetType().GetProperty(propName).PropertyType;
			return type.IsValueType ? Activator.CreateInstance(type) : null;
		}
		#endregion Private Methods

		#region Properties
		public VariantListCollection<State> collection { get; set; }
		#endregion
	}
}
