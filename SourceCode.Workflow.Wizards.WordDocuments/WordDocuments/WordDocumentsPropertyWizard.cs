/*
 * Property-editing wizard for an existing Word documents event. It takes the event from the
 * initialize arguments' parent, builds the page manager from the event's action, records the
 * process and opens on the welcome page.
 */
using System.ComponentModel.Design;
using System.Drawing.Design;
using SourceCode.Configuration;
using SourceCode.Framework;
using SourceCode.Workflow.Design.WordDocuments;
using SourceCode.Workflow.Wizards.Common.Extensions;
using SourceCode.Workflow.Wizards.WordDocuments.WizardPages;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.Wizards.Common;

namespace SourceCode.Workflow.Wizards.WordDocuments
{
  [ConfigurationName(ConfigurationName)]
  [DisplayName(WordDocumentsWizard.ResourceBaseName, DisplayNameResource,  typeof(WordDocumentsPropertyWizard))]
  public class WordDocumentsPropertyWizard : PropertyWizard, IWordDocumentsWizard
  {
    private const string DisplayNameResource = "WordDocumentsPropertyWizardDisplayName";
    private const string ConfigurationName = "WordDocuments Property Wizard";

    public WordDocumentsPropertyWizard()
    {
       // Definition is set at construction, so it exists before Initialize runs.
       Definition = new WordDocumentsPropertyWizardDefinition();
    }

    public WizardPageManager PageManager { get; private set; }
    
    public WordDocumentsEvent WordDocumentsEvent { get; private set; }

    // Gets the parent process.
    public Authoring.Process ParentProcess { get; private set; }

    public override void Initialize(WizardInitializeArgs e)
    {
      // A direct cast, so a parent that is not a WordDocumentsEvent throws InvalidCastException
      // here rather than leaving the property null.
      WordDocumentsEvent = (WordDocumentsEvent)e.Parent;
      PageManager = new WordDocumentsWizardPageManager(this, WordDocumentsEvent.Action);
      ParentProcess = e.GetProcess();
      //Set startup page
      StartupPage = Pages.GetPage<WelcomePage>();

      // Base initialization runs last, after the event, page manager, process and startup page are
      // set.
      base.Initialize(e);
    }
  }
}
