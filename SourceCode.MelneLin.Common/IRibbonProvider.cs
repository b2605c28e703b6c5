using System;
using System.Xml.Serialization;

namespace SourceCode.MelneLin.Common
{
    /// <summary>
    /// A plug-in that also supplies ribbon contexts; it is disposable, so release ribbon items in
    /// Dispose.
    /// </summary>
    public interface IRibbonProvider : IPlugin, IDisposable
    {
        /// <summary>
        /// This method will be called when the user starts.
        /// </summary>
        /// <returns>The state of all buttons are ready for the user by default.</returns>
        Context[] GetContext();

        /// <summary>
        /// This method will be called when a user changes to a workspace
        /// </summary>
        /// <param name="contextName">the name of the workspace in question</param>
        /// <returns>The code signifying what to do with the workspace.
        /// Yes: The workspace is shown
        /// No: Change back to what the user was busy with
        /// Agnostic: Leave the ribbon for what it is.
        /// </returns>
        ContextShowType ContextShown(string contextName);
    }
}
