/*
 * Exposes nested runtime data providers in one flat map, keyed by name.
 */
using System.Collections.Generic;

namespace SourceCode.Framework.Data
{
    public interface ISimplePropertiesProvider
    {
        Dictionary<string, IRuntimeDataProvider> Properties { get; }
    }
}
