/*
 * Wraps a name in single brackets, so "X", "[X]" and "[[X]]" all give "[X]".
 */
using System;

namespace CertificateManager
{
    public static class VariableExtensions
    {
        public static string ToVariable(this string variable)
        {
            return $"[{variable.Trim('[',']')}]";
        }       
    }
}
