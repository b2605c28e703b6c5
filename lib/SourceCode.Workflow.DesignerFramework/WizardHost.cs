using System;
using System.Windows.Controls;

namespace SourceCode.Workflow.DesignerFramework
{
    /// <summary>
    /// The element a wizard's pages are shown in (the page is its Content). Pages find it among
    /// their parents for the window that owns their dialogs and for the designer's services.
    /// </summary>
    public class WizardHost : ContentControl
    {
        public WizardHost(IntPtr windowHandle, IServiceProvider serviceProvider)
        {
            WindowHandle = windowHandle;
            ServiceProvider = serviceProvider;
        }

        public IntPtr WindowHandle { get; private set; }
        public IServiceProvider ServiceProvider { get; private set; }
    }
}
