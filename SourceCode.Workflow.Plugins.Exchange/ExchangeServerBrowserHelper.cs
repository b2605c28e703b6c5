/*
 * Shows an exception as a modal error box owned by the given window handle. The message is the
 * main text, the full ToString output with its stack trace is the detail, and OK is the only
 * button.
 */
using System;
using SourceCode.Workflow.Plugins.Exchange.Properties;
using SourceCode.Workflow.VisualDesigners.WizardHost;
using SourceCode.Framework;

namespace SourceCode.Workflow.Plugins.Exchange
{
    public class ExchangeServerBrowserHelper
    {
        internal static void ShowErrorMessage(IntPtr windowHandle, Exception ex)
        {
            ModalWindow.ShowMessage(windowHandle,
                                    ModalWindowIconTypes.Error,
                                    Resources.MessageBoxTitle_Error,
                                    ex.Message,
                                    ex.ToString(),
                                    new[] { ModalWindowButtonTypes.OK });
        }
    }
}
