/*
 * Sets up a Word Documents wizard page and passes its work on to its child controls. On plugin
 * context, each K2TextBox and K2ComboBox child that has a context browser button gets the same
 * list of field-part filters and a context service. DoValidation first runs each registered
 * K2TextBoxValidator, then validates each IDataControl child that is not collapsed, then runs the
 * base check. Resource, load and save calls go to every IDataControl child, and the order differs
 * per call: InitializeData runs the children before the base, while SaveData runs the base before
 * the children.
 */
using SourceCode.Framework;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.WordDocuments;
using SourceCode.Workflow.Design.WordDocuments.Validation;
using SourceCode.Workflow.Wizards.Common;
using SourceCode.Workflow.Wizards.SharePoint.Common;
using SourceCode.Workflow.Wizards.Validation;
using SourceCode.Workflow.Wizards.WordDocuments.Controls;
using SourceCode.Workflow.Wizards.WordDocuments.Extensions;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SourceCode.Workflow.Wizards.Common.Extensions;
using ValidationResult = SourceCode.Workflow.Design.WordDocuments.Validation.ValidationResult;

namespace SourceCode.Workflow.Wizards.WordDocuments.WizardPages
{
    public class WordDocumentsEventPage : BasePage
    {
        /// <summary>
        /// Keyed by string and empty after construction, so DoValidation checks only the validators
        /// that other code adds here; with no entries, only child controls and the base are
        /// validated.
        /// </summary>
        public Dictionary<string, K2TextBoxValidator> Validators { get; private set; }

        public WordDocumentsEventPage(WordDocumentsEvent wdEvent)
            : base(wdEvent)
        {
            Validators = new Dictionary<string, K2TextBoxValidator>();
        }

        /// <summary>
        /// Gives the page a newly constructed WordDocumentsEvent for callers that have none.
        /// </summary>
        public WordDocumentsEventPage()
            : this(new WordDocumentsEvent())
        {
        }

        public WordDocumentsEvent WordDocumentsEvent
        {
            // The cast throws if DataObject holds anything other than a WordDocumentsEvent.
            get { return (WordDocumentsEvent)this.DataObject; }
        }

        protected override void OnSetPluginContext()
        {
            //setup txt controls
            foreach (K2TextBox control in this.GetLocigalChildElements<K2TextBox>())
            {
                // A text box whose context button is not found gets no filter and no context
                // service, and keeps plain text input.
                Button btn = control.FindContextButton(this);
                if (btn != null)
                {
                    control.ContextBrowserButton = btn;
                    control.FieldPartFilter = new[] { typeof(ValueTypePart), typeof(DataFieldPart), typeof(XmlFieldPart), typeof(SourceCode.Workflow.Functions.Design.FunctionFieldPart), typeof(WorkflowContextFieldPart), typeof(SmartObjectFieldPart), typeof(ArtifactLibraryFieldPart) };
                    // Only the text box named "txtSharePointSiteUrl" passes the SharePointURL
                    // settings type to its context service; all other text boxes use the plain
                    // wizard context.
                    if (control.Name == "txtSharePointSiteUrl")
                        control.AddContextService(this.Wizard, typeof(Design.EnvironmentSettings.SharePointURL));
                    else
                        control.AddContextService(this.Wizard);
                }
            }

            //setup combo controls
            foreach (K2ComboBox control in this.GetLocigalChildElements<K2ComboBox>())
            {
                Button btn = control.FindContextButton(this);
                if (btn != null)
                {
                    control.ContextBrowserButton = btn;
                    control.AddFieldPartFilters(new[] { typeof(ValueTypePart), typeof(DataFieldPart), typeof(XmlFieldPart), typeof(SourceCode.Workflow.Functions.Design.FunctionFieldPart), typeof(WorkflowContextFieldPart), typeof(SmartObjectFieldPart), typeof(ArtifactLibraryFieldPart) });
                    control.AddContextService(this.Wizard);
                }
            }

            // The base runs only after every child control has been wired.
            base.OnSetPluginContext();
        }

        public override void DoValidation()
        {
            foreach (KeyValuePair<string, K2TextBoxValidator> item in Validators)
            {
                ValidationResult result = item.Value.Validate();
                if (!result.Succeeded)
                {
                    // A failure only ever sets IsValid to false and never back to true, and each
                    // failing validator shows its own error, not just the first.
                    this.IsValid = false;

                    ShowK2Error(item.Value.Control, result.Message);
                }
            }

            // fallback validation interface for controls deriving from UserControl
            foreach (IDataControl c in GetDataControls())
            {
                // Collapsed controls are skipped, so fields hidden this way do not block the page;
                // controls that are Hidden but not Collapsed are still validated.
                if (((UserControl)c).Visibility != System.Windows.Visibility.Collapsed)
                    c.DoValidation();
            }

            base.DoValidation();
        }

        protected override void InitializeResources()
        {
            base.InitializeResources();
            // The ResManager is set after the base call and before any child initializes its
            // resources.
            this.ResManager = new SourceCode.Workflow.WizardFramework.Localization.ResManager("SourceCode.Workflow.Wizards.WordDocuments.Resources.WordDocumentsResource");
            this.ResManager.InitializeResources(this);
            foreach (IDataControl c in GetDataControls())
            {
                c.InitializeResources();
            }
        }

        /// <summary>
        /// Saves the data.
        /// </summary>
        public override void SaveData()
        {
            // The base saves first, so the child controls write their values last.
            base.SaveData();

            foreach (IDataControl c in GetDataControls())
            {
                c.SaveData();
            }
        }

        /// <summary>
        /// Initializes the data.
        /// </summary>
        public override void InitializeData()
        {
            foreach (IDataControl c in GetDataControls())
            {
                // The children load their values before the base initializes.
                c.InitializeData();
            }

            base.InitializeData();
        }

        protected IEnumerable<IDataControl> GetDataControls()
        {
            // The results are produced lazily, so each call scans the logical child tree again and
            // picks up controls added since the last call.
            foreach (IDataControl c in this.GetLocigalChildElements<IDataControl>())
            {
                yield return c;
            }
        }
    }
}
