namespace MelneLinFileReader
{
    /// <summary>
    /// One namespace a project imports into its code; the name is the namespace.
    /// </summary>
    public class Import : Super
    {
    }
}
