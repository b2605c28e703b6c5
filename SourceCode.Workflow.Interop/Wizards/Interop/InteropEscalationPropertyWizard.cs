/*
 * Declares a registered property wizard that shows a single ConfigureEscalationsPage for its
 * parent object. Initialize adds that page only when the parent is a persistable container.
 * Execute stores the host service before handing on to the base class, so WizardHost stays null
 * until then.
 */
using SourceCode.Configuration;
using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.Workflow.Design.Interop;
using SourceCode.Workflow.WizardFramework;
using interoppage = SourceCode.Workflow.Interop.Wizards.Interop;

namespace SourceCode.Workflow.Wizards.Interop
{
    /// <summary>
    /// The attribute gives the configuration name this wizard is registered under and marks it as a
    /// Process licensed component.
    /// </summary>
    [ConfigurationName("DFA464B7-7033-455f-BD92-339268EE16A8", LicensedComponentType.Process)]
    public class InteropEscalationPropertyWizard : PropertyWizard
    {
        private IWizardHostService _wizardHost;

        public InteropEscalationPropertyWizard()
        {
            // Starts every instance with an interop definition, so the typed Definition getter
            // returns non-null until something else is assigned.
            Definition = new InteropPropertyWizardDefinition();
        }

        public override void Initialize(WizardInitializeArgs e)
        {
            base.Initialize(e);

            // If the parent is not a persistable container, the wizard gets no page from here.
            PersistableContainerObject pco = e.Parent as PersistableContainerObject;
            if (pco != null)
            {
                Pages.Add(new ConfigureEscalationsPage(pco));
            }
        }

        public override void Execute(IWizardHostService host)
        {
            _wizardHost = host;
            base.Execute(host);
        }

        /// <summary>
        /// Hides the base property with a typed view. The getter yields null if the base holds a
        /// definition of another type.
        /// </summary>
        public new InteropPropertyWizardDefinition Definition
        {
            get
            {
                return base.Definition as InteropPropertyWizardDefinition;
            }
            set
            {
                base.Definition = value;
            }
        }

        /// <summary>
        /// Null until Execute has run.
        /// </summary>
        internal IWizardHostService WizardHost
        {
            get
            {
                return _wizardHost;
            }
        }
    }


}
