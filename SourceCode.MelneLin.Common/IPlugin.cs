using System.Resources;

namespace SourceCode.MelneLin.Common
{
    public interface IPlugin
    {
        /// <summary>
        /// This plugins name. Will be used for debugging and diag.
        /// </summary>
        string Name
        {
            // Keep this stable and unique, since it identifies the plug-in in diagnostics.
            get;
        }

        /// <summary>
        /// This plugins descriptive name
        /// </summary>
        string Text
        {
            get;
        }

        /// <summary>
        /// When a plugin is added to the Plugins property the init code is run in here.
        /// </summary>
        void Load(IApplicationManager ApplicationManager);

        /// <summary>
        /// Resource lookups for this plug-in's own localized strings, separate from the shared
        /// resources.
        /// </summary>
        ResourceManager ResourceManager
        {
            get;
        }
    }
}
