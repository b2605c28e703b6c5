namespace SourceCode.Workflow.Common.IO
{
    /// <summary>
    /// File helpers.
    /// </summary>
    public static class Files
    {
        /// <summary>
        /// Reads the whole file into a byte array.
        /// </summary>
        public static byte[] FileToByteArray(string fileName)
        {
            return System.IO.File.ReadAllBytes(fileName);
        }
    }
}
