/*
 * Property wizard definition with one RunAdvanced flag. The flag is set through
 * OnNotifyPropertyChanged, saved only when true, read back when present and copied onto clones.
 */
using SourceCode.Framework;
using SourceCode.Framework.Design;

namespace SourceCode.Workflow.Design.ProcessApproval
{
    [K2ImageAttribute(typeof(DeployProcessIcon))]
    public class DeployProcessPropertyWizardDefinition : PropertyWizardDefinition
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
            // A false value is not written, so a later load finds no property and leaves the field
            // at its default of false.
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
            DeployProcessPropertyWizardDefinition newItem = base.Clone<DeployProcessPropertyWizardDefinition>();
            newItem.RunAdvanced = this.RunAdvanced;
            // The as cast gives null when T is a type the new instance cannot be cast to.
            return newItem as T;
        }
    }
}
