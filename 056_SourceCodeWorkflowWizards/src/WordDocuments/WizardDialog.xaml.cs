using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using SourceCode.Workflow.Wizards.WordDocuments.WizardPages;
using Header;
using SourceCode.Workflow.Design.WordDocuments;
using SourceCode.Workflow.WizardFramework.Wizards;
using SourceCode.Workflow.Wizards.WordDocuments.Controls;
using SourceCode.Workflow.Wizards.WordDocuments.Extensions;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.K2Designer;
using SourceCode.HostClientAPI;
using SourceCode.Workflow.Wizards.Validation;

namespace SourceCode.Workflow.Wizards.WordDocuments
{
	/// <summary>
	/// Exposes the event being edited, its page manager and its owning process to the wizard pages
	/// and controls.
	/// </summary>
	public interface IWordDocumentsWizard
	{
		WordDocumentsEvent WordDocumentsEvent { get; }
		WizardPageManager PageManager { get; }
		Authoring.Process ParentProcess { get; }
	}
}
