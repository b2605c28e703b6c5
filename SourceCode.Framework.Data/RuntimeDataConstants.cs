using System;

namespace SourceCode.Framework.Data
{
    /// <summary>
    /// Provides read-only attribute names for the runtime data nodes.
    /// </summary>
    internal class RuntimeDataConstants
    {
        /// <summary>
        /// These match the attribute names ResolverManager reads, which it writes out as its own
        /// literals, so a rename must change both.
        /// </summary>
        private const string CanRead = "canRead";
        private const string CanWrite = "canWrite";
        private const string IsList = "isList";
        private const string ValueType = "valueType";
        private const string TypeCode = "tc";
        private const string ListType = "listType";
    }
}
