using System.Windows.Forms;
using SourceCode.SharePoint.WebServices;
using SourceCode.Workflow.Plugins.ObjectBrowser;
using SourceCode.Workflow.SharePoint.Common;

namespace SourceCode.Workflow.Plugins.SharePointBrowser
{
    /// <summary>
    /// Object-browser plug-in of SharePoint sites; its nodes read a site through a Browser set up
    /// with the site's address and credentials.
    /// </summary>
    [PluginDescription("SharePointBrowser")]
    public class SharePointBrowserPlugin : ObjectBrowserPlugin
    {
    }

    /// <summary>"People and Groups" of a site: one node per SharePoint group of the site.</summary>
    public class PeopleGroupRoot : ObjectBrowserItem
    {
        private readonly Browser _browser;

        public PeopleGroupRoot(SharePointBrowserPlugin plugin, Browser browser)
            : base(plugin)
        {
            _browser = browser;
            Text = "People and Groups";
            Description = browser.SiteURL;
            AllowDrag = false;
            AllowQuery = true;
        }

        protected override void OnLoadItems()
        {
            foreach (K2SPGroup group in _browser.GetSPGroups() ?? new K2SPPrincipal[0])
                Items.Add(new PeopleGroupItem((SharePointBrowserPlugin)ObjectBrowserPlugin, _browser, group));
        }
    }

    /// <summary>
    /// A SharePoint group (whose users are its children) or a user of a group. Dragging it gives
    /// the principal's login name, or the group's name, as text.
    /// </summary>
    public class PeopleGroupItem : ObjectBrowserItem
    {
        /// <summary>The plug-in the node belongs to; the object browser sets its Site before a drag.</summary>
        public SharePointBrowserPlugin _sharepointPlugin;
        private readonly Browser _browser;

        public PeopleGroupItem(SharePointBrowserPlugin plugin, Browser browser, K2SPPrincipal principal)
            : base(plugin)
        {
            _sharepointPlugin = plugin;
            _browser = browser;
            K2SPPrincipal = principal;
            K2SPUser = principal as K2SPUser;
            Text = principal.Name;
            Description = principal.LoginName ?? string.Empty;
            AllowDrag = true;
            AllowQuery = principal is K2SPGroup;
        }

        /// <summary>The user this node stands for; null for a group.</summary>
        public K2SPUser K2SPUser { get; private set; }

        /// <summary>The user or group this node stands for.</summary>
        public K2SPPrincipal K2SPPrincipal { get; private set; }

        public override string DragDataFormat
        {
            get { return DataFormats.UnicodeText; }
        }

        public override object DragData
        {
            get { return string.IsNullOrEmpty(K2SPPrincipal.LoginName) ? K2SPPrincipal.Name : K2SPPrincipal.LoginName; }
        }

        protected override void OnLoadItems()
        {
            if (!(K2SPPrincipal is K2SPGroup))
                return;
            foreach (K2SPUser user in _browser.GetUsersOfGroup(K2SPPrincipal.Name) ?? new K2SPUser[0])
                Items.Add(new PeopleGroupItem(_sharepointPlugin, _browser, user));
        }
    }
}
