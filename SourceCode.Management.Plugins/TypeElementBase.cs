/*
 * Configuration element that names a type and the assembly holding it, both required, and creates
 * an instance of that type by reflection. PluginElement derives from it, so each plugin entry can
 * be turned into an object.
 */
using System;
using System.Configuration;
using System.IO;
using System.Reflection;

namespace SourceCode.Management.Plugins
{
    public abstract class TypeElementBase : NamedElement
    {
        public TypeElementBase()
        {
        }

        public TypeElementBase(String name, String type, String assembly) : base(name)
        {
            Type = type;
            Assembly = assembly;
        }

        [ConfigurationProperty("type", IsRequired = true)]
        public String Type
        {
            get { return (String)this["type"]; }
            set { this["type"] = value; }
        }

        [ConfigurationProperty("assembly", IsRequired = true)]
        public String Assembly
        {
            get { return (String)this["assembly"]; }
            set { this["assembly"] = value; }
        }

        /// <summary>
        /// A rooted Assembly value is treated as a file path and loaded with LoadFrom; anything
        /// else is treated as an assembly name and passed to Load. CreateInstance returns null when
        /// Type is not found in that assembly.
        /// </summary>
        public virtual Object CreateInstance()
        {
            System.Reflection.Assembly assembly = null;
            Object instance = null;

            if (Path.IsPathRooted(Assembly))
                assembly = System.Reflection.Assembly.LoadFrom(Assembly);
            else
                assembly = System.Reflection.Assembly.Load(Assembly);

            if (assembly != null)
                instance = assembly.CreateInstance(Type);

            return instance;
        }
    }
}
