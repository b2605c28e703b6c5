/*
 * Declares a property wizard definition that adds no state or behaviour of its own. Both
 * constructors and Dispose pass straight through to PropertyWizardDefinition, and the image
 * attribute on the class ties it to the DataMappingsIcon resource type.
 */
using System;
using SourceCode.Configuration;
using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.Framework.Serialization;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design.DataEvent
{
	[K2ImageAttribute(typeof(SourceCode.Workflow.Design.DataEvent.Resources.DataMappingsIcon))]
	public class DataEventPropertyWizardDefinition : PropertyWizardDefinition
	{
		#region Constructors

		public DataEventPropertyWizardDefinition()
		{
		}

		public DataEventPropertyWizardDefinition(PropertyWizardElement registeredPropertyWizard)
			: base(registeredPropertyWizard)
		{
		}

		#endregion

		#region IDisposable Members

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		#endregion
	}
}
