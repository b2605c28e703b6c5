/*
 * Node for an Exchange 2007 storage group under a server. When it loads its items, it lists that
 * group's mailbox databases through the loader shared from the server node. When dragged, it
 * serializes the server's field wrapped in a storage group part.
 */
using System;
using SourceCode.Framework.Design;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.Exchange;
using SourceCode.Workflow.Design.Exchange.EnvironmentSettings;
using SourceCode.Workflow.Plugins.EnvironmentSettings;
using SourceCode.Workflow.Plugins.ObjectBrowser;

namespace SourceCode.Workflow.Plugins.Exchange
{
    public class StorageGroupItem : EnvironmentPluginField
    {
        /// <summary>
        /// Shared with the parent server node and passed on to each database child; this node never
        /// creates a loader of its own.
        /// </summary>
        private readonly ExchangeManagementDataHelper _loader;

        private readonly string _storageGroupName;

        public StorageGroupItem(ObjectBrowserPlugin plugin, ExchangeServerField environmentField, ExchangeManagementDataHelper loader, string storageGroupName)
            : base(plugin, environmentField)
        {
            Image = ObjectBrowserPlugin.Images["ExchangeStorageGroup"];
            Text = storageGroupName;
            AllowDrag = true;
            AllowQuery = true;

            _storageGroupName = storageGroupName;
            _loader = loader;
        }

        private ExchangeServerField ExchangeEnvironmentField
        {
            get { return (ExchangeServerField)EnvironmentFieldInstance ?? new ExchangeServerField(); }
        }

        #region ObjectBrowserNode Overrides

        /// <summary>
        /// A query error is shown in a dialog and stops the loop, so databases added before the
        /// failure stay in the list.
        /// </summary>
        protected override void OnLoadItems()
        {
            try
            {
                // Get Mailbox databases
                foreach (string database in _loader.GetMailboxDatabases(ExchangeEnvironmentField.ExchangeServer, _storageGroupName))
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
                if (AllowDrag)
                {
                    // Assumes the parent is an ExchangeServerItem, which holds for nodes added by
                    // AddStorageGroups.
                    using (var fieldPart = new ArtifactLibraryFieldPart((Parent as ExchangeServerItem).EnvironmentFieldInstance))
                    {
                        using (var StorageGroupValueTypePart = new ExchangeStorageGroupValueTypePart(fieldPart, _storageGroupName))
                        {
                            // The stream is cloned before the using blocks dispose both parts.
                            return StorageGroupValueTypePart.CloneToStream();
                        }
                    }
                }

                return null;
            }
        }

        #endregion ObjectBrowserNode Overrides
    }
}
