/*
 * Before completing a page, sends the wizard to the first incomplete page when that is a different
 * page, and refuses to complete. Otherwise it defers to the base check.
 */
using System.Windows.Markup;
using SourceCode.Workflow.Design.ActiveDirectory;
using SourceCode.Workflow.Wizards.Common;
using SourceCode.Workflow.Wizards.Common.Extensions;

namespace SourceCode.Workflow.Wizards.ActiveDirectory.WizardPages
{
    public partial class ActiveDirectoryEventPage : BasePage
    {
        protected override bool OnVerifyComplete()
        {
            if (Wizard != null && Wizard.Pages != null)
            {
                var errorPage = Wizard.Pages.GetFirstIncompletePage<BasePage>();

                // Comparing with this avoids navigating to the page already shown.
                if (errorPage != null && errorPage != this)
                {
                    Wizard.NavigateTo(errorPage);
                    return false;
                }
            }

            return  base.OnVerifyComplete();
        }
    }
}
