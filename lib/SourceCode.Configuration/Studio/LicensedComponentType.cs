namespace SourceCode.Configuration
{
    /// <summary>
    /// Kind of licensed component a configured class belongs to, given beside its name in
    /// [ConfigurationName(name, type)] (wizards, process property wizards, interop).
    /// </summary>
    public enum LicensedComponentType
    {
        Wizard,
        Process,
        Interop
    }
}
