using System.Collections.Generic;

namespace SourceCode.Workflow.Common.Exchange
{
    /// <summary>
    /// Compares keys after lower-casing them, so connection-string keys match in any case.
    /// </summary>
    public class LowerCaseEqualityComparer : IEqualityComparer<string>
    {
        public bool Equals(string x, string y)
        {
            return x.ToLowerInvariant() == y.ToLowerInvariant();
        }

        public int GetHashCode(string obj)
        {
            return obj.ToLowerInvariant().GetHashCode();
        }
    }
}
