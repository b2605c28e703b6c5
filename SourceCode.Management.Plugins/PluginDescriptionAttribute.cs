/*
 * Class-level attribute holding a display name fixed at construction. Plugin.Name reads it from
 * the first such attribute found on the runtime type.
 */
using System;

namespace SourceCode.Management.Plugins
{
    [Serializable]
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PluginDescriptionAttribute : Attribute
    {
        private String _name;

        public PluginDescriptionAttribute(String name)
        {
            _name = name;
        }

        public String Name
        {
            get { return this._name; }
        }
    }
}
