using System;
using System.Collections.Generic;
using System.Linq;

namespace SourceCode.Workflow.Common.Exchange
{
    public class ConnectionStringBuilder
    {
        /// <summary>
        /// Generic method to take in a dictionary of keyvalues and concatenates them into a connectionstring.
        /// </summary>
        /// <param name="keyValues">dictionary with key values pairs</param>
        /// <param name="delimiter">the delimiter to join the keyvalues on</param>
        public static string BuildConnectionString(Dictionary<string, string> keyValues, string delimiter)
        {
            // Starts as null so a ";" result has no prefix; concatenating null yields the empty
            // string.
            string connectionString = null;
            string key = null;

            // Any delimiter other than ";" is written as a "[delim]" prefix so the parser can
            // recover it, e.g. "|" gives "[|]a=1|b=2".
            if (delimiter != ";")
            {
                connectionString = "[" + delimiter + "]";
            }

            foreach (var item in keyValues.Keys)
            {
                key = item as string;
                connectionString = connectionString + key + "=" + keyValues[key] + delimiter;
            }

            // Drops the trailing delimiter. With no keys and ";" the string is empty and
            // Substring(0, -1) throws.
            return connectionString.Substring(0, connectionString.Length - delimiter.Length);
        }

        /// <summary>
        /// Generic method to read a connectionstring into a dictionary.
        /// </summary>
        /// <param name="keyValues">dictionary with the known keys; their values are filled from the connectionstring</param>
        public static void ParseConnectionString(ref Dictionary<string, string> keyValues, string delimiter, string connectionString)
        {
            string[] keyValuePair;
            string key = null;
            string trimmedConnectionString = null;
            string item = null;

            trimmedConnectionString = connectionString.Trim();

            // A leading "[...]" overrides the passed delimiter. Without a closing "]" IndexOf
            // returns -1 and Substring throws.
            if (trimmedConnectionString.StartsWith("["))
            {
                int delimiterEnd = trimmedConnectionString.IndexOf(']');
                delimiter = trimmedConnectionString.Substring(1, delimiterEnd - 1);
                trimmedConnectionString = trimmedConnectionString.Substring(delimiterEnd + 1);
            }

            string[] keyValueSetCollection = trimmedConnectionString.Split(new string[] { delimiter }, StringSplitOptions.None);
            char[] equals = "=".ToCharArray();

            foreach (string itemKeyValue in keyValueSetCollection)
            {
                item = itemKeyValue as string;
                if (!string.IsNullOrEmpty(item.Trim()))
                {
                    // Splits on the first "=" only, so values may contain "=". An entry without
                    // "=" has no second element and throws IndexOutOfRangeException.
                    keyValuePair = item.Split(equals, 2);
                    key = keyValuePair[0].Trim();
                    // Only keys already in the dictionary are filled; unknown keys and blank
                    // values are ignored, leaving the existing value.
                    if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(keyValuePair[1].Trim()) && keyValues.Keys.Contains(key))
                    {
                        // The untrimmed value is stored, so surrounding spaces are kept.
                        keyValues[key] = keyValuePair[1];
                    }
                }
            }
        }
    }
}
