/*
 * Declares a registered property wizard that shows a single ConfigureDestQueuesPage for its parent
 * object. Initialize adds that page only when the parent is a persistable container. Execute
 * records the host service before handing on to the base class, so WizardHost stays null until
 * Execute has been called.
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
    [ConfigurationName("38E44FD1-D397-4a4a-A4E9-ED529F6D3E69", LicensedComponentType.Process)]
    public class InteropDestinationQueuePropertyWizard : PropertyWizard
    {
        private IWizardHostService _wizardHost;

        public InteropDestinationQueuePropertyWizard()
        {
            // Every instance starts with an interop definition, so the Definition getter returns
            // non-null until another type is assigned.
            Definition = new InteropPropertyWizardDefinition();
        }

        public override void Initialize(WizardInitializeArgs e)
        {
            base.Initialize(e);

            // If the parent is not a persistable container, no page is added.
            PersistableContainerObject pco = e.Parent as PersistableContainerObject;
            if (pco != null)
            {
                Pages.Add(new ConfigureDestQueuesPage(pco));
            }
        }

        public override void Execute(IWizardHostService host)
        {
            _wizardHost = host;
            base.Execute(host);
        }

        /// <summary>
        /// Hides the base property with a typed view. The getter yields null if the base holds any
        /// other definition type.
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
