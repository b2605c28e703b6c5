using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using SourceCode.Framework;
using SourceCode.SharePoint.WebServices;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.SharePoint.Common;
using SourceCode.Workflow.WizardFramework.Controls;

namespace SourceCode.Workflow.Wizards.SharePoint.Browser
{
    /// <summary>What a SharePoint browser lets the user pick.</summary>
    public enum BrowserType
    {
        SiteCollection,
        List,
        DocLib,
        DocumentLibraryAll,
        Folder,
        Document,
        ContentType
    }

    /// <summary>
    /// Browses a SharePoint site for the item kind Type asks for: its lists, its document
    /// libraries, the folders of a list (ParentValue), the content types of a list, or the site
    /// itself. OK puts the chosen name (or URL) into ResultField; with ReturnSelectedObject the
    /// chosen library or content type is also kept.
    /// </summary>
    public class DialogWindow : IDisposable
    {
        private readonly IWizardHostService _host;
        private Window _window;
        private TreeView _tree;

        public DialogWindow(IWizardHostService host)
        {
            _host = host;
            CredentialCache = new CredentialCache();
        }

        public event EventHandler OKClicked;
        public event EventHandler CancelClicked;

        public BrowserType Type { get; set; }
        /// <summary>The site browsed (its design-time value).</summary>
        public SolriVo SiteURL { get; set; }
        public CredentialCache CredentialCache { get; set; }

        private string SiteUrl
        {
            get { return SiteURL == null ? null : SiteURL.DesignTimeValue; }
        }
        public bool ViewHidden { get; set; }
        public bool IncludeObjects { get; set; }
        public bool IncludeLongOperations { get; set; }

        /// <summary>The list whose folders or content types are browsed.</summary>
        public string ParentValue { get; set; }

        public bool ReturnSelectedObject { get; set; }

        /// <summary>The text box the chosen item's name goes into.</summary>
        public K2TextBox ResultField { get; set; }

        public K2SPDocumentLibrary SelectedDocumentLibrary { get; private set; }
        public K2SPContentType SelectedContentType { get; private set; }

        /// <summary>The items offered for Type, by the names they are shown with.</summary>
        public IList<KeyValuePair<string, object>> LoadItems()
        {
            List<KeyValuePair<string, object>> items = new List<KeyValuePair<string, object>>();
            if (Type == BrowserType.SiteCollection)
            {
                items.Add(new KeyValuePair<string, object>(SiteUrl, SiteUrl));
                return items;
            }
            using (Lists lists = new Lists(SiteUrl))
            {
                switch (Type)
                {
                    case BrowserType.Folder:
                        foreach (K2SPFolder folder in lists.GetListFolders(ParentValue, CredentialCache) ?? new K2SPFolder[0])
                            items.Add(new KeyValuePair<string, object>(folder.Name, folder));
                        break;
                    case BrowserType.ContentType:
                        K2SPList list = lists.GetList(ParentValue, true, true, CredentialCache);
                        foreach (K2SPContentType type in (list == null ? null : list.ContentTypes) ?? new K2SPContentType[0])
                            items.Add(new KeyValuePair<string, object>(type.Name, type));
                        break;
                    default:
                        foreach (K2SPList each in lists.GetAllLists(ViewHidden, IncludeObjects, IncludeObjects, IncludeLongOperations, CredentialCache) ?? new K2SPList[0])
                        {
                            bool library = each.BaseType == K2SPBaseType.DocumentLibrary;
                            if (Type == BrowserType.List && library || Type != BrowserType.List && !library)
                                continue;
                            items.Add(new KeyValuePair<string, object>(each.Title, each));
                        }
                        break;
                }
            }
            return items;
        }

        /// <summary>Takes the item as the choice: its name goes into ResultField.</summary>
        public void Select(string name, object item)
        {
            if (ResultField != null)
            {
                ResultField.SolriVo = new SolriVo(new SolriVoPart[] { new ValueTypePart(name) });
            }
            if (ReturnSelectedObject)
            {
                SelectedDocumentLibrary = item as K2SPDocumentLibrary ?? SelectedDocumentLibrary;
                SelectedContentType = item as K2SPContentType ?? SelectedContentType;
            }
        }

        public bool? ShowDialog()
        {
            _tree = new TreeView();
            foreach (KeyValuePair<string, object> item in LoadItems())
                _tree.Items.Add(new TreeViewItem { Header = item.Key, Tag = item });
            Button ok = new Button { Content = "OK", MinWidth = 75, Margin = new Thickness(4), IsDefault = true };
            Button cancel = new Button { Content = "Cancel", MinWidth = 75, Margin = new Thickness(4), IsCancel = true };
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(ok);
            buttons.Children.Add(cancel);
            DockPanel root = new DockPanel();
            DockPanel.SetDock(buttons, Dock.Bottom);
            root.Children.Add(buttons);
            root.Children.Add(_tree);
            _window = new Window { Title = SiteUrl, Width = 400, Height = 450, Content = root, WindowStartupLocation = WindowStartupLocation.CenterOwner, Owner = _host == null ? null : _host.AvalonWindowObject as Window };
            ok.Click += (s, e) =>
            {
                TreeViewItem selected = _tree.SelectedItem as TreeViewItem;
                if (selected == null)
                    return;
                KeyValuePair<string, object> item = (KeyValuePair<string, object>)selected.Tag;
                Select(item.Key, item.Value);
                _window.DialogResult = true;
                OKClicked?.Invoke(this, EventArgs.Empty);
            };
            cancel.Click += (s, e) => CancelClicked?.Invoke(this, EventArgs.Empty);
            return _window.ShowDialog();
        }

        public void Dispose()
        {
            if (_window != null && _window.IsVisible)
                _window.Close();
            _window = null;
        }
    }
}
