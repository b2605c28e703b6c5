/*
 * Wizard definition for the Active Directory event that adds an AdvancedMode flag, which is saved
 * with the wizard and carried into clones.
 */
using System.Windows;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Framework.Design;
using SourceCode.Workflow.Design.Common.Extensions;

namespace SourceCode.Workflow.Design.ActiveDirectory
{
    [K2Image(typeof(ActiveDirectoryEventImage32))]
    public class ActiveDirectoryWizardDefinition : WizardDefinition
    {
        private bool _advancedMode;
        public string StrAdvancedMode = "AdvancedMode";

        public bool AdvancedMode
        {
            get { return _advancedMode; }
            set { OnNotifyPropertyChanged(StrAdvancedMode, ref _advancedMode, value); }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            // Stored only when true, so a false flag leaves no key in the saved content.
            content.SetPropertyIfTrue(StrAdvancedMode, AdvancedMode);
            base.OnSave(content);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            AdvancedMode = content.GetBoolIfPresent(StrAdvancedMode);
            
            base.OnLoad(content);
        }

        public override T Clone<T>()
        {
            // The base clone is requested as this type so that the flag can be set on it before it
            // is returned as T.
            var clone = base.Clone<ActiveDirectoryWizardDefinition>();
            clone.AdvancedMode = _advancedMode;
            return clone as T;
        }
    }
}
