/*
 * Leaf node for one mailbox database; it loads no children and exists to be dragged. Its drag data
 * depends on where it sits in the tree. Under a storage group (the 2007 layout), the data records
 * the server, the storage group and the database. Directly under a server (the 2010 and 2013
 * layout), it records the server, an empty storage group name and the database.
 */
using SourceCode.Framework.Design;
using SourceCode.Workflow.Design.Exchange;
using SourceCode.Workflow.Design.Exchange.EnvironmentSettings;
using SourceCode.Workflow.Plugins.EnvironmentSettings;
using SourceCode.Workflow.Plugins.ObjectBrowser;
using SourceCode.Workflow.Design;

namespace SourceCode.Workflow.Plugins.Exchange
{
    public class MailboxDatabaseItem : EnvironmentPluginField
    {
        private readonly ExchangeManagementDataHelper _loader;
        private readonly string _mailboxDatabaseName;

        public MailboxDatabaseItem(ObjectBrowserPlugin plugin, ExchangeServerField environmentfield, ExchangeManagementDataHelper loader, string mailboxDatabaseName)
            : base(plugin, environmentfield)
        {
            _mailboxDatabaseName = mailboxDatabaseName;
            _loader = loader;
            Image = ObjectBrowserPlugin.Images["ExchangeMailboxDatabase"];
            Text = mailboxDatabaseName;
            AllowDrag = true;
            AllowQuery = false;
        }

        private ExchangeServerField ExchangeEnvironmentField
        {
            get { return (ExchangeServerField)EnvironmentFieldInstance ?? new ExchangeServerField(); }
        }

        
        private string SmartObjectServer
        {
            get { return DesignHelper.GetSmartObjectServerConnectionString(); }
        }

        /// <summary>
        /// Tells the drag operation that DragData carries a persistable object stream.
        /// </summary>
        public override string DragDataFormat
        {
            get { return ClipBoardFormats.CF_PersistableObjectFormat; }
        }

        public override object DragData
        {
            get
            {

                if (AllowDrag)
                {
                    StorageGroupItem myStorageGroupItem = null;
                    ExchangeServerItem myExchangeServerItem = null;
                    // Exchange 2010 or Exchange 2007 - both testable based on the parent
                    if (Parent is StorageGroupItem)
                    {
                        // In this layout the server comes from the grandparent, and the storage
                        // group name from the parent's display text.
                        myStorageGroupItem = Parent as StorageGroupItem;
                        // (myStorageGroupItem.Parent as ExchangeServerItem) will never be null as StorageGroup always has a parent type of ExchangeServer
                        // so that's why the code below is not validating, but just redirecting straightforward
                        myExchangeServerItem = myStorageGroupItem.Parent as ExchangeServerItem;
                    }
                    else if (Parent is ExchangeServerItem)
                    {
                        myExchangeServerItem = Parent as ExchangeServerItem;
                    }

                    // Precondition: Parent is a StorageGroupItem or an ExchangeServerItem. The
                    // server node found above supplies the environment field, not this node's own
                    // field.
                    using (var fieldPart = new ArtifactLibraryFieldPart(myExchangeServerItem.EnvironmentFieldInstance))
                    {
                        // In the 2010 and 2013 layout there is no storage group, so an empty
                        // string fills that slot.
                        using (var storageGroupValueType = new ExchangeStorageGroupValueTypePart(fieldPart, (myStorageGroupItem != null) ? myStorageGroupItem.Text : string.Empty))
                        {
                            // Each part wraps the one before it: server, then storage group, then
                            // database. The innermost part is cloned to the returned stream, and
                            // all three are disposed after the clone is taken.
                            using (var mailboxDatabaseValueType = new ExchangeMailboxDatabaseValueTypePart(storageGroupValueType, _mailboxDatabaseName))
                            {
                                return mailboxDatabaseValueType.CloneToStream();
                            }
                        }
                    }
                }

                // Null means there is no drag data while dragging is turned off.
                return null;
            }
        }
    }
}
