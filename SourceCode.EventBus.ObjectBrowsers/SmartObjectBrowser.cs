/*
 * Serves a SmartObject metadata browser as TreeData nodes and loads them one level at a time.
 * GetTree takes the ReturnData string of the node the caller wants to expand. An empty string
 * yields the root category. A "Category" token yields child categories plus that category's
 * SmartObjects, a "SmartObject" token yields its methods and list methods, and a method token
 * yields the properties that method takes or returns. Each node built here stores in ReturnData
 * the token that the next GetTree call expects, so the client walks the tree by feeding those
 * strings back. The connection string is the only shared state, and every loader opens and closes
 * its own server connection with it.
 */
using System;
using System.Collections.Generic;
using SourceCode.EventBus.Interfaces;
using SourceCode.Categories.Client;
using SourceCode.EventBus.Common.ObjectBrowser;
using SourceCode.SmartObjects.Management;
using SourceCode.SmartObjects.Client;
using SourceCode.Hosting.Client.BaseAPI;
using SourceCode.EventBus.Common.Enumerators;

namespace SourceCode.EventBus.ObjectBrowsers
{
    /// <summary>
    /// Implements IObjectBrowser by passing each public call to one private loader. Nothing is
    /// cached between calls, so repeated calls query the servers again and build new TreeData
    /// objects.
    /// </summary>
    public class SmartObjectBrowser : IObjectBrowser
    {
        #region Local Variables
        /// <summary>
        /// Connection string that every loader passes to Connection.Open. It stays null until the
        /// ConnectionString setter runs, so it must be assigned before any public method is called.
        /// </summary>
        private string _connectionString;
        #endregion

        #region Public Function
        /// <summary>
        /// This function returns the TreeData Object
        /// </summary>
        /// <returns></returns>
        public TreeData GetTree(string data)
        {
            // Entry point for expanding a node. The data value is either empty or a ReturnData
            // token written by an earlier call, and BuildTree sends it to the loader for that node
            // kind.
            return this.BuildTree(data);
        }
        public TreeData GetListObject(string ID, string listType)
        {
            // ID must parse as a Guid. Only a listType equal to the SmartObject enum member name
            // yields an item; any other value yields an empty TreeData.
            return this.LoadListObject(ID, listType);
        }
        public TreeData Search(string searchString)
        {
            // Passes the raw search text through. The results are SmartObject nodes with the same
            // ReturnData token that category expansion produces, so they can be expanded through
            // GetTree.
            return this.LoadSearchData(searchString);
        }

         #endregion

        #region Properties

