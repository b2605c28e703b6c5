namespace SourceCode.Workflow.Common.Encoding
{
    /// <summary>
    /// Base64 helpers.
    /// </summary>
    public static class Base64
    {
        /// <summary>
        /// Reads the whole file and returns its bytes as a Base64 string.
        /// </summary>
        public static string FileToBase64String(string fileName)
        {
            return System.Convert.ToBase64String(System.IO.File.ReadAllBytes(fileName));
        }
    }
}
