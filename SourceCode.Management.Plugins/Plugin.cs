using System;

namespace SourceCode.Management.Plugins
{
    /// <summary>
    /// PlugIn that allows for custom management items (tree objects). Should be marked with the [PluginDescription()] attribute. 
    /// </summary>
    [Serializable]
    public class Plugin
    {
        /// <summary>
        /// Gets the <see cref="String"/> name of the PlugIn.
        /// </summary>
        /// <value>The name of the PlugIn.</value>
        public String Name
        {
            get
            {
                var str = String.Empty;
                // Inherited attributes count too, so a subclass without its own description takes
                // the base class's name.
                var attribs = GetType().GetCustomAttributes(typeof(PluginDescriptionAttribute), true);

                // With no PluginDescriptionAttribute, Name is the empty string rather than null.
                if (attribs.Length > 0)
                {
                    var p = attribs[0] as PluginDescriptionAttribute;
                    if (p != null)
                        str = p.Name;
                }

                return str;
            }
        }
    }
}
