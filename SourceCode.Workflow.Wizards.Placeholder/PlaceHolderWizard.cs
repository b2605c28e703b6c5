using System.Drawing;
using SourceCode.Framework;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.Design.Placeholder;
using SourceCode.Workflow.Authoring;
using SourceCode.Configuration;

namespace SourceCode.Workflow.Wizards.Placeholder
{
    /// <summary>
    /// This wizard creates a Placehoder event.
    /// </summary>
    [DisplayName("SourceCode.Workflow.Wizards.Placeholder.Properties.Resources", "PlaceHolderDisplayName", typeof(PlaceHolderWizard))]
    [Description("SourceCode.Workflow.Wizards.Placeholder.Properties.Resources", "PlaceHolderDescription", typeof(PlaceHolderWizard))]
    [ToolboxBitmap(typeof(PlaceHolderWizard), "Resources.PlaceHolder16.ico")]
    [ConfigurationName("Placeholder Event Wizard")]
    public class PlaceHolderWizard : Wizard
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PlaceHolderWizard" /> class.
        /// </summary>
        public PlaceHolderWizard()
        {
            this.Definition = new PlaceholderWizardDefinition();
        }

        /// <summary>
        /// Wizard initialization logic needed by both execution modes.
        /// </summary>
        private void OnInitialize(WizardInitializeArgs e)
        {
            var placeholder = new PlaceholderEvent();
            // Storing this wizard's definition on the event keeps the link the placeholder needs
            // to be filled in later.
            placeholder.WizardDefinition = this.Definition;
            // The placeholder is inserted at e.InsertIndex, so it takes the position chosen in the
            // designer and later events shift down by one; an index outside the event list makes
            // Insert throw.
            WizardHelper.GetEventActivity(e.Parent).Events.Insert(e.InsertIndex, placeholder);
        }

        /// <summary>Initializes a new execution for this wizard, the results of which are never saved to the model when done.</summary>
        public override void InitializeForNewDelayedExecution(WizardInitializeArgs e)
        {
            // The placeholder is added before the base call runs, so the base initialization sees
            // the activity with the new event already in place.
            OnInitialize(e);
            base.InitializeForNewDelayedExecution(e);
        }

        /// <summary>Execute this wizard, the results of which are immediatly saved to the model.</summary>
        public override void InitializeForNewExecution(WizardInitializeArgs e)
        {
            OnInitialize(e);
            base.InitializeForNewExecution(e);
        }
    }
}
