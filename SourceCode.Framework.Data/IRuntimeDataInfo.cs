/*
 * Describes one runtime value: its type, whether it is a list and of which kind, whether it can be
 * read or written, and extra string properties.
 */
using System;
using System.Collections.Generic;

namespace SourceCode.Framework.Data
{
    public interface IRuntimeDataInfo
    {
        #region Properties (6) 

        Type ValueType { get; set; }
        bool IsList { get; set; }
        bool CanRead { get; set; }
        bool CanWrite { get; set; }
        Dictionary<string, string> Properties { get; }
        ListType ListType { get; set; }

        #endregion Properties 
    }
}
