/*
 * Top node of the Exchange server browser. It sets its icons, title and flags, and turns each
 * Exchange server environment field it is given into an ExchangeServerItem child.
 */
using System;
using SourceCode.Workflow.Plugins.Exchange.Properties;
using SourceCode.Workflow.Plugins.ObjectBrowser;
using SourceCode.Workflow.Design.Exchange.EnvironmentSettings;
using SourceCode.Workflow.Plugins.EnvironmentSettings;

namespace SourceCode.Workflow.Plugins.Exchange
{
    public class ExchangeServerRoot : EnvironmentPluginRoot
    {
        #region Constructor

        public ExchangeServerRoot(ObjectBrowserPlugin plugin, String fieldType)
            : base(plugin, fieldType)
        {
            CollapsedImage = ObjectBrowserPlugin.CollapsedImages["ExchangeServerRootCollapsed"];
            Image = ObjectBrowserPlugin.Images["ExchangeServerRootOpen"];
            Text = Resources.PluginName_ExchangeServerBrowser;
            // The root itself cannot be dragged; only its server, storage group and database
            // descendants produce drag data.
            AllowDrag = false;
            AllowQuery = true;
        }

        #endregion Constructor

        /// <summary>
        /// The as cast passes null when the field is of another type.
        /// </summary>
        public override ObjectBrowserItem CreateNewFieldContainer(SourceCode.EnvironmentSettings.Client.EnvironmentField field)
        {
            return new ExchangeServerItem(ObjectBrowserPlugin, (field as ExchangeServerField));
        }
    }
}
