/*
 * Base model for nodes in the management tree, plus two helper types. A subclass fills display
 * flags and properties in InitializeItem, adds children to Items in QueryItem, and may register
 * context menu entries. Each entry is a ManagementContextMenu holding an id, a JavaScript call, an
 * image and a display name. The menu helpers build dictionary keys and script calls from Key, a
 * GUID created on first read, so Key stays fixed for the item's life and ties its menu entries
 * together. ItemAddedEventArgs carries one new item to event handlers.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace SourceCode.Management.Plugins.Management
{
    /// <summary>
    /// Event data for one added item; the item is set at construction and only read afterwards.
    /// </summary>
    [Serializable()]
    public class ItemAddedEventArgs : EventArgs
    {
        private ManagementItem _newItem;

        public ItemAddedEventArgs(ManagementItem newItem)
        {
            _newItem = newItem;
        }

        public ManagementItem NewItem
        {
            get { return _newItem;}
        }

    }

    /// <summary>
    /// One context menu entry; ManagementItem stores these in ContextMenuItem under a string key
    /// that may differ from ID.
    /// </summary>
    public class ManagementContextMenu
    {
        /// <summary>
        /// ManagementContextMenu parameterless constructor
        /// </summary>
        public ManagementContextMenu() { }

        /// <summary>
        /// ManagementContextMenu Constructor
        /// </summary>
        /// <param name="id">Name of the menu item</param>
        /// <param name="function">JavaScript function can also be added.</param>
        /// <param name="image">Path to an associated image</param>
        /// <param name="displayName">Name to display in the Management UI</param>
        public ManagementContextMenu(string id, string function, string image, string displayName)
        {
            ID = id;
            Function = function;
            Image = image;
            DisplayName = displayName;
        }

        private string _id;
        private string _function;
        private string _image;
        private string _displayName;


        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }

        public string Image
        {
            get { return _image; }
            set { _image = value; }
        }

        public string Function
        {
            get { return _function; }
            set { _function = value; }
        }

        public string ID
        {
            get { return _id; }
            set { _id = value; }
        }
    }

    /// <summary>
    /// The base constructors keep none of their arguments, so each subclass assigns Name, Data or
    /// XData itself.
    /// </summary>
    public abstract class ManagementItem
    { 
        /// <summary>
        /// ManagementItem Constructor
        /// </summary>
        /// <param name="name">Name of the ManagementItem. This will be displayed in the Management UI</param>
        /// <param name="data">String based ManagementItem data</param>
        public ManagementItem(string name, string data)
        {
        }

        /// <summary>
        /// ManagementItem Constructor
        /// </summary>
        public ManagementItem(string name, Dictionary<string, string> xdata)
        {
        }


        /// <summary>
        /// QueryItem method, the intended purpose is to query for sub-items of the ManagementItem.
        /// </summary>
        virtual public void QueryItem() { }


        /// <summary>
        /// Empty unless a subclass overrides it.
        /// </summary>
        public virtual string ToolTipText
        {
            get { return string.Empty; }
        }

        virtual public void InitializeItem() 
        {
        }

        #region String Name
        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        #endregion

        #region String Data
        private string _data;
        public string Data
        {
            get { return _data; }
            set { _data = value; }
        }
        #endregion

        #region ContextMenuItem
        /// <summary>
        /// Created empty on first read, so callers can add entries without a null check; setting
        /// null makes the next read create a new empty dictionary.
        /// </summary>
        virtual public Dictionary<string, ManagementContextMenu> ContextMenuItem
        {
            get 
            {
                if (_cxMenu == null)
                {
                    _cxMenu = new Dictionary<string, ManagementContextMenu>();
                }
                return _cxMenu;
            }
            set { _cxMenu = value; }
        }

        private Dictionary<string, ManagementContextMenu> _cxMenu;
        #endregion

        #region string Key
        private string _key;
        /// <summary>
        /// A new GUID string on first read, then the same value on every later read; the menu
        /// helpers strip its hyphens, e.g. "ab-cd" becomes "abcd". It has no setter, so each new
        /// item instance gets a different key.
        /// </summary>
        virtual public string Key
        {
            get
            {
                if (string.IsNullOrEmpty(_key))
                {
                    _key = Guid.NewGuid().ToString();
                }
                return _key;
            }
        }
        #endregion

        #region string Page
        private string _page;
        public string Page
        {
            get { return _page; }
            set { _page = value; }
        }
        #endregion

        #region string Image

        private string _image;
        public string Image
        {
            get { return _image; }
            set { _image = value; }
        }
        #endregion

        #region string ContextMenuId
        /// <summary>
        /// The setter appends the Key with hyphens replaced by underscores, e.g. "menu" with Key
        /// "ab-cd" stores "menu_ab_cd"; null or empty values are ignored and leave any earlier id.
        /// The getter returns null when no id has been set, which the menu helpers check before
        /// adding entries.
        /// </summary>
        public string ContextMenuId
        {
            get 
            {
                if (!string.IsNullOrEmpty(_contextMenuId))
                {
                    return _contextMenuId;
                }
                return null;    
            }
            set 
            {
                if (!string.IsNullOrEmpty(value))
                {
                 _contextMenuId = (value + "_" + Key.Replace("-", "_"));    
                }
                
            }
        }
        private string _contextMenuId;
        #endregion

        #region string PluginName
        private string _pluginName;
        /// <summary>
        /// Page paths in InsertLoadPageContextMenu are built from this value, so a subclass
        /// override decides the folder name used.
        /// </summary>
        virtual public string PluginName
        {
            get { return _pluginName; }
            set { _pluginName = value; }
        }
        #endregion

        #region string Assembly
        /// <summary>
        /// Both this and Type read the runtime subclass, not ManagementItem, and both are passed to
        /// LoadCustomPage.
        /// </summary>
        public string Assembly
        {
            get { return GetType().Assembly.FullName; }
        }
        #endregion

        #region string Type
        public string Type
        {
            get { return GetType().FullName; }
        }
        #endregion


        #region bool HasPage
        private bool _hasPage;
        virtual public bool HasPage
        {
            get { return _hasPage; }
            set { _hasPage = value; }
        }
        #endregion

        #region bool HasSubItems
        private bool _hasSubItems;
        public bool HasSubItems
        {
            get { return _hasSubItems; }
            set { _hasSubItems = value;}
        }
        #endregion

        #region ManagementItems Items
        private ManagementItemCollection _items;
        /// <summary>
        /// Created on first read, so QueryItem overrides can call Items.Add directly.
        /// </summary>
        public ManagementItemCollection Items
        {
            get 
            { 
                if(_items == null)
                {
                    _items = new ManagementItemCollection();
                }
                return _items; 
            }
        }
        #endregion


        #region string JScriptFile
        private string _jscriptFile;
        public string JScriptFile
        {
            get { return _jscriptFile; }
            set { _jscriptFile = value; }
        }
        #endregion

        #region string JScriptId
        private string _jscriptId;
        public string JScriptId
        {
            get { return _jscriptId; }
            set { _jscriptId = value; }
        }
        #endregion

        #region Dictionary<string, string> XData
        private Dictionary<string, string> _xData;
        /// <summary>
        /// Holds the reference given, not a copy, so changes made through it, as K2InstanceItem
        /// makes, reach the caller's dictionary.
        /// </summary>
        public Dictionary<string, string> XData
        {
            get { return _xData; }
            set { _xData = value; }
        }
        #endregion


        #region ViewType managementViewType
        private ViewType _managementViewType;
        public ViewType ManagementViewType
        {
            get { return _managementViewType; }
            set { _managementViewType = value; }
        }
        #endregion

        /// <summary>
        /// Creates a generic loading context menu for the current item.
        /// </summary>
        /// <param name="displayName">Display Name of the current menu item.</param>
        /// <param name="imageFile">Path to the image for the menu item</param>
        public void InsertLoadPageContextMenu(string displayName, string imageFile)
        {
            // Entries can only be added after ContextMenuId is set; otherwise this throws.
            if (string.IsNullOrEmpty(ContextMenuId))
            {
                throw new Exception(Resources.ex_ContextError);
            }

            // The Key without hyphens and the display name with spaces as underscores make the
            // entry key, e.g. "Edit Item" and Key "ab-cd" give "add_Edit_Item_abcd".
            string strKey = Key.Replace("-", "");
            string displayName2 = displayName.Replace(" ", "_");

            // A second call with the same display name is ignored rather than throwing a duplicate
            // key error.
            if (!ContextMenuItem.ContainsKey("add_" + displayName2 + "_" + strKey))
            {
                // The script targets a container id of "childCont_" plus the same hyphen-free key.
                ContextMenuItem.Add(("add_" + displayName2 + "_" + strKey),
                    new ManagementContextMenu("add_" + displayName2 + "_" + strKey,
                        ("javascript:LoadPage('childCont_" + strKey + "');"),
                        imageFile,
                        displayName));
            }
        }


        /// <summary>
        /// Creates a Custom loading context menu for the current item.
        /// </summary>
        /// <param name="displayName">Display Name of the current menu item.</param>
        /// <param name="imageFile">Path to the image for the menu item</param>
        /// <param name="pageToLoad">The System.Type to load into Context</param>
        public void InsertLoadPageContextMenu(string displayName, string imageFile, string pageToLoad)
        {
            if (string.IsNullOrEmpty(ContextMenuId))
            {
                throw new Exception("Context menu items cannot be added without a ContextMenuID");
            }

            string strKey = Key.Replace("-", "");
            string displayName2 = displayName.Replace(" ", "_");
            if (!ContextMenuItem.ContainsKey("add_" + displayName2 + "_" + strKey))
            {
                // E.g. PluginName "P" and page "X.aspx" give "Plugins/P/Pages/X.aspx".
                string pagePath = @"Plugins/" + PluginName + "/Pages/" + pageToLoad;
                string data = string.Empty;
                string xData = string.Empty;

                if (!string.IsNullOrEmpty(Data))
                {
                    data = Data;
                }
                // XData is flattened to key!value* pairs, so {A:1, B:2} gives "A!1*B!2*" in the
                // dictionary's enumeration order; null XData gives an empty string.
                if (XData != null)
                {
                    foreach (KeyValuePair<string, string> kvp in XData)
                    {
                        xData += kvp.Key + "!" + kvp.Value + "*";
                    }
                }
                
                // Every argument except the container id passes through EncodeJsString before
                // going inside single quotes in the call.
                ContextMenuItem.Add("add_" + displayName2 + "_" + strKey,
                    new ManagementContextMenu("add_" + displayName2 + "_" + strKey,
                    ("javascript:LoadCustomPage('childCont_" + strKey + "', '" + EncodeJsString(pagePath) + "', '" + EncodeJsString(Assembly) + "', '" + EncodeJsString(Type) + "', '" + EncodeJsString(Name) + "', '" + EncodeJsString(data) + "', '" + EncodeJsString(xData) + "');"),
                    imageFile,
                    displayName));
            }
        }

        #region Default Context Menu Items



        /// <summary>
        /// Creates a refresh Context item. This refreshes all items of the node being refreshed.
        /// </summary>
        /// <param name="displayName">Display Name of the Current menu item.</param>
        /// <param name="imageFile">Path to the image for the menu item</param>
        public void InsertRefreshContextMenu(string displayName, string imageFile)
        {
            if (string.IsNullOrEmpty(ContextMenuId))
            {
                throw new Exception("Context menu items cannot be added without a ContextMenuID");
            }
            string strKey = Key.Replace("-", "");
            string displayName2 = displayName.Replace(" ", "_");

            // The dictionary key includes the display name, while the entry's ID is "refresh_"
            // plus the hyphen-free Key alone, and the image is the fixed path
            // ./Images/refresh_green2.gif.
            if (!ContextMenuItem.ContainsKey("refresh_" + displayName2 + "_" + strKey))
            {
                ContextMenuItem.Add("refresh_" + displayName2 + "_" + strKey,
                new ManagementContextMenu("refresh_" + strKey,
                ("javascript:Refresh('" + strKey + "');"),
                "./Images/refresh_green2.gif",
                displayName));
            }
        }
        #endregion

        private static string EncodeJsString(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                if (c < 0x20 || c == '\'' || c == '"' || c == '\\' || c == '<' || c == '>' || c == '&' || c == '\u2028' || c == '\u2029')
                {
                    sb.AppendFormat("\\u{0:x4}", (int)c);
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }
        
    }

}
