using System.ComponentModel.Design;

namespace SourceCode.MelneLin.Common
{
    /// <summary>
    /// Service container handed to each plug-in's Load, carrying the loaded plug-in list.
    /// </summary>
    public interface IApplicationManager : IServiceContainer
    {
        /// <summary>
        /// Gets or sets the plugins.
        /// </summary>
        /// <value>The plugins.</value>
        IPlugin[] Plugins { get; set; }
    }
}
