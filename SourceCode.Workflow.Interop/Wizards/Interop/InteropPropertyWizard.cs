/*
 * Declares a registered property wizard whose only page is a WelcomePage for its parent object.
 * Initialize adds that page only when the parent is a persistable container. Execute stores the
 * host service before handing on to the base class, so WizardHost returns null until Execute has
 * been called.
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
    [ConfigurationName("FD304E5B-4814-4803-A31D-43681865A3E5", LicensedComponentType.Process)]
    public class InteropPropertyWizard : PropertyWizard
    {
        private IWizardHostService _wizardHost;

        public InteropPropertyWizard()
        {
            // Gives every instance an interop definition from the start, so the typed getter
            // returns non-null until something else is assigned.
            Definition = new InteropPropertyWizardDefinition();
        }

        public override void Initialize(WizardInitializeArgs e)
        {
            base.Initialize(e);

            // If the parent is not a persistable container, no WelcomePage is added.
            PersistableContainerObject pco = e.Parent as PersistableContainerObject;
            if (pco != null)
            {
                Pages.Add(new WelcomePage(pco));
            }
        }

        public override void Execute(IWizardHostService host)
        {
            _wizardHost = host;
            base.Execute(host);
        }

        /// <summary>
        /// Hides the base property with a typed view. The getter yields null when the base holds
        /// another definition type.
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
