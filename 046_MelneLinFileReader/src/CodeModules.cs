namespace MelneLinFileReader
{
    /// <summary>
    /// Read-only list of code modules.
    /// </summary>
    public class CodeModules : SuperCollection<CodeModule>
    {
    }
}
