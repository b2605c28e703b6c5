using System.Resources;

namespace SourceCode.EnvironmentLibrary.Management.Properties
{
    /// <summary>The library's strings (Resources.resx).</summary>
    internal static class Resources
    {
        private static readonly ResourceManager _resourceManager = new ResourceManager("SourceCode.EnvironmentLibrary.Management.Properties.Resources", typeof(Resources).Assembly);

        /// <summary>Looks up a localized string similar to Read Only.</summary>
        internal static string Action_ReadOnly
        {
            get { return _resourceManager.GetString("Action_ReadOnly"); }
        }

        /// <summary>Looks up a localized string similar to Modify.</summary>
        internal static string Action_Modify
        {
            get { return _resourceManager.GetString("Action_Modify"); }
        }
    }
}
