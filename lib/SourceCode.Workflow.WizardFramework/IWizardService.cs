using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using SourceCode.Workflow.VisualDesigners.WizardHost;

namespace SourceCode.Workflow.VisualDesigners.WizardHost
{
    /// <summary>Told when the wizards run by RunWizard close.</summary>
    public delegate void WizardClosedHandler(SourceCode.Framework.WizardInitializeArgs[] wizardsInitializeArgs, bool cancelled);
}

namespace SourceCode.Framework
{
    // Beside the wizard framework, so that its controls (the field text box) reach the studio's wizard service.
    /// <summary>
    /// The studio's wizard service: finds the wizards registered in the configuration by name and
    /// runs wizards, mini wizards and message boxes over the studio's window.
    /// </summary>
    public interface IWizardService
    {
        /// <summary>The wizard class registered under configurationName.</summary>
        Type GetWizardType(string configurationName);

        /// <summary>A new instance of the wizard registered under configurationName.</summary>
        object CreateWizard(string configurationName);

        /// <summary>Initializes the wizard on the arguments' object and shows it; true when it finished.</summary>
        bool RunWizard(IntPtr owner, IPropertyWizard wizard, WizardInitializeArgs args, IServiceProvider serviceProvider, bool modeless, WizardClosedHandler closed);

        /// <summary>Shows the pages as a small wizard (Back, Next, Finish, Cancel) and gives back the closed window.</summary>
        IModalWindow RunMiniWizard(IntPtr owner, IList<IWizardPage> pages, System.Drawing.Size? size, IServiceProvider serviceProvider, string title, bool topMost, IHelpService helpService);

        // Owners and content are typed object: the service is also used where WPF cannot be loaded.

        /// <summary>A modal window (not shown yet) holding the content (a WPF element).</summary>
        IModalWindow CreateModalWindow(IntPtr owner, object content);

        /// <summary>A message box over the owner (a window handle or a WPF window).</summary>
        ModalWindowButtonTypes ShowMessage(object owner, string title, string message, string details, ModalWindowIconTypes icon, ModalWindowButtonTypes[] buttons);
    }
}
