/*
 * Holds one state's id, name and isBase flag, read from a JSON object or left at defaults. Each
 * field missing from the JSON falls back to GetDefaultValue; the controller and parent arguments
 * go unused.
 */
using System;
using SourceCode.WebDesigner.Framework.ObjectModel.Core;
using SourceCode.WebDesigner.Framework.ObjectModel.Core.Collections;
using SourceCode.WebDesigner.Framework.ObjectModel.Core.Deployment;
using Newtonsoft.Json.Linq;

namespace SourceCode.WebDesigner.Framework.ObjectModel.SmartForms
{
	[Component(ComponentType.Action)]
	public class State
	{
		#region Constructors
		
		public State()
		{
			InitializeComponent();
		}
		
		public State(ComponentController controller, object parent, JObject jsonObject)
		{
			if (jsonObject != null)
			{
				dynamic json = jsonObject;

				id = ((json.id == null)
					? GetDefaultValue(nameof(id))
					: json.id);

				name = ((json.name == null)
					? GetDefaultValue(nameof(name))
					: json.name);

				isBase = ((json.isBase == null)
					? GetDefaultValue(nameof(isBase))
					: json.isBase);
			}
            else
            {
                InitializeComponent();
            }
		}

        #endregion Constructors

        #region Private Methods
        private void InitializeComponent()
		{
			// Constructor Logic
		}

		/// <summary>
		/// Finds the property by name via reflection, so propName must name a public property;
		/// value types such as bool yield false, reference types such as string yield null.
		/// </summary>
		private object GetDefaultValue(string propName)
		{
			var type = GetType().GetProperty(propName).PropertyType;
			return type.IsValueType ? Activator.CreateInstance(type) : null;
		}
		#endregion Private Methods

		#region Properties
		public string id { get; set; }
		public string name { get; set; }
		public bool isBase { get; set; }
		#endregion
	}
}
