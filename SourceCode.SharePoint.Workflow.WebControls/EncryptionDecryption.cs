/*
 * Escapes and unescapes the characters <, > and double quote as entity references, using chained
 * string replacements.
 */
namespace SourceCode.SharePoint.Workflow.WebControls
{
    #region "Encryption Decryption"
     
        public static class EncryptionDecryption
        {
            public static string encode(string str)
            {
                str = str.Replace("<", "&lt;");
                str = str.Replace(">", "&gt;");
                str = str.Replace("\"", "&quot;");
                return str;
            }

            /// <summary>
            /// Reverses encode; since encode leaves '&amp;' untouched, text that already contained
            /// "&amp;lt;" also comes back as "&lt;". Null input throws at Replace.
            /// </summary>
            public static string decode(string str)
            {
                str = str.Replace("&lt;", "<");
                str = str.Replace("&gt;", ">");
                str = str.Replace("&quot;", "\"");
                return str;
            }
        }
 


    #endregion region "Encryption/Decryption"

    
}
