/*
 * Wizard definition that holds a single RunAdvanced flag. The flag is set through
 * OnNotifyPropertyChanged, saved when true, loaded when present and carried over to clones.
 */
using SourceCode.Framework;
using SourceCode.Framework.Design;

namespace SourceCode.Workflow.Design.ProcessApproval
{
    [K2ImageAttribute(typeof(DeployProcessIcon))]
    public class DeployProcessWizardDefinition : WizardDefinition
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
            // Only true is written; loading content that lacks the property keeps the field at
            // false.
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
                RunAdvanced = content.GetPropertyAsBoolean(PropertyRunAdvanced);
            }
        }

        public override T Clone<T>()
        {
            DeployProcessWizardDefinition newItem = base.Clone<DeployProcessWizardDefinition>();
            newItem.RunAdvanced = this.RunAdvanced;
            // Returned through an as cast, which yields null if T does not fit a
            // DeployProcessWizardDefinition.
            return newItem as T;
        }
    }
}
