/*
 * Wizard definition for the process settings that carries only a RunAdvanced flag. The flag is set
 * through OnNotifyPropertyChanged, persisted when true and copied to clones.
 */
using SourceCode.Framework;
using SourceCode.Framework.Design;

namespace SourceCode.Workflow.Design.ProcessApproval
{
    [K2ImageAttribute(typeof(ProcessSettingsIcon))]
    public class ProcessSettingsWizardDefinition : WizardDefinition
    {
        private const string PropertyRunAdvanced = "RunAdvanced";

        private bool _runAdvanced;
        public bool RunAdvanced
        {
            get { return _runAdvanced; }
            set
            {
                OnNotifyPropertyChanged(PropertyRunAdvanced, ref _runAdvanced, value);
            }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            // Only true values are written, so a stored false and a missing property load the same
            // way.
            if (this.RunAdvanced)
            {
                content.SetProperty(PropertyRunAdvanced, _runAdvanced);
            }
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty(PropertyRunAdvanced))
            {
                // The value goes through the property setter and its OnNotifyPropertyChanged call,
                // not straight into the field.
                RunAdvanced = content.GetPropertyAsBoolean(PropertyRunAdvanced);
            }
        }

        public override T Clone<T>()
        {
            ProcessSettingsWizardDefinition newItem = base.Clone<ProcessSettingsWizardDefinition>();
            newItem.RunAdvanced = this.RunAdvanced;
            // The as cast yields null when T does not fit a ProcessSettingsWizardDefinition.
            return newItem as T;
        }
    }
}
