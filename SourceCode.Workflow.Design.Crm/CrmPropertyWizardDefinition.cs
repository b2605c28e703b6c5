using SourceCode.Configuration;
using SourceCode.Framework.Design;

namespace SourceCode.Workflow.Design.Crm
{
	/// <summary>
	/// The CRM Property Wizard Definition
	/// </summary>
	[K2Image(typeof(CrmEventIcon))]
	public class CrmPropertyWizardDefinition : SourceCode.Framework.PropertyWizardDefinition
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CrmPropertyWizardDefinition"/> class.
		/// </summary>
		public CrmPropertyWizardDefinition() : base()
		{

		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CrmPropertyWizardDefinition"/> class.
		/// </summary>
		/// <param name="registeredPropertyWizard">The registered property wizard.</param>
		public CrmPropertyWizardDefinition(PropertyWizardElement registeredPropertyWizard)
			: base(registeredPropertyWizard)
		{

		}
	}
}
