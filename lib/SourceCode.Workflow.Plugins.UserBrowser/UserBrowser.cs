using System;
using System.Windows.Forms;
using SourceCode.Configuration;
using System.Collections.Generic;
using SourceCode.Security.UserRoleManager.Client;
using SourceCode.Workflow.Plugins.ObjectBrowser;

namespace SourceCode.Workflow.Plugins.UserBrowser
{
    /// <summary>
    /// Object-browser plug-in of the users the host server knows: its root lists the server's
    /// security labels (user providers), and users found by a search are added under it.
    /// </summary>
    [PluginDescription("UserBrowser")]
    public class UserBrowserPlugin : ObjectBrowserPlugin
    {
        public UserBrowserPlugin()
        {
            RootItem = new UserBrowserRootItem(this);
        }
    }

    /// <summary>
    /// The "Users" root: one node per security label of the configured host server, then the
    /// users found by searches.
    /// </summary>
    public class UserBrowserRootItem : ObjectBrowserItem
    {
        private readonly List<string> _foundUsers = new List<string>();

        public UserBrowserRootItem(UserBrowserPlugin plugin)
            : base(plugin)
        {
            Text = "Users";
            AllowDrag = false;
            AllowQuery = true;
        }

        /// <summary>Users found by searches (label:name).</summary>
        public List<string> FoundUsers
        {
            get { return _foundUsers; }
        }

        /// <summary>Lists the labels (none with no host server configured), then the found users.</summary>
        protected override void OnLoadItems()
        {
            string connectionString = ConfigurationManager.HostServer;
            if (!string.IsNullOrEmpty(connectionString))
            {
                UserRoleManagerServer server = new UserRoleManagerServer();
                server.CreateConnection();
                try
                {
                    server.Connection.Open(connectionString);
                    foreach (string label in server.GetLabels())
                        Items.Add(new ObjectBrowserItem(ObjectBrowserPlugin) { Text = label, Description = "Security label", AllowQuery = false });
                }
                finally
                {
                    server.DeleteConnection();
                }
            }
            foreach (string user in _foundUsers)
                Items.Add(new UserBrowserUserItem(ObjectBrowserPlugin, user));
        }
    }

    /// <summary>A user (label:name); dragging it gives the user's fully qualified name as text.</summary>
    public class UserBrowserUserItem : ObjectBrowserItem
    {
        public UserBrowserUserItem(ObjectBrowserPlugin plugin, string fullyQualifiedName)
            : base(plugin)
        {
            FullyQualifiedName = fullyQualifiedName;
            Text = fullyQualifiedName;
            AllowDrag = true;
            AllowQuery = false;
        }

        public string FullyQualifiedName { get; private set; }

        public override string DragDataFormat
        {
            get { return DataFormats.UnicodeText; }
        }

        public override object DragData
        {
            get { return FullyQualifiedName; }
        }
    }

    public static class UserBrowserHelper
    {
        /// <summary>
        /// Asks for a user (label:name) and adds the user under the plug-in's root; false when
        /// the dialog is cancelled or no name is given.
        /// </summary>
        public static bool ShowSearchWindow(ObjectBrowserPlugin plugin)
        {
            using (Form window = new Form { Text = "Find User", Width = 360, Height = 120, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterScreen, MinimizeBox = false, MaximizeBox = false })
            {
                TextBox name = new TextBox { Dock = DockStyle.Top, Name = "txtUser" };
                Button ok = new Button { Text = "Add", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                window.Controls.Add(ok);
                window.Controls.Add(name);
                window.Controls.Add(new Label { Text = "User (label:name):", Dock = DockStyle.Top });
                window.AcceptButton = ok;
                if (window.ShowDialog() != DialogResult.OK)
                    return false;
                return AddUser(plugin, name.Text);
            }
        }

        /// <summary>
        /// Adds a user under the user browser's root, unless the user is there already, and
        /// loads the root's nodes again.
        /// </summary>
        public static bool AddUser(ObjectBrowserPlugin plugin, string fullyQualifiedName)
        {
            UserBrowserRootItem root = plugin.RootItem as UserBrowserRootItem;
            fullyQualifiedName = (fullyQualifiedName ?? string.Empty).Trim();
            if (root == null || fullyQualifiedName.Length == 0 || root.FoundUsers.Exists(u => string.Equals(u, fullyQualifiedName, StringComparison.OrdinalIgnoreCase)))
                return false;
            root.FoundUsers.Add(fullyQualifiedName);
            plugin.Reset();
            return true;
        }
    }
}
