/*
 * Holds already resolved values in three named groups: locals, inputs and returns.
 */
using System.Collections.Generic;

namespace SourceCode.Framework.Data
{
    public interface IResolvedComplexProperties
    {
        Dictionary<string, IResolvedValue> Locals { get; }
        Dictionary<string, IResolvedValue> Inputs { get; }
        Dictionary<string, IResolvedValue> Returns { get; }
    }
}