        /// <summary>
        /// Sets the underlying connection string that will be used in returning data.
        /// </summary>
        public string ConnectionString
        {
            set { _connectionString = value; }
            get { return _connectionString; }
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// This function initiates the GetTree process
        /// </summary>
        /// <returns></returns>
        private TreeData BuildTree(string data)
        {
            // Holds the split token. Element 0 selects the node kind and the following elements
            // are that kind's arguments.
            string[] TempString = null;

            // An empty string asks for the top of the tree. LoadCategories answers it with a
            // single root category node, not with that category's children.
            if (data == "")
            {
                return this.LoadCategories("");
            }
            else
            {
                if (data.Contains("_._"))
                {
                    // The separator is the three-character sequence "_._". For example,
                    // "SmartObjectMethod_._Load_._<soGuid>" splits into {"SmartObjectMethod",
                    // "Load", "<soGuid>"}. Element 1 is then the method name and element 2 the
                    // SmartObject Guid, which matches the argument order of both property loaders.
                    TempString = data.Split(new string[] { "_._" }, StringSplitOptions.None);
                }
                // Dispatch uses an exact, case-sensitive match on the kind prefix that the loaders
                // write into ReturnData.
                switch (TempString[0])
                {
                        #region Case Category
                    case "Category":
                        // TempString[1] is the integer category Id that LoadCategories wrote, for
                        // example "Category_._1" gives "1".
                        return this.LoadCategories(TempString[1]);
                        #endregion
                        #region Case SmartObject
                    case "SmartObject":
                        // TempString[1] is the SmartObject Guid string written by the category,
                        // search and list loaders.
                        return LoadSmartObjectEvents(TempString[1]);
                        #endregion
                        #region Case SmartObjectMethod
                    case "SmartObjectMethod":
                        // Regular methods carry their name in element 1 and the owning SmartObject
                        // Guid in element 2.
                        return this.LoadSmartObjectProperties(TempString[1], TempString[2]);
                        #endregion
                        #region Case SmartObjectListMethod
                    case "SmartObjectListMethod":
                        // List methods are routed separately because LoadSmartObjectEvents gives
                        // both method kinds the same ListType, and only this ReturnData prefix
                        // tells them apart.
                        return this.LoadListSmartObjectProperties(TempString[1], TempString[2]);
                        #endregion
                        #region Default
                    default:
                        // Unknown kinds return null rather than an empty TreeData, so callers must
                        // handle a null result.
                        return null;
                   #endregion
                }
            }
        }

        /// <summary>
        /// This function creates List item for the List Object.
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="listType"></param>
        /// <returns></returns>
        private TreeData LoadListObject(string ID, string listType)
        {
            // GetSmartObjects on the management server takes an array of Guids and returns summary
            // info. LoadCategories uses the same call for a category's members, so the items built
            // here match those.
            var smartObjectManagementServer = new SmartObjectManagementServer();
            SmartObjectExplorer smartObjectExplorer = null;
            ListItem item = null;
            try
            {
                smartObjectManagementServer.CreateConnection();
                smartObjectManagementServer.Connection.Open(this._connectionString);
                // new Guid throws FormatException when ID is not a Guid string. The catch block
                // rethrows it, and the finally block still closes the connection.
                var tempGuid = new System.Guid[] { new Guid(ID) };
                TreeData list = new TreeData();
                // The comparison is against the enum member name, so listType is matched
                // case-sensitively.
                if (listType == ListType.SmartObject.ToString())
                {
                    smartObjectExplorer = smartObjectManagementServer.GetSmartObjects(tempGuid);
                    // An unknown Guid gives an empty SmartObjects collection and so an empty
                    // TreeData, not an exception.
                    if (smartObjectExplorer.SmartObjects.Count > 0)
                    {
                        // Only index 0 is read, since the request array holds a single Guid.
                        SmartObjectInfo tempInfo = smartObjectExplorer.SmartObjects[0];
                        item = new ListItem();
                        item.DisplayName = tempInfo.Metadata.DisplayName;
                        item.EventIdentifier = tempInfo.Guid.ToString();
                        // ReturnData uses the token that BuildTree sends to LoadSmartObjectEvents,
                        // so this item can be expanded into its methods.
                        item.ReturnData = "SmartObject_._" + tempInfo.Guid.ToString();
                        item.ImageClosed = SmartObjectBrowser.Constants.SmartObjectImageClosed;
                        item.ImageOpen = SmartObjectBrowser.Constants.SmartObjectImageOpen;
                        item.ListType = ListType.SmartObject;
                        list.Lists.Add(item);
                    }
                    else
                    {
                        return list;
                    }
                }
              
                return list;
            }
            catch
            {
                // A bare throw rethrows with the original stack trace. The try block exists so the
                // finally cleanup runs on both success and failure.
                throw;
            }
            finally
            {
                // The connection is closed only when IsConnected reports it open. The locals are
                // then cleared.
                if (smartObjectManagementServer != null && smartObjectManagementServer.Connection.IsConnected)
                {
                    smartObjectManagementServer.Connection.Close();
                }
                item = null;
                smartObjectExplorer = null;
                smartObjectManagementServer = null;
            }
        }

        /// <summary>
        /// This function will return a list of categories contained in a category.
        /// </summary>
        /// <returns>Returns a list of categories that will be added to the TreeData object.</returns>
        private TreeData LoadCategories(string categoryID)
        {

            #region "Local Variables"
            // Locals are declared null before the try block so the finally block can see whichever
            // servers were created before a failure.
            CategoryServer server = null;
            CategoryManager manager = null;
            Category myCategory = null;
            Guid[] soCategoryData = null;
            SmartObjectManagementServer soManager = null;
            ListItem item = null;
            TreeData lData = null;
            List<ListItem> tempItems = null; 
            #endregion

            try
            {
                #region Init the servers
                server = new CategoryServer();
                server.CreateConnection();
                server.Connection.Open(_connectionString);

                // Loads category manager data restricted to SmartObject categories. Its
                // RootCategory serves the empty-Id case and its Categories collection the lookup
                // by Id.
                manager = server.GetCategoryManagerData(1, true, CategoryServer.dataType.SmartObjects);

                lData = new TreeData();
                #endregion

                #region Get the category
                // An empty Id means the caller wants only the entry node: one item for the root
                // category, with none of its children loaded.
                if (categoryID == "")
                {
                    myCategory = manager.RootCategory;
                    item = new ListItem();
                    item.DisplayName = myCategory.Metadata.DisplayName;
                    // Categories get a new random EventIdentifier on every call, so this value
                    // differs between requests for the same category; only ReturnData identifies
                    // it.
                    item.EventIdentifier = Guid.NewGuid().ToString();
                    // The category Id is stored as an integer string, for example "Category_._1".
                    // BuildTree sends that value back here to expand it.
                    item.ReturnData = "Category_._" + myCategory.Id.ToString();
                    item.ImageClosed = SmartObjectBrowser.Constants.CategoryImageClosed;
                    item.ImageOpen = SmartObjectBrowser.Constants.CategoryImageOpen;
                    item.ListType = ListType.Folder;
                    lData.Lists.Add(item);
                    return lData;
                }

                #endregion


               #region Load the category
                // int.Parse throws FormatException on a non-numeric Id. The exception passes
                // through the rethrowing catch.
                myCategory = manager.Categories.GetCategoryById(int.Parse(categoryID));
                Category[] tempCategories = myCategory.GetChildCategories();
                tempItems = new List<ListItem>();

                // Child categories go straight into the result in the order GetChildCategories
                // returns them. They stay ahead of the SmartObjects and are not sorted.
                foreach (Category tempCategory in tempCategories)
                {
                    item = new ListItem();
                    item.DisplayName = tempCategory.Metadata.DisplayName;
                    item.EventIdentifier = Guid.NewGuid().ToString();
                    item.ReturnData = "Category_._" + tempCategory.Id.ToString();
                    item.ImageClosed = SmartObjectBrowser.Constants.CategoryImageClosed;
                    item.ImageOpen = SmartObjectBrowser.Constants.CategoryImageOpen;
                    item.ListType = ListType.Folder;
                    lData.Lists.Add(item);
                }

                #region Loop through and get each smart object id in the category
                // The array gets one slot per DataList entry, and tempCount fills the slots in
                // order. Each entry's Data is parsed as a Guid, so an entry that is not a Guid
                // string throws FormatException.
                soCategoryData = new Guid[myCategory.DataList.Count];
                int tempCount = 0;
                foreach (CategoryData tempData in myCategory.DataList)
                {
                    soCategoryData[tempCount] = new Guid(tempData.Data);
                    tempCount++;
                }
                #endregion

                #region "Load the Smart Objects"
                // The management connection is opened only when the category has members, so an
                // empty category uses just the category server.
                if (myCategory.DataList.Count > 0)
                {
                    soManager = new SmartObjectManagementServer();
                    soManager.CreateConnection();
                    soManager.Connection.Open(_connectionString);

                    //load smartobjects and order by display name
                    SmartObjectExplorer explorer = soManager.GetSmartObjects(soCategoryData);
                    // Each returned SmartObject becomes a node whose EventIdentifier is its Guid.
                    // That value stays the same across calls, unlike the random identifiers on
                    // category nodes.
                    foreach (SmartObjectInfo tempInfo in explorer.SmartObjects)
                    {
                        item = new ListItem();
                        item.DisplayName = tempInfo.Metadata.DisplayName;
                        item.EventIdentifier = tempInfo.Guid.ToString();
                        item.ReturnData = "SmartObject_._" + tempInfo.Guid.ToString();
                        item.ImageClosed = SmartObjectBrowser.Constants.SmartObjectImageClosed;
                        item.ImageOpen = SmartObjectBrowser.Constants.SmartObjectImageOpen;
                        item.ListType = ListType.SmartObject;
                        tempItems.Add(item);
                    }
                }
                #endregion

                // Only the SmartObject items are sorted, by display name through
                // TreeData.CompareListsByDisplayName, and they are appended after the folders. For
                // example, folders B and A followed by objects Zeta and Alpha give B, A, Alpha,
                // Zeta.
                tempItems.Sort(TreeData.CompareListsByDisplayName);
                foreach (ListItem li in tempItems)
                {
                    lData.Lists.Add(li);
                }
                return lData;
                #endregion

            }
            catch
            {
                throw;
            }
            finally
            {
                // Each server is closed only if it was created and is still connected, so
                // whichever connections were opened before a failure get closed.
                if (server != null && server.Connection.IsConnected)
                {
                    server.Connection.Close();
                }
                myCategory = null;
                lData = null;
                item = null;
                tempItems = null;
                if (soManager != null && soManager.Connection.IsConnected)
                {
                    soManager.Connection.Close();
                }
                soManager = null;
                soCategoryData = null;
                manager = null;
                if (server != null && server.Connection.IsConnected)
                {
                    server.Connection.Close();
                }
                server = null;
            }
        }

        /// <summary>
        /// This function will return a list of categories contained in a category.
        /// </summary>
        /// <returns>Returns a list of categories that will be added to the TreeData object.</returns>
        private TreeData LoadCategory(string categoryID)
        {

            #region "Local Variables"
            CategoryServer server = null;
            CategoryManager manager = null;
            Category myCategory = null;
            Guid[] soCategoryData = null;
            SmartObjectManagementServer soManager = null;
            ListItem item = null;
            TreeData lData = null;
            List<ListItem> tempItems = null; 
            #endregion

            try
            {
                #region Init the servers

                server = new CategoryServer();
                server.CreateConnection();
                server.Connection.Open(_connectionString);
                // The category manager is fetched by name here, not through GetCategoryManagerData
                // as in LoadCategories. There is no empty-Id branch, so categoryID must be
                // numeric.
                manager = server.GetCategoryManager("SmartObject Categories", true);
                #endregion

                #region Get the category

                myCategory = manager.Categories.GetCategoryById(int.Parse(categoryID));
                // Child categories are listed first in server order, with the same item shape as
                // in LoadCategories.
                Category[] tempCategories = myCategory.GetChildCategories();
                lData = new TreeData();
                tempItems = new List<ListItem>();

                foreach (Category tempCategory in tempCategories)
                {
                    item = new ListItem();
                    item.DisplayName = tempCategory.Metadata.DisplayName;
                    item.EventIdentifier = Guid.NewGuid().ToString();
                    item.ReturnData = "Category_._" + tempCategory.Id.ToString();
                    item.ImageClosed = SmartObjectBrowser.Constants.CategoryImageClosed;
                    item.ImageOpen = SmartObjectBrowser.Constants.CategoryImageOpen;
                    item.ListType = ListType.Folder;
                    lData.Lists.Add(item);
                }
                #endregion

                #region Loop through and get each smart object id in the category
                // The SmartObject Guids of the category's members are collected the same way as in
                // LoadCategories, one slot per DataList entry.
                soCategoryData = new Guid[myCategory.DataList.Count];
                int tempCount = 0;
                foreach (CategoryData tempData in myCategory.DataList)
                {
                    soCategoryData[tempCount] = new Guid(tempData.Data);
                    tempCount++;
                }
                #endregion

                #region "Load the Smart Objects"
                // The management connection is opened only when the category has members.
                if (myCategory.DataList.Count > 0)
                {
                    soManager = new SmartObjectManagementServer();
                    soManager.CreateConnection();
                    soManager.Connection.Open(_connectionString);

                    //load smartobjects and order by display name
                    SmartObjectExplorer explorer = soManager.GetSmartObjects(soCategoryData);
                    foreach (SmartObjectInfo tempInfo in explorer.SmartObjects)
                    {
                        item = new ListItem();
                        item.DisplayName = tempInfo.Metadata.DisplayName;
                        item.EventIdentifier = tempInfo.Guid.ToString();
                        item.ReturnData = "SmartObject_._" + tempInfo.Guid.ToString();
                        item.ImageClosed = SmartObjectBrowser.Constants.SmartObjectImageClosed;
                        item.ImageOpen = SmartObjectBrowser.Constants.SmartObjectImageOpen;
                        item.ListType = ListType.SmartObject;
                        tempItems.Add(item);
                    }
                }
                #endregion

                // Only SmartObject items are sorted by display name before being appended after
                // the folders.
                tempItems.Sort(TreeData.CompareListsByDisplayName);
                foreach (ListItem li in tempItems)
                {
                    lData.Lists.Add(li);
                }
                return lData;

            }
            catch
            {
                throw;
            }
            finally
            {
                myCategory = null;
                lData = null;
                item = null;
                tempItems = null;
                manager = null;
                // The SmartObject management connection and the category connection are each
                // closed only if they were created and are still open.
                if (soManager != null && soManager.Connection.IsConnected)
                {
                    soManager.Connection.Close();
                }
                soManager = null;
                soCategoryData = null;
                if (server != null && server.Connection.IsConnected)
                {
                    server.Connection.Close();
                }
                server = null;
            }
        }

        /// <summary>
        /// This function will return a list of Events contained in a smart object.
        /// </summary>
        /// <param name="soGuid"></param>
        /// <returns>Returns a list of events that will be added to the TreeData object.</returns>
        private TreeData LoadSmartObjectEvents(string soGuid)
        {
            #region Local Variables
            SmartObjectClientServer server = null;
            SmartObject smartObject = null;
            Guid guid;
            TreeData data = null;
            ListItem item = null; 
            #endregion

            try
            {
                // The client server's GetSmartObject returns the full SmartObject, whose Methods
                // and ListMethods collections are read below.
                server = new SmartObjectClientServer();
                server.CreateConnection();
                server.Connection.Open(_connectionString);
                // new Guid throws FormatException when soGuid is not a Guid string. The finally
                // block still closes the connection.
                guid = new Guid(soGuid);
                smartObject = server.GetSmartObject(guid);
                data = new TreeData();
                // Regular methods are listed first, then list methods, each in its collection's
                // order.
                foreach (SmartMethod tempMethod in smartObject.Methods)
                {
                    item = new ListItem();
                    item.DisplayName = tempMethod.Metadata.DisplayName;
                    // EventIdentifier is the method Name, not a Guid, so it is unique only within
                    // this SmartObject.
                    item.EventIdentifier = tempMethod.Name;
                    // The token carries the method name and the SmartObject Guid, so expanding it
                    // in BuildTree reaches LoadSmartObjectProperties with both values it needs.
                    item.ReturnData = "SmartObjectMethod_._" + tempMethod.Name + "_._" + soGuid;
                    item.ImageClosed = SmartObjectBrowser.Constants.MethodImageClosed;
                    item.ImageOpen = SmartObjectBrowser.Constants.MethodImageOpen;
                    item.ListType = ListType.SmartObjectMethod;
                    data.Lists.Add(item);
                }
                foreach (SmartListMethod tempMethod in smartObject.ListMethods)
                {
                    item = new ListItem();
                    item.DisplayName = tempMethod.Metadata.DisplayName;
                    item.EventIdentifier = tempMethod.Name;
                    // The same token shape with the list prefix, so BuildTree sends it to
                    // LoadListSmartObjectProperties.
                    item.ReturnData = "SmartObjectListMethod_._" + tempMethod.Name + "_._" + soGuid;
                    item.ImageClosed = SmartObjectBrowser.Constants.MethodImageClosed;
                    item.ImageOpen = SmartObjectBrowser.Constants.MethodImageOpen;
                    // List methods share ListType.SmartObjectMethod and the method images with
                    // regular methods; only the ReturnData prefix differs.
                    item.ListType = ListType.SmartObjectMethod;
                    data.Lists.Add(item);
                }
                return data;
            }
            catch
            {
                throw;
            }
            finally
            {
                item = null;
                data = null;
                smartObject = null;
                if (server != null && server.Connection.IsConnected)
                {
                    server.Connection.Close();
                }
                server = null;
            }
           
        }

        /// <summary>
        /// This function will set of properties associated with a method.
        /// </summary>
        /// <param name="smartMethodName"></param>
        /// <param name="soGuid"></param>
        /// <returns>Returns a list of properties that will be added to the TreeData object.</returns>
        private TreeData LoadSmartObjectProperties(string smartMethodName, string soGuid)
        {
            #region Local Variables
            SmartObjectClientServer server = null;
            SmartObject smartObject = null;
            SmartMethod _method = null;
            bool _isList = false;
            Guid guid;
            TreeData data = null;
            PropertyItem property = null; 
            #endregion

            try
            {
                server = new SmartObjectClientServer();
                server.CreateConnection();
                server.Connection.Open(_connectionString);
                guid = new Guid(soGuid);
                smartObject = server.GetSmartObject(guid);
                data = new TreeData();
                // Linear search by exact, case-sensitive name through the regular Methods
                // collection. The first match wins.
                foreach (SmartMethod tempMethod in smartObject.Methods)
                {
                    if (tempMethod.Name == smartMethodName)
                    {
                        _method = tempMethod;
                        // A regular method whose Type is List still marks every returned property
                        // as a list property.
                        if (_method.Type == MethodType.List)
                        {
                            _isList = true;                            
                        }
                        break;                        
                    }
                }

                // Collects the names of the properties the method takes or returns: inputs first,
                // then return properties not already present. For example, inputs {ID} and returns
                // {ID, Name} give {ID, Name}.
                List<string> _usedProperties = new List<string>();

                foreach (SmartProperty input in _method.InputProperties)
                {
                    _usedProperties.Add(input.Name);
                }

                foreach (SmartProperty input in _method.ReturnProperties)
                {
                    if (!_usedProperties.Contains(input.Name))
                    {
                        _usedProperties.Add(input.Name);
                    }
                }


                // The output follows the SmartObject's property order, not the method's, and lists
                // each matching property once with the SmartObject's own metadata.
                foreach (SmartProperty tempProperty in smartObject.Properties)
                {
                    if (_usedProperties.Contains(tempProperty.Name))
                    {
                        property = new PropertyItem();
                        property.ID = tempProperty.Name;
                        property.DisplayName = tempProperty.Metadata.DisplayName;
                        property.Image = SmartObjectBrowser.Constants.PropertyImage;
                        property.isList = _isList;
                        // DataType is the string name of the property's type enum value.
                        property.DataType = tempProperty.Type.ToString();
                        // Every property names the same mapping data provider type, and
                        // DataProviderData gives that provider the property name to read.
                        property.DataProvider = "SourceCode.EventBus.Mapping.SOXMLDataProvider";
                        property.DataProviderData = tempProperty.Name;
                        data.Properties.Add(property);
                    }
                }
                return data;
            }
            catch
            {
                throw;
            }
            finally
            {
                property = null;
                data = null;
                smartObject = null;
                _method = null;
                if (server != null && server.Connection.IsConnected)
                {
                    server.Connection.Close();
                }
                server = null;
            }
        }

        /// <summary>
        /// This function will return the set of properties associated with a list method.
        /// </summary>
        /// <param name="smartListMethodName"></param>
        /// <param name="soGuid"></param>
        /// <returns>Returns a list of properties that will be added to the TreeData object.</returns>
        private TreeData LoadListSmartObjectProperties(string smartListMethodName, string soGuid)
        {
            #region Local Variables
            SmartObjectClientServer server = null;
            SmartObject smartObject = null;
            SmartListMethod _method = null;
            bool _isList = false;
            Guid guid;
            TreeData data = null;
            PropertyItem property = null; 
            #endregion

            try
            {
                server = new SmartObjectClientServer();
                server.CreateConnection();
                server.Connection.Open(_connectionString);
                guid = new Guid(soGuid);
                smartObject = server.GetSmartObject(guid);
                data = new TreeData();


                #region Get the list method from the smartobject
                // Only ListMethods is searched. Finding the method is what sets _isList, so every
                // property returned here is flagged as a list.
                foreach (SmartListMethod tempMethod in smartObject.ListMethods)
                {
                    if (tempMethod.Name == smartListMethodName)
                    {
                        _method = tempMethod;
                        _isList = true;
                        break;
                    }
                }
                #endregion

                #region Build a list of used proeprties
                // Builds the same union as LoadSmartObjectProperties: input names, then return
                // names not already included.
                List<string> _usedProperties = new List<string>();

                foreach (SmartProperty input in _method.InputProperties)
                {
                    _usedProperties.Add(input.Name);
                }

                foreach (SmartProperty input in _method.ReturnProperties)
                {
                    if (!_usedProperties.Contains(input.Name))
                    {
                        _usedProperties.Add(input.Name);
                    }
                }
                #endregion

                #region Loop through the smartobject properties and return those in the usedproperties collection
                // Emits only the SmartObject properties the list method uses, in the SmartObject's
                // property order.
                foreach (SmartProperty tempProperty in smartObject.Properties)
                {
                    if (_usedProperties.Contains(tempProperty.Name))
                    {
                        property = new PropertyItem();
                        property.ID = tempProperty.Name;
                        property.DisplayName = tempProperty.Metadata.DisplayName;
                        property.Image = SmartObjectBrowser.Constants.PropertyImage;
                        property.isList = _isList;
                        property.DataType = tempProperty.Type.ToString();
                        property.DataProvider = "SourceCode.EventBus.Mapping.SOXMLDataProvider";
                        property.DataProviderData = tempProperty.Name;
                        data.Properties.Add(property);
                    }
                }
                #endregion

                return data;
            }
            catch
            {
                throw;
            }
            finally
            {
                property = null;
                data = null;
                smartObject = null;
                _method = null;
                if (server != null && server.Connection.IsConnected)
                {
                    server.Connection.Close();
                }
                server = null;
            }
        }

        /// <summary>
        /// Loads up the search data for the browser.
        /// </summary>
        /// <param name="searchString">Whole or partial string to search on.</param>
        /// <returns><see cref="TreeData"/></returns>
        private TreeData LoadSearchData(string searchString)
        {
            var soManager = new SmartObjectManagementServer();
            ListItem item = null;
            try
            {
                soManager.CreateConnection();
                soManager.Connection.Open(this._connectionString);
                TreeData data = new TreeData();
                // GetSmartObjectsStartsWith does the matching. Results are added in the order
                // returned, without the display-name sort that LoadCategories applies.
                SmartObjectExplorer explorer = soManager.GetSmartObjectsStartsWith(searchString);
                foreach (SmartObjectInfo tempInfo in explorer.SmartObjects)
                {
                    item = new ListItem();
                    item.DisplayName = tempInfo.Metadata.DisplayName;
                    item.EventIdentifier = tempInfo.Guid.ToString();
                    // Uses the SmartObject token, so a search hit expands into its methods through
                    // GetTree just like a node found by browsing categories.
                    item.ReturnData = "SmartObject_._" + tempInfo.Guid.ToString();
                    item.ImageClosed = SmartObjectBrowser.Constants.SmartObjectImageClosed;
                    item.ImageOpen = SmartObjectBrowser.Constants.SmartObjectImageOpen;
                    item.ListType = ListType.SmartObject;
                    data.Lists.Add(item);
                }
                return data;
            }
            catch
            {
                throw;
            }
            finally
            {
                item = null;
                if (soManager != null && soManager.Connection.IsConnected)
                {
                    soManager.Connection.Close();
                }
                soManager = null;
            }
        } 
        #endregion

        #region Constructor
        /// <summary>
        /// No setup is done here. ConnectionString must be assigned before any browsing or search
        /// call.
        /// </summary>
        public SmartObjectBrowser()
        {
        }

        #endregion

        #region Browser Constants
        /// <summary>
        /// This class contains the Constants for this Specific Object Browser.
        /// </summary>
        public static class Constants
        {
            /// <summary>
            /// Relative image paths sent to the browser UI. Categories use separate open and closed
            /// folder images, while SmartObjects and methods use one image for both states.
            /// </summary>
            internal static string CategoryImageClosed = "images/OB/folder_closed.gif";
            internal static string CategoryImageOpen = "images/OB/folder_open.gif";
            internal static string SmartObjectImageClosed = "images/OB/SmartObject.gif";
            internal static string SmartObjectImageOpen = "images/OB/SmartObject.gif";
            internal static string MethodImageClosed = "images/OB/Event_bus.gif";
            internal static string MethodImageOpen = "images/OB/Event_bus.gif";
            internal static string PropertyImage = "images/OB/smartobject_properties.gif";                       
        }
        #endregion
    }
}
