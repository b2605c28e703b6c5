// Stands in for Visual Studio's template-wizard interface (Microsoft.VisualStudio.TemplateWizardInterface):
// the contract a project template's <WizardExtension> class implements; Visual Studio calls it while it
// generates the projects of a template.
using System;
using System.Collections.Generic;
using EnvDTE;

namespace Microsoft.VisualStudio.TemplateWizard
{
    /// <summary>What Visual Studio is generating when it calls RunStarted.</summary>
    public enum WizardRunKind
    {
        AsNewItem = 1,
        AsNewProject = 2,
        AsMultiProject = 3
    }

    /// <summary>A template wizard: Visual Studio calls these in order while generating a template.</summary>
    public interface IWizard
    {
        void RunStarted(object automationObject, Dictionary<string, string> replacementsDictionary, WizardRunKind runKind, object[] customParams);
        void ProjectFinishedGenerating(Project project);
        void ProjectItemFinishedGenerating(ProjectItem projectItem);
        bool ShouldAddProjectItem(string filePath);
        void BeforeOpeningFile(ProjectItem projectItem);
        void RunFinished();
    }

    /// <summary>Thrown by a wizard to stop the generation; Visual Studio removes what it generated.</summary>
    public class WizardCancelledException : Exception
    {
        public WizardCancelledException()
        {
        }

        public WizardCancelledException(string message)
            : base(message)
        {
        }
    }
}
