namespace SourceCode.Workflow.Wizards.ActiveDirectory
{
    using System.Collections.Generic;
    using SourceCode.Framework;
    using SourceCode.Workflow.Authoring;
    using SourceCode.Workflow.Design.ActiveDirectory;
    using SourceCode.Workflow.Wizards.Common;

    /// <summary>
    /// Common interface exposed by the Active Directory wizards.
    /// </summary>
    public interface IActiveDirectoryWizard
    {
        /// <summary>
        /// Gets the Active Directory event.
        /// </summary>
        /// <value>The event.</value>
        ActiveDirectoryEvent ActiveDirectoryEvent { get; }

        /// <summary>
        /// Gets the page manager.
        /// </summary>
        /// <value>The page manager.</value>
        WizardPageManager PageManager { get; }

        /// <summary>
        /// Gets the chained wizards.
        /// </summary>
        /// <value>The chained wizards.</value>
        List<IWizard> ChainedWizards { get; }

        /// <summary>
        /// Gets the parent process.
        /// </summary>
        Process ParentProcess { get; }
    }
}
