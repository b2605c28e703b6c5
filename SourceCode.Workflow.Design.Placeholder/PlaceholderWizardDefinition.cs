/*
 * Declares the placeholder event's wizard definition, which shares the event's icon type and
 * passes all construction to its base class.
 */
using SourceCode.Framework;
using System.Windows;
using SourceCode.Configuration;

namespace SourceCode.Workflow.Design.Placeholder
{
	[SourceCode.Framework.Design.K2ImageAttribute(typeof(PlaceholderEventIcon))]
	public class PlaceholderWizardDefinition: WizardDefinition
	{
		public PlaceholderWizardDefinition() : base () {}

		/// <summary>
		/// Hands the given element unchanged to the base constructor.
		/// </summary>
		public PlaceholderWizardDefinition(WizardElement element) : base(element) {}
	}
}
