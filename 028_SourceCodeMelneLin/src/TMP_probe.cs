namespace SourceCode.Workflow.Design.EnvironmentSettings { public class SharePointURL : SourceCode.EnvironmentSettings.Client.EnvironmentField { } }
