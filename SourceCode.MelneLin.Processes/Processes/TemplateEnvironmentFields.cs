namespace SourceCode.MelneLin.Processes
{
    using System;
    using SourceCode.EnvironmentSettings.Client;
    using SourceCode.Workflow.Design;
    using Fields = SourceCode.Workflow.Design.EnvironmentSettings;

    /// <summary>
    /// The servers a new SharePoint workflow process talks to: the default fields of the current
    /// environment of the environment library; null where the environment has none.
    /// </summary>
    public partial class SharePointTemplate
    {
        private EnvironmentField WebServiceField
        {
            get { return TemplateFields.Default(ApplicationManager, typeof(Fields.WebServiceField)); }
        }

        private EnvironmentField WorkflowManagementServerField
        {
            get { return TemplateFields.Default(ApplicationManager, typeof(Fields.WorkflowManagementServerField)); }
        }

        private EnvironmentField WorkflowServerField
        {
            get { return TemplateFields.Default(ApplicationManager, typeof(Fields.WorkflowServerField)); }
        }
    }

    /// <summary>The servers a new SharePoint events process talks to (see SharePointTemplate).</summary>
    public partial class EventsTemplate
    {
        private EnvironmentField WebServiceField
        {
            get { return TemplateFields.Default(ApplicationManager, typeof(Fields.WebServiceField)); }
        }

        private EnvironmentField WorkflowServerField
        {
            get { return TemplateFields.Default(ApplicationManager, typeof(Fields.WorkflowServerField)); }
        }
    }

    internal static class TemplateFields
    {
        /// <summary>The default field of the type in the current environment of the studio's environment library.</summary>
        internal static EnvironmentField Default(K2ApplicationManager applicationManager, Type fieldType)
        {
            IEnvironmentLibraryService library = applicationManager.GetService(typeof(IEnvironmentLibraryService)) as IEnvironmentLibraryService;
            EnvironmentInstance environment = library == null ? null : library.EnvironmentSettingsManager.CurrentEnvironment;
            return environment == null ? null : environment.GetDefaultField(fieldType);
        }
    }
}
