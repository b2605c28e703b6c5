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

        /// <summary>
        /// Decodes Base64 text to a UTF-8 string; throws a FormatException on text that is not Base64.
        /// </summary>
        public static string DecodeBase64ToString(string base64)
        {
            return System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(base64));
        }

        /// <summary>
        /// Encodes a string as UTF-8 and returns its Base64 text.
        /// </summary>
        public static string EncodeStringToBase64(string text)
        {
            return System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(text));
        }
    }
}
