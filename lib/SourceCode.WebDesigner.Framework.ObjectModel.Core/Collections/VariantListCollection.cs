using System.Collections.Generic;

namespace SourceCode.WebDesigner.Framework.ObjectModel.Core.Collections
{
    /// <summary>
    /// List of components of <typeparamref name="T"/> or of any component class derived from it
    /// (each JSON entry may name its own class in "$type").
    /// </summary>
    public class VariantListCollection<T> : List<T>
    {
    }
}
