/*
 * Selects the wizard variant for the welcome page; DeleteProcess and ClientEvent reach its default
 * branch.
 */
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.ProcessApproval;

namespace SourceCode.Workflow.Wizards.ProcessApproval
{
    public enum WizardType
    {
        ProcessSettings,
        DeployProcess,
        DeleteProcess,
        UpdateProcessStatus,
        ClientEvent
    }
}
