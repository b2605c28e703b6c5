/*
 * Defines a view model that is built either empty or from a JSON object through a
 * ComponentController, a wrapper holding a list of views, and several enums. When JSON is given,
 * View copies name and displayName and takes its Controls either from the controller or from a new
 * Controls built from that JSON. Views hands its collection JSON to the controller to build the
 * list. Without JSON, both types create empty children instead.
 */
using System;
using System.ComponentModel;
using Newtonsoft.Json.Linq;
using SourceCode.WebDesigner.Framework.ObjectModel.Core;
using SourceCode.WebDesigner.Framework.ObjectModel.Core.Collections;
using SourceCode.WebDesigner.Framework.ObjectModel.Core.Deployment;
using SourceCode.WebDesigner.Framework.ObjectModel.Core.Extensions;
using SourceCode.WebDesigner.Framework.ObjectModel.Workflow;

namespace SourceCode.WebDesigner.Framework.ObjectModel.SmartForms
{
	[Component]
	public class View
	{
		public View()
		{
			this.InitializeComponent();
		}

		public View(ComponentController controller, object parent, JObject jsonObject)
		{
			if (jsonObject != null)
			{
				dynamic json = jsonObject;
                // A missing name or displayName falls back to GetDefaultValue, which yields null
                // for these string properties.
                this.name = json.name != null ? json.name : this.GetDefaultValue(nameof(name));
                this.displayName = json.displayName != null ? json.displayName : this.GetDefaultValue(nameof(displayName));
				// A positive id makes the controller supply the Controls object through GetObject;
				// zero or less builds a new Controls from the same JSON.
				int controlsId = controller.GetComponentId(json.controls, typeof(Controls));
				if (controlsId > 0)
				{
					this.controls = controller.GetObject<Controls>(this, json.controls, controlsId);
				}
				else
				{
					this.controls = new Controls(controller, this, json.controls);
				}
			}
			else
			{
				this.InitializeComponent();
			}
		}

		private void InitializeComponent()
		{
			this.controls = new Controls();
		}

	    public string name { get; set; }
        public string displayName { get; set; }
		public Controls controls { get; set; }
		
		
		/// <summary>
		/// Looks the property up by name through reflection and returns a new default instance for
		/// value types and null for reference types.
		/// </summary>
		private object GetDefaultValue(string propName)
		{
			Type propType = this.GetType().GetProperty(propName).PropertyType;

			if (propType.IsValueType)
			{
				return Activator.CreateInstance(propType);
			}

			return null;
		}
    }

	[Component]
	public class Views
	{
		public Views()
		{
			this.InitializeComponent();
		}

		public Views(ComponentController controller, object parent, JObject jsonObject)
		{
			if (jsonObject != null)
			{
				dynamic json = jsonObject;
				this.collection = controller.CreateVariantList<View>(this, json.collection);
			}
			else
			{
				this.InitializeComponent();
			}
		}

		private void InitializeComponent()
		{
			this.collection = new VariantListCollection<View>();
		}

	    public VariantListCollection<View> collection { get; set; }
		
		
		private object GetDefaultValue(string propName)
		{
			Type propType = this.GetType().GetProperty(propName).PropertyType;

			if (propType.IsValueType)
			{
				return Activator.CreateInstance(propType);
			}

			return null;
		}
    }

    public enum ActionType
    {
        StartWorkflow = 1,
        OpenWorklistItem = 2,
        Handler = 3,
        Other = 5,
        /// <summary>
        /// Else is 4 and Other is 5, so numeric order differs from declaration order.
        /// </summary>
        Else = 4
    }

    public enum Location
    {
        Form = 1,
        Workflow = 2
    }

    public enum HandlerType
    {
        If = 0,
        Else = 1,
        Error = 2,
        ForEach = 3
    }

    public enum MappingTypes
    {
        Create = 1,
        UseExisting = 2,
        DoNotCreate = 3,
        Keep = 4,
        Remove = 5
    }
}
