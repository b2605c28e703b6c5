/*
 * Tree nodes for browsing SharePoint users. The root node lists one server node per distinct site
 * URL, taken from the current environment and then from the user's URL history, and it offers
 * refresh and search verbs. When a server node loads, it builds a SharePoint Browser for its URL
 * with Active Directory credentials and a SharePointBrowserPlugin that shares the host plug-in's
 * site and window handle, then adds a PeopleGroupRoot under it. Both constructors read images from
 * the plug-in's image table, so those keys must be registered first.
 */
using System;
using SourceCode.Workflow.Plugins.ObjectBrowser;
using SourceCode.EnvironmentSettings.Client;
using SourceCode.Workflow.Plugins.UserBrowser;
using System.Security.Principal;
using SourceCode.Workflow.Plugins;
using SourceCode.Workflow.SharePoint.Common;
using System.Windows.Forms;
using SourceCode.Workflow.Design;
using SourceCode.MelneLin.Environment;
using SourceCode.MelneLin.Common;
using SourceCode.MelneLin.Resources;
using System.Drawing;
using SourceCode.Workflow.Plugins.SharePointBrowser;
using SourceCode.Workflow.Common.Authentication;

namespace SourceCode.MelneLin.UserBrowser
{
    public class UserBrowserSharepointUserRootItem : ObjectBrowserItem
    {
        private ObjectBrowserVerb _mnuSearch;
        private ObjectBrowserVerb _mnuRefresh;
        private K2ApplicationManager _applicationManager;

        /// <summary>
        /// The image lookup expects the SharePoint key to be registered already, which the user
        /// browser's LoadItemsCompleted handler does.
        /// </summary>
        public UserBrowserSharepointUserRootItem(ObjectBrowserPlugin plugin, K2ApplicationManager applicationManager)
            : base(plugin)
        {
            base.AllowQuery = true;
            base.AllowDrag = false;
            base.Text = Resources.Resource.String_UserBrowser_SharePointUsers;
            base.Image = base.ObjectBrowserPlugin.Images[Resources.Resource.String_UserBrowser_SharePoint];

            this._mnuSearch = new ObjectBrowserVerb(Resources.Resource.String_UserBrowser_Search, new EventHandler(Search_Click));
            this._mnuRefresh = new ObjectBrowserVerb(Resources.Resource.String_USerbrowser_Refresh, new EventHandler(Refresh_Click));
            this._applicationManager = applicationManager;
        }
        void Refresh_Click(object sender, EventArgs e)
        {
            this.Refresh();
        }

        /// <summary>
        /// One server node per SharePoint site: the SharePoint site fields of the environment
        /// library's current environment (named by their field names), then the sites of the
        /// user's URL history that are not among them.
        /// </summary>
        protected override void OnLoadItems()
        {
            // urls collects every site URL added during this load so that one site never appears
            // twice, whichever source it comes from.
            base.OnLoadItems();
            System.Collections.Generic.List<string> urls = new System.Collections.Generic.List<string>();
            IEnvironmentLibraryService library = (IEnvironmentLibraryService)this._applicationManager.GetService(typeof(IEnvironmentLibraryService));
            // Without the environment library service or a current environment, only the URL
            // history supplies sites.
            EnvironmentInstance environment = library == null ? null : library.EnvironmentSettingsManager.CurrentEnvironment;
            if (environment != null)
            {
                foreach (EnvironmentField field in environment.EnvironmentFields)
                {
                    // Fields are matched by their runtime type name; each match uses the field
                    // name as its display text.
                    if (field.GetType().Name == Shared.SharePointSiteFieldName)
                        AddServer(urls, field.FieldName, field.Value);
                }
            }
            // History entries already added from the environment are skipped, so for a shared URL
            // the environment's field name stays as the label.
            foreach (string url in this._applicationManager.MelneLinProfileConfiguration.URLHistory)
                AddServer(urls, url, url);
        }

        private void AddServer(System.Collections.Generic.List<string> urls, string displayText, string url)
        {
            if (string.IsNullOrEmpty(url) || urls.Exists(u => string.Equals(u, url, StringComparison.OrdinalIgnoreCase)))
                return;
            urls.Add(url);
            this.Items.Add(new UserBrowserSharepointUserServerItem(this.ObjectBrowserPlugin, displayText, url));
        }

        private void Search_Click(object sender, EventArgs e)
        {
            SourceCode.Workflow.Plugins.UserBrowser.UserBrowserHelper.ShowSearchWindow(this.ObjectBrowserPlugin);
        }

        public override void QueryMenu(QueryMenuEventArgs e)
        {
            base.QueryMenu(e);
            // The Refresh and Search verbs follow whatever verbs the base class adds.
            e.Verbs.Add(this._mnuRefresh);
            e.Verbs.Add(this._mnuSearch);
        }
    }

    public class UserBrowserSharepointUserServerItem : ObjectBrowserItem
    {
        #region DataMembers
        private string _sharepointUrl;
        #endregion DataMembers

        #region Constructors
        /// <summary>
        /// sharepointUrl is the site that this node browses when it loads.
        /// </summary>
        public UserBrowserSharepointUserServerItem(ObjectBrowserPlugin plugin, string displayText, string sharepointUrl)
            : base(plugin)
        {
            base.AllowQuery = true;
            base.AllowDrag = false;
            base.Text = displayText;
            base.Image = base.ObjectBrowserPlugin.Images[Resources.Resource.String_Userbrowser_SharePointServer];
            this._sharepointUrl = sharepointUrl;

        }
        #endregion Constructors

        #region Methods
       
        /// <summary>
        /// Each load adds a new PeopleGroupRoot for this node's URL. Any failure while building it
        /// is thrown again to the caller.
        /// </summary>
        protected override void OnLoadItems()
        {
            base.OnLoadItems();
            try
            {                
                Browser sharePointBrowser = new Browser(this._sharepointUrl);
                ADCredentials adCredentials = new ADCredentials();
                // The credentials used are the Active Directory credentials that ADCredentials
                // returns for this URL.
                sharePointBrowser.CredCache = adCredentials.GetCredentials(this._sharepointUrl);
                SharePointBrowserPlugin sharePointBrowserPlugin = new SharePointBrowserPlugin();
                // The SharePoint plugin takes the host plug-in's site and window handle.
                sharePointBrowserPlugin.Site = this.ObjectBrowserPlugin.Site;
                sharePointBrowserPlugin.WindowHandle = this.ObjectBrowserPlugin.WindowHandle;
                this.Items.Add(new PeopleGroupRoot(sharePointBrowserPlugin, sharePointBrowser));

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }		
        
        #endregion Methods
    }
}
