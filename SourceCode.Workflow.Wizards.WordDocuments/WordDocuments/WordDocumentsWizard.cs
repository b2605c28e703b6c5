/*
 * Runs the Word documents wizard in its execution modes. New and new-delayed runs reuse the event
 * that owns the definition. When there is no such event, they create one bound to the definition
 * and insert it into the parent's event activity at the requested index. Re-execution and delayed
 * execution expect that event to exist already. Three of the four modes then build the page
 * manager from the event's action and record the process before base initialization. Finishing is
 * refused while a page is in error.
 */
using System.Drawing;
using System.Drawing.Design;
using SourceCode.Configuration;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.WordDocuments;
using SourceCode.Workflow.Wizards.Common.Extensions;
using SourceCode.Workflow.Wizards.Common;
using SourceCode.Workflow.Wizards.WordDocuments.Extensions;
using SourceCode.Workflow.Wizards.WordDocuments.WizardPages;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;

namespace SourceCode.Workflow.Wizards.WordDocuments
{
  [ConfigurationName(ConfigurationName)]
  [DisplayName(ResourceBaseName, DisplayResourceName,  typeof(WordDocumentsWizard))]
  [Description(ResourceBaseName, DescriptionResourceName,  typeof(WordDocumentsWizard))]
  [ToolboxBitmap(typeof(WordDocumentsWizard), IconResourceName)]
  public class WordDocumentsWizard : Wizard, IWordDocumentsWizard
  {
    internal const string ConfigurationName = "Word Documents Wizard";
    public const string ResourceBaseName = "SourceCode.Workflow.Wizards.WordDocuments.Resources.WordDocumentsResource";
    private const string DisplayResourceName = "WordDocumentsWizardDisplayName";
    private const string DescriptionResourceName = "WordDocumentsWizardDescription";
    private const string IconResourceName = "Resources.WordDocWizard16.png";

    public WizardPageManager PageManager { get; private set; }
    public WordDocumentsEvent WordDocumentsEvent { get; private set; }

    // Gets the parent process.
    public Authoring.Process ParentProcess { get; private set; }

    public WordDocumentsWizard()
    {
      Definition = new WordDocumentsWizardDefinition();
    }

    public override void InitializeForNewExecution(WizardInitializeArgs e)
    {
      // Null when the definition has no parent or its parent is another type, which leads to a new
      // event being created below.
      WordDocumentsEvent = Definition.Parent as WordDocumentsEvent;

      if (WordDocumentsEvent == null)
      {
        WordDocumentsEvent = new WordDocumentsEvent();
        // Ties the new event to this wizard's definition before it is inserted at e.InsertIndex in
        // the event activity found from e.Parent.
        WordDocumentsEvent.WizardDefinition = Definition;
        
        WizardHelper.GetEventActivity(e.Parent).Events.Insert(e.InsertIndex, WordDocumentsEvent);
      }

      PageManager = new WordDocumentsWizardPageManager(this, WordDocumentsEvent.Action);
      ParentProcess = e.GetProcess();

      base.InitializeForNewExecution(e);
    }

    public override void InitializeForReExecution(WizardInitializeArgs e)
    {
      // Unlike the new-execution path there is no null fallback, so the event must already exist
      // or the Action access below throws.
      WordDocumentsEvent = Definition.Parent as WordDocumentsEvent;
      PageManager = new WordDocumentsWizardPageManager(this, WordDocumentsEvent.Action);
      ParentProcess = e.GetProcess();

      base.InitializeForReExecution(e);
    }

    public override void InitializeForDelayedExecution(WizardInitializeArgs e)
    {
      WordDocumentsEvent = Definition.Parent as WordDocumentsEvent;
      PageManager = new WordDocumentsWizardPageManager(this, WordDocumentsEvent.Action);
      ParentProcess = e.GetProcess();

      base.InitializeForDelayedExecution(e);
    }

    public override void InitializeForNewDelayedExecution(WizardInitializeArgs e)
    {
      WordDocumentsEvent = Definition.Parent as WordDocumentsEvent;

      if (WordDocumentsEvent == null)
      {
        WordDocumentsEvent = new WordDocumentsEvent();
        WordDocumentsEvent.WizardDefinition = Definition;
        
        WizardHelper.GetEventActivity(e.Parent).Events.Insert(e.InsertIndex, WordDocumentsEvent);
      }

      // Unlike InitializeForNewExecution, no page manager or parent process is set here.
      base.InitializeForNewDelayedExecution(e);
    }

    protected override bool OnFinish(IWizardHostService host)
    {
      var errorPage = WizardHelper.GetErrorPage(Host, Pages);

      // When a page is in error, its validation is run again and the wizard moves back to it,
      // returning false instead of calling the base finish.
      if (errorPage != null)
      {
        (errorPage as BasePage).DoValidation();
        // Make sure the user can see the error
        OnNavigateToPage(errorPage, Direction.Backwards);

        return false;
      }

      return base.OnFinish(host);
    }
  }
}
