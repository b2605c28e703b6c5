/*
 * Shows an exception as a modal error dialog owned by the given window handle. The exception
 * message is the main text, the full ToString output is the detail, and OK is the only button.
 */
namespace SourceCode.Workflow.Plugins.Crm
{
    using System;
    using SourceCode.Framework;
    using SourceCode.Workflow.Common.ItemReference;
    using SourceCode.Workflow.Plugins.Crm.Properties;
    using SourceCode.Workflow.Plugins.EnvironmentSettings;
    using SourceCode.Workflow.VisualDesigners.WizardHost;

    public static class CrmServerBrowserHelper
    {
        internal static void ShowErrorMessage(IntPtr windowHandle, Exception ex)
        {
            ModalWindow.ShowMessage(windowHandle, ModalWindowIconTypes.Very_Bad, Resources.MessageBoxTitle_Error, ex.Message, ex.ToString(), new ModalWindowButtonTypes[] { ModalWindowButtonTypes.OK });
        }
    }
}
