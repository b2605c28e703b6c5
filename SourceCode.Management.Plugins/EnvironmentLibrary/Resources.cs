namespace SourceCode.Management.Plugins.EnvironmentLibrary
{
    /// <summary>The environment-library plug-in's strings, which stand in the plug-ins' Resources.</summary>
    internal class Resources : Plugins.Resources
    {
    }
}
