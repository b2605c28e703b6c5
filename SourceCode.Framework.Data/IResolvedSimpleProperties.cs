/*
 * Holds resolved values in one flat map, keyed by property name.
 */
using System.Collections.Generic;

namespace SourceCode.Framework.Data
{
    public interface IResolvedSimpleProperties
    {
        Dictionary<string, IResolvedValue> Properties { get; }
    }
}
