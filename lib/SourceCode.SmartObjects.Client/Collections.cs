using System;
using System.Collections.Generic;
using System.Linq;

namespace SourceCode.SmartObjects.Client
{
    /// <summary>Properties of a SmartObject, by position or by name.</summary>
    [Serializable]
    public class SmartPropertyCollection : List<SmartProperty>
    {
        public SmartProperty this[string name]
        {
            get
            {
                var property = this.FirstOrDefault(p => p.Name == name);
                if (property == null)
                    throw new ArgumentException(string.Format("Property '{0}' does not exist.", name));
                return property;
            }
        }

        public int GetIndexbyName(string name)
        {
            return FindIndex(p => p.Name == name);
        }
    }

    /// <summary>The properties a method uses: references to the SmartObject's own property objects.</summary>
    [Serializable]
    public class PropertyReferenceCollection : SmartPropertyCollection
    {
    }

    [Serializable]
    public class SmartMethodCollection<T> : List<T> where T : SmartMethodBase
    {
        public T this[string name]
        {
            get
            {
                var method = this.FirstOrDefault(m => m.Name == name);
                if (method == null)
                    throw new ArgumentException(string.Format("Method '{0}' does not exist.", name));
                return method;
            }
        }
    }

    [Serializable]
    public class SmartMethodCollection : SmartMethodCollection<SmartMethod> { }

    [Serializable]
    public class SmartListMethodCollection : SmartMethodCollection<SmartListMethod> { }
}
