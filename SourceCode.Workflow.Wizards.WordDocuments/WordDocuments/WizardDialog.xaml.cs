/*
 * Declares what a Word documents wizard exposes: the event being edited, its page manager and the
 * parent process, each read-only.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using SourceCode.Workflow.Wizards.WordDocuments.WizardPages;
using SourceCode.Workflow.Design.WordDocuments;
using SourceCode.Workflow.Wizards.WordDocuments.Controls;
using SourceCode.Workflow.Wizards.WordDocuments.Extensions;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.Wizards.Validation;
using SourceCode.Workflow.Wizards.Common;

namespace SourceCode.Workflow.Wizards.WordDocuments
{
	public interface IWordDocumentsWizard
	{
		WordDocumentsEvent WordDocumentsEvent { get; }
		WizardPageManager PageManager { get; }
		Authoring.Process ParentProcess { get; }
	}
}
