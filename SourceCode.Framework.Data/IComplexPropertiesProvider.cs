/*
 * Gives a runtime data provider three named groups of nested providers: locals, inputs and
 * returns.
 */
using System.Collections.Generic;

namespace SourceCode.Framework.Data
{
    public interface IComplexPropertiesProvider
    {
        Dictionary<string, IRuntimeDataProvider> Locals { get; }
        Dictionary<string, IRuntimeDataProvider> Inputs { get; }
        Dictionary<string, IRuntimeDataProvider> Returns { get; }
    }
}
