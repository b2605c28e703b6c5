namespace MelneLinFileReader
{
    /// <summary>
    /// Read-only list of code modules.
    /// </summary>
    public partial class CodeModules : SuperCollection<CodeModule>
    {
    }
}
