using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace SourceCode.MelneLin.Common
{
    /// <summary>Reports errors to the user.</summary>
    public interface IExceptionManager
    {
        void PublishException(Exception ex);
    }

    /// <summary>The studio's environment: the open project.</summary>
    public interface IK2Environment
    {
        SourceCode.ProjectSystem.Project ActiveProject { get; set; }
        SourceCode.MelneLin.Environment.Project.ProjectItemDesignerLoader ActiveItem { get; set; }
    }

    /// <summary>
    /// The object browser panel: a tree of the object-browser plug-ins' nodes, and the plug-ins
    /// it shows (ObjectBrowserTreeView).
    /// </summary>
    public interface IObjectBrowser
    {
        TreeView TreeView { get; }
        SourceCode.Workflow.Plugins.UI.ObjectBrowserTreeView ObjectBrowserTreeView { get; }
    }

    /// <summary>The studio's status strip.</summary>
    public interface IStatusStrip : SourceCode.MelneLin.IStudioStatusStrip
    {
    }

    /// <summary>The guide panel right of the content.</summary>
    public interface IGuidePanel
    {
        KryptonHeaderGroup KryptonHeaderGroup { get; }
    }

    /// <summary>Holds the designer canvas shown in the content panel.</summary>
    public interface ICanvasHost
    {
    }

    /// <summary>The application (file) menu of the ribbon's application button.</summary>
    public interface IAppicationFileMenu
    {
        ComponentFactory.Krypton.Ribbon.RibbonAppButton RibbonAppButton { get; }
    }
}

namespace SourceCode.MelneLin.Environment.Services
{
    /// <summary>
    /// A service the configuration adds to the studio (environments/environment/services); it is
    /// given the studio's services as its Site before it is added.
    /// </summary>
    public interface IEnvironmentService
    {
        IServiceProvider Site { get; set; }
    }
}

namespace SourceCode.MelneLin.Common.Exceptions
{
    /// <summary>A studio plug-in that failed, or refused, to load; the inner exception says why.</summary>
    public class PluginLoadException : InvalidOperationException
    {
        public PluginLoadException(string pluginText, Exception innerException)
            : base(pluginText + ": " + (innerException.InnerException ?? innerException).Message, innerException)
        {
            PluginText = pluginText;
        }

        /// <summary>The text the plug-in is registered under.</summary>
        public string PluginText { get; private set; }
    }
}
