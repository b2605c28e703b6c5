namespace SourceCode.Workflow.SmartWizards.Wizards.Resources
{
    /// <summary>The messages of the dynamic wizard page's checks (Resources/Resource.resx).</summary>
    internal static class Resource
    {
        private static readonly System.Resources.ResourceManager Manager = new System.Resources.ResourceManager("SourceCode.Workflow.SmartWizards.Wizards.Resources.Resource", typeof(Resource).Assembly);

        internal static string Required_Field { get { return Manager.GetString("Required_Field"); } }
        internal static string Required_K2Grid { get { return Manager.GetString("Required_K2Grid"); } }
        internal static string Required_Checkbox_Group { get { return Manager.GetString("Required_Checkbox_Group"); } }
        internal static string DataFieldName_Duplicate { get { return Manager.GetString("DataFieldName_Duplicate"); } }
    }
}
