/*
 * Represents one Exchange server in the browser tree and fills in its children when it loads its
 * items. It creates one ExchangeManagementDataHelper and hands it to every child it adds, so
 * storage group and database nodes query through the same loader. The reported Exchange version
 * picks the tree shape: for 2007, storage groups sit under the server with databases beneath them;
 * for 2010 and 2013, databases sit directly under the server. Dragging the node yields the
 * server's environment field as a stream.
 */
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.Exchange;
using SourceCode.Workflow.Design.Exchange.EnvironmentSettings;
using SourceCode.Workflow.Plugins.EnvironmentSettings;
using SourceCode.Workflow.Plugins.ObjectBrowser;
using SourceCode.Workflow.Plugins.Exchange.Properties;
using System.IO;
using System;

namespace SourceCode.Workflow.Plugins.Exchange
{
    public class ExchangeServerItem : EnvironmentPluginField
    {
        private readonly ExchangeManagementDataHelper _loader;

        public ExchangeServerItem(ObjectBrowserPlugin plugin, ExchangeServerField environmentfield)
            : base(plugin, environmentfield)
        {
            Image = ObjectBrowserPlugin.Images["ExchangeServerItem"];
            Text = environmentfield.ExchangeServer;
            AllowDrag = true;
            AllowQuery = true;

            _loader = new ExchangeManagementDataHelper();
        }

        private ExchangeServerField ExchangeEnvironmentField
        {
            // Falls back to a new default field when the base holds none, so reading
            // ExchangeServer gives the default's value instead of failing on null.
            get { return (ExchangeServerField)EnvironmentFieldInstance ?? new ExchangeServerField(); }
        }

        #region ObjectBrowserNode Overrides

        protected override void OnLoadItems()
        {

            // When the loader is not connected, nothing is loaded and the stored failure reason is
            // shown instead.
            if (_loader.IsConnected)
            {
                // Matching is a case-insensitive substring search. For example, Exchange2010SP1
                // lowercases to exchange2010sp1 and takes the mailbox database branch. A string
                // matching none of the three versions shows the unsupported-version message and
                // adds no children.
                if (_loader.ExchangeVersion.ToLowerInvariant().Contains(@"exchange2007"))
                {
                    // Get Storage Groups
                    AddStorageGroups();
                }
                else if (_loader.ExchangeVersion.ToLowerInvariant().Contains(@"exchange2010") || _loader.ExchangeVersion.ToLowerInvariant().Contains(@"exchange2013"))
                {
                    // Get Mailbox databases
                    AddMailboxDatabases();
                }
                else
                {
                    // unspecified or unsupported version
                    ExchangeServerBrowserHelper.ShowErrorMessage(ObjectBrowserPlugin.WindowHandle, new Exception(string.Format(Resources.errorExchangeVersionNotSupported, _loader.ExchangeVersion)));
                }
            }
            else
            {
                ExchangeServerBrowserHelper.ShowErrorMessage(ObjectBrowserPlugin.WindowHandle, _loader.ConnectionFailureReason);
            }
        }

        private void AddStorageGroups()
        {
            try
            {
                var storageGroups = _loader.GetStorageGroups(ExchangeEnvironmentField.ExchangeServer);
                // An empty result shows a message but throws nothing. The loop below then adds
                // nothing, so the node stays without children.
                if (storageGroups.Count == 0)
                {
                    ExchangeServerBrowserHelper.ShowErrorMessage(ObjectBrowserPlugin.WindowHandle, new Exception(string.Format(Resources.errorNoStorageGroups, ExchangeEnvironmentField.ExchangeServer)));
                }
                foreach (string storageGroup in storageGroups)
                {
                    Items.Add(new StorageGroupItem(ObjectBrowserPlugin, ExchangeEnvironmentField, _loader, storageGroup));
                }
            }
            catch (Exception ex)
            {
                ExchangeServerBrowserHelper.ShowErrorMessage(ObjectBrowserPlugin.WindowHandle, ex);
            }

        }

        /// <summary>
        /// Unlike AddStorageGroups, an empty list shows no message. A query error is shown and
        /// stops further additions, while items already added stay in the list.
        /// </summary>
        private void AddMailboxDatabases()
        {
            try
            {
                // Get Mailbox databases
                foreach (string database in _loader.GetMailboxDatabases(ExchangeEnvironmentField.ExchangeServer))
                {
                    Items.Add(new MailboxDatabaseItem(ObjectBrowserPlugin, ExchangeEnvironmentField, _loader, database));
                }
            }
            catch (Exception ex)
            {
                ExchangeServerBrowserHelper.ShowErrorMessage(ObjectBrowserPlugin.WindowHandle, ex);
            }
        }

        public override object DragData
        {
            get
            {
                Stream stream = null;

                // Returns null when dragging is off. Otherwise the stream holds only the server
                // field part, with no storage group or database in it.
                if (AllowDrag)
                {
                    stream =
                        new ArtifactLibraryFieldPart(ExchangeEnvironmentField)
                        .CloneToStream();
                }

                return stream;
            }
        }

        #endregion ObjectBrowserNode Overrides
    }
}
