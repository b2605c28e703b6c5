/*
 * Helper methods for a WinForms tool that browses SmartObject services. Tree extensions put
 * placeholder child nodes under unloaded nodes and walk nodes depth-first. They also save the full
 * paths of expanded nodes and restore them later by clicking each node along a path, so that
 * children load on demand. Server helpers open connections with the form's shared connection
 * string and find the folder and category path that hold a service object or SmartObject. The
 * display helpers turn exceptions into message boxes and reset the wait cursor that Busy sets.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SourceCode.Categories.Client;
using SourceCode.Data.SmartObjectsClient;
using SourceCode.Hosting.Client.BaseAPI;
using SourceCode.Security.UserRoleManager.Client;
using SourceCode.SmartObjects.Authoring;
using SourceCode.SmartObjects.Client;
using SourceCode.SmartObjects.Management;

namespace SmartObjectServiceTester
{
    #region Common Class
    static class Common
    {
        /// <summary>
        /// Name and text of the placeholder child node; RemoveDummy knows the placeholder only by
        /// this name.
        /// </summary>
        private const string DUMMY = "dummy";

        #region Focus Form
        /// <summary>
        /// Win32 import that Stop uses to bring the form's window to the foreground.
        /// </summary>
        [DllImport("User32.dll")]
        public static extern Int32 SetForegroundWindow(int hWnd);
        #endregion

        #region AddDummyNode(this TreeNode serviceNode)
        /// <summary>
        /// Puts a placeholder child under a node whose real children are not loaded yet; a null
        /// node is ignored.
        /// </summary>
        public static void AddDummyNode(this TreeNode serviceNode)
        {
            if (serviceNode == null)
                return;

            var node = new TreeNode(DUMMY);
            node.Name = DUMMY;
            serviceNode.Nodes.Add(node);
        }
        #endregion

        #region Busy(Form form)
        /// <summary>
        /// Shows the wait cursor on the form; Stop or DisplayError(Exception, Form) sets it back to
        /// the default cursor.
        /// </summary>
        public static void Busy(Form form)
        {
            form.Cursor = Cursors.WaitCursor;
        }
        #endregion

        #region GetAllNodes(this TreeNodeCollection treeNodeCollection)
        /// <summary>
        /// Lazily yields every node in pre-order: each node, then all of its descendants, then its
        /// next sibling.
        /// </summary>
        public static IEnumerable<TreeNode> GetAllNodes(this TreeNodeCollection treeNodeCollection)
        {
            foreach (TreeNode treeNode in treeNodeCollection)
            {
                yield return treeNode;

                foreach (var subTreeNode in treeNode.Nodes.GetAllNodes())
                {
                    yield return subTreeNode;
                }
            }
        }
        #endregion

        #region GetCategoryManager()
        /// <summary>
        /// Opens a category server with the shared connection string and asks it for the
        /// SmartObject category manager.
        /// </summary>
        public static CategoryManager GetCategoryManager()
        {
            #region Get Category Server

            var categoryServer = GetK2Server<CategoryServer>();

            #endregion

            #region Get Category Manager

            CategoryManager categoryManager;

            // Disposing the connection closes it at the end of this block, so the manager is
            // obtained while the connection is open.
            using (categoryServer.Connection)
            {
                categoryManager = categoryServer.GetCategoryManager(CategoryServer.categoryType.SmartObject, true);
            }

            return categoryManager;

            #endregion
        }
        #endregion

        #region GetFolder(this FolderCollection folderCollection, string serviceObjectName)
        /// <summary>
        /// Searches first among the folders directly in this collection, then recursively in each
        /// folder's subfolders in order, and returns the first folder that directly holds a service
        /// object with this name; null if there is none.
        /// </summary>
        public static Folder GetFolder(this FolderCollection folderCollection, string serviceObjectName)
        {
            if (folderCollection.Count == 0)
                return null;

            var folder = (from f in folderCollection.OfType<Folder>()
                          from s in f.ServiceObjects.OfType<ServiceObject>()
                          where s.Name == serviceObjectName
                          select f).FirstOrDefault();

            if (folder != null)
                return folder;

            foreach (var f in folderCollection.OfType<Folder>())
            {
                folder = GetFolder(f.Folders, serviceObjectName);

                if (folder != null)
                    return folder;
            }

            return null;
        }
        #endregion

        #region GetFolderFullDisplayName(this ServiceObject serviceObject)
        /// <summary>
        /// Returns the backslash-joined folder path of the service object inside its service
        /// instance, or null if the object has no containing ServiceInstance or no folder holds it
        /// by name.
        /// </summary>
        public static string GetFolderFullDisplayName(this ServiceObject serviceObject)
        {
            var serviceInstance = serviceObject.FindContainerOfType<ServiceInstance>();

            if (serviceInstance == null)
                return null;

            var folder = serviceInstance.Folders.GetFolder(serviceObject.Name);

            if (folder == null)
                return null;

            return folder.GetFullDisplayName();
        }
        #endregion

        #region GetFullDisplayName(this Folder folder)
        /// <summary>
        /// Recursively prefixes the ancestors' display names: a folder "B" whose parent is "A" and
        /// whose grandparent is null gives "A\B".
        /// </summary>
        public static string GetFullDisplayName(this Folder folder)
        {
            var folderFullDisplayName = string.Empty;

            if (folder.ParentFolder != null)
                folderFullDisplayName = folder.ParentFolder.GetFullDisplayName() + "\\";

            return folderFullDisplayName + folder.DisplayName;
        }
        #endregion

        #region GetGeneratedSmartObject(this SmartObjectExplorer smartObjectExplorer, Guid serviceInstanceGuid, string serviceObjectName)
        /// <summary>
        /// Finds the SmartObject generated from a given service object, matched on both the service
        /// instance GUID and the service object name; null if none matches.
        /// </summary>
        public static SmartObjectInfo GetGeneratedSmartObject(this SmartObjectExplorer smartObjectExplorer, Guid serviceInstanceGuid, string serviceObjectName)
        {
            return smartObjectExplorer.SmartObjectList.FirstOrDefault(i => i.ServiceInstanceGuid == serviceInstanceGuid && i.ServiceObjectName == serviceObjectName);
        }
        #endregion

        #region GetGuid(string value)
        /// <summary>
        /// Returns Guid.Empty for null, empty or unparseable text, so callers cannot tell bad input
        /// apart from an actual empty GUID.
        /// </summary>
        public static Guid GetGuid(string value)
        {
            if (string.IsNullOrEmpty(value))
                return Guid.Empty;

            try
            {
                return new Guid(value);
            }
            catch
            {
                return Guid.Empty;
            }
        }
        #endregion

        #region GetK2Server<T>() where T : BaseAPI, new()
        /// <summary>
        /// Creates any API client type and opens its connection with the main form's static
        /// connection builder. The caller owns the returned server and must dispose its connection.
        /// </summary>
        public static T GetK2Server<T>() where T : BaseAPI, new()
        {
            var server = new T();
            server.CreateConnection();
            server.Connection.Open(frmSmartObjectServiceTester.SmartObjectServerConnectionStringBuilder.ConnectionString);
            return server;
        }
        #endregion

        #region GetSmartObjectCategory(Guid smartObjectGuid)
        /// <summary>
        /// Convenience overload that builds a fresh category manager, which opens a new server
        /// connection, for every lookup.
        /// </summary>
        public static string GetSmartObjectCategory(Guid smartObjectGuid)
        {
            return GetSmartObjectCategory(GetCategoryManager(), smartObjectGuid);
        }
        #endregion

        #region GetSmartObjectCategory(CategoryManager catManager, Guid smartObjectGuid)
        /// <summary>
        /// Searches below the system root category. The root itself does not appear in the returned
        /// path.
        /// </summary>
        public static string GetSmartObjectCategory(CategoryManager catManager, Guid smartObjectGuid)
        {
            #region Fetch By Guid

            var categories = catManager.Categories.GetCategoryById(catManager.SystemId).GetChildCategories();

            return GetSmartObjectCategory(smartObjectGuid, categories);

            #endregion
        }
        #endregion

        #region GetSmartObjectCategory(Guid guid, Category[] categories)
        /// <summary>
        /// Tries each top-level category in order and returns the first non-empty path, or
        /// string.Empty when the GUID is in no category.
        /// </summary>
        public static string GetSmartObjectCategory(Guid guid, Category[] categories)
        {
            foreach (var category in categories)
            {
                var currentCategory = GetSmartObjectCategory(category, guid, string.Empty);

                if (!string.IsNullOrEmpty(currentCategory))
                    return currentCategory;
            }

            return string.Empty;
        }
        #endregion

        #region GetSmartObjectCategory(Category category, Guid guid, string currentCategory)
        /// <summary>
        /// Depth-first search that builds the backslash path down to the category holding the
        /// SmartObject GUID. For example, if root child "Sales" has child "Orders" and "Orders"
        /// lists the GUID, the result is "Sales\Orders". It returns string.Empty when the GUID is
        /// not found.
        /// </summary>
        public static string GetSmartObjectCategory(Category category, Guid guid, string currentCategory)
        {
            var subCategories = category.GetChildCategories();

            // A category with children adds its own name to the path before checking its own data,
            // so that the recursive calls inherit the path.
            if (subCategories.Length != 0)
            {
                if (!string.IsNullOrEmpty(currentCategory))
                    currentCategory += "\\";

                currentCategory += category.Metadata.DisplayName;

                foreach (CategoryData categoryData in category.DataList)
                {
                    Guid tmpGuid;

                    // Only entries of the SmartObject data type that parse as a GUID are compared.
                    // GuidTryParse throws on null Data.
                    if (categoryData.DataType == CategoryServer.dataType.SmartObject && GuidTryParse(categoryData.Data, out tmpGuid) && tmpGuid.Equals(guid))
                    {
                        return currentCategory;
                    }
                }

                foreach (Category subCategory in subCategories)
                {
                    var tmpCatgeory = GetSmartObjectCategory(subCategory, guid, currentCategory);

                    if (!string.IsNullOrEmpty(tmpCatgeory))
                        return tmpCatgeory;
                }
            }
            else
            {
                // A leaf category adds its name only when it matches, so the paths of leaves that
                // do not match are never built.
                foreach (CategoryData categoryData in category.DataList)
                {
                    Guid tmpGuid;

                    if (categoryData.DataType == CategoryServer.dataType.SmartObject && GuidTryParse(categoryData.Data, out tmpGuid) && tmpGuid.Equals(guid))
                    {
                        if (!string.IsNullOrEmpty(currentCategory))
                            currentCategory += "\\";

                        return currentCategory + category.Metadata.DisplayName;
                    }
                }
            }

            return string.Empty;
        }
        #endregion

        #region GuidTryParse(string s, out Guid result)
        /// <summary>
        /// Unlike Guid.TryParse, this throws ArgumentNullException for null. It lets through only
        /// strings that match one of three patterns: 32 hex digits, the hyphenated form with
        /// optional braces or parentheses, or a braced hex list. Only those strings reach the Guid
        /// constructor.
        /// </summary>
        public static Boolean GuidTryParse(String s, out Guid result)
        {
            if (s == null)
                throw new ArgumentNullException("s");

            var r =
                new Regex(
                    "^[A-Fa-f0-9]{32}$|" +
                    "^({|\\()?[A-Fa-f0-9]{8}-([A-Fa-f0-9]{4}-){3}[A-Fa-f0-9]{12}(}|\\))?$|" +
                    "^({)?[0xA-Fa-f0-9]{3,10}(, {0,1}[0xA-Fa-f0-9]{3,6}){2}, {0,1}({)([0xA-Fa-f0-9]{3,4}, {0,1}){7}[0xA-Fa-f0-9]{3,4}(}})$");

            if (r.Match(s).Success)
            {
                result = new Guid(s);
                return true;
            }

            result = Guid.Empty;
            return false;
        }
        #endregion

        #region LoadVisibleExpandedTreeState(this TreeView treeView, List<string> savedTreeState, string selectedNodeFullPath)
        /// <summary>
        /// Expands each saved path in list order. SaveTreeState stores a parent before its
        /// descendants, so each parent is clicked and loaded before its children are looked up. The
        /// selection is restored last.
        /// </summary>
        public static void LoadVisibleExpandedTreeState(this TreeView treeView, List<string> savedTreeState, string selectedNodeFullPath)
        {
            if (treeView == null || savedTreeState == null || savedTreeState.Count == 0)
                return;

            foreach (var FullPath in savedTreeState)
            {
                var expandedNode = treeView.GetNodeWithPath(FullPath);

                if (expandedNode != null)
                    expandedNode.Expand();
            }

            // The selected path is also resolved by clicking along it. If only part of the path
            // still exists, the deepest node found is selected.
            var selectedNode = treeView.GetNodeWithPath(selectedNodeFullPath);

            if (selectedNode != null)
                treeView.SelectedNode = selectedNode;
        }
        #endregion

        #region NodeClick(this TreeNode treeNode, TreeView treeView)
        /// <summary>
        /// Simulate a node click
        /// </summary>
        public static void NodeClick(this TreeNode treeNode, TreeView treeView)
        {
            // Simulates a single left-button click.
            NodeClick(treeNode, treeView, MouseButtons.Left);
        }
        #endregion

        #region NodeClick(this TreeNode treeNode, TreeView treeView, MouseButtons mouseButtons)
        /// <summary>
        /// Simulate a node click
        /// </summary>
        public static void NodeClick(this TreeNode treeNode, TreeView treeView, MouseButtons mouseButtons)
        {
            // Uses reflection to call TreeView's non-public OnNodeMouseClick, which raises the
            // NodeMouseClick handlers as if the node had been clicked once at (1,1).
            typeof(TreeView).GetMethod("OnNodeMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                            .Invoke(treeView, new object[] { new TreeNodeMouseClickEventArgs(treeNode, mouseButtons, clicks: 1, x: 1, y: 1) });
        }
        #endregion

        #region RemoveDummy(this TreeNode treeNode)
        /// <summary>
        /// Removes the placeholder only when it is the first child, so real children added before
        /// it stay untouched.
        /// </summary>
        public static void RemoveDummy(this TreeNode treeNode)
        {
            if (treeNode != null && treeNode.Nodes.Count > 0 && treeNode.Nodes[0].Name == DUMMY)
                treeNode.Nodes.RemoveAt(0);
        }
        #endregion

        #region SaveVisibleExpandedTreeState(this TreeView treeView)
        /// <summary>
        /// Returns an empty list for a null or empty tree; otherwise returns the full paths of the
        /// expanded nodes that are visible.
        /// </summary>
        public static List<string> SaveVisibleExpandedTreeState(this TreeView treeView)
        {
            var savedTreeState = new List<string>();

            if (treeView == null || treeView.Nodes.Count == 0)
                return savedTreeState;

            return SaveTreeState(treeView.Nodes);
        }
        #endregion

        #region Stop(Form form)
        public static void Stop(Form form)
        {
            form.Cursor = Cursors.Default;
            form.BringToFront();
            form.Focus();
            // user32 is not there under Mono; focusing the form above is then all that happens.
            try { SetForegroundWindow(form.Handle.ToInt32()); }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException) { }
        }
        #endregion

        #region DisplayError(string message)
        /// <summary>
        /// Error box with the default "Error" caption.
        /// </summary>
        private static void DisplayError(string message)
        {
            DisplayError(message, "Error");
        }
        #endregion

        #region GetNodeWithPath(this TreeNodeCollection nodeCol, string nodePath)
        /// <summary>
        /// Matches one path segment by exact node Text among the direct children only; the first
        /// match wins when texts repeat.
        /// </summary>
        private static TreeNode GetNodeWithPath(this TreeNodeCollection nodeCol, string nodePath)
        {
            return nodeCol.Cast<TreeNode>().FirstOrDefault(i => i.Text == nodePath);
        }
        #endregion

        #region GetNodeWithPath(this TreeView treeView, string nodeFullPath)
        /// <summary>
        /// Splits on the tree's own PathSeparator, the same separator FullPath uses in
        /// SaveTreeState. Empty segments are dropped, so a null path throws while an empty path
        /// returns null.
        /// </summary>
        private static TreeNode GetNodeWithPath(this TreeView treeView, string nodeFullPath)
        {
            var nodePathComponents = nodeFullPath.Split(new[] {treeView.PathSeparator},StringSplitOptions.RemoveEmptyEntries);
            var nodeCol            = treeView.Nodes;
            TreeNode lastNode      = null;

            foreach (var nodePath in nodePathComponents)
            {
                var currentNode = nodeCol.GetNodeWithPath(nodePath);

                if (currentNode == null)
                    // The node is not in the tree (can happen if the tree has been refreshed)
                    break;

                lastNode = currentNode;
                nodeCol = lastNode.Nodes;
                // Click the node so that its hidden child nodes get loaded
                lastNode.NodeClick(treeView);
            }

            // Returns the deepest node matched, which may be an ancestor of the requested node;
            // null only if the first segment is missing.
            return lastNode;
        }
        #endregion

        #region SaveTreeState(TreeNodeCollection treeNodeCollection)
        /// <summary>
        /// Walks recursively and records only nodes that are expanded. Children of a collapsed node
        /// are not visited, even if they are expanded themselves.
        /// </summary>
        private static List<string> SaveTreeState(TreeNodeCollection treeNodeCollection)
        {
            var savedTreeState = new List<string>();

            if (treeNodeCollection == null)
                return savedTreeState;

            foreach (TreeNode treeNode in treeNodeCollection)
            {
                if (treeNode.IsExpanded)
                {
                    savedTreeState.Add(treeNode.FullPath);

                    if (treeNode.Nodes.Count > 0)
                        savedTreeState.AddRange(SaveTreeState(treeNode.Nodes));
                }
            }

            return savedTreeState;
        }
        #endregion

        #region DisplayError(Exception ex)
        /// <summary>
        /// SmartObjectExceptions go to the overload that lists each broker entry. Other exceptions
        /// show their message and one level of inner exception.
        /// </summary>
        internal static void DisplayError(Exception ex)
        {
            if (ex is SmartObjectException)
            {
                DisplayError(ex as SmartObjectException);
                return;
            }

            var messageToDisplay = new StringBuilder();

            messageToDisplay.AppendLine(ex.Message);

            // A Source equal to "SmartObject Tester" is left out of the message.
            if (!string.IsNullOrEmpty(ex.Source) && ex.Source != "SmartObject Tester")
            {
                messageToDisplay.AppendLine();
                messageToDisplay.AppendLine("Source : " + ex.Source);
            }

            if (ex.InnerException != null)
            {
                messageToDisplay.AppendLine();
                messageToDisplay.AppendLine("Inner Exception : " + ex.InnerException.Message);

                if (!string.IsNullOrEmpty(ex.InnerException.Source) && ex.InnerException.Source != "SmartObject Tester")
                    messageToDisplay.AppendLine("Source : " + ex.InnerException.Source);
            }

            DisplayError(messageToDisplay.ToString());
        }
        #endregion

        #region DisplayError(SmartObjectException smartObjectException)
        /// <summary>
        /// Writes one block per broker data entry: message, blank line, service name, service GUID,
        /// severity, and inner message when there is one.
        /// </summary>
        internal static void DisplayError(SmartObjectException smartObjectException)
        {
            var messageToDisplay = new StringBuilder();

            foreach (SmartObjectExceptionData brokerData in smartObjectException.BrokerData)
            {
                var message               = brokerData.Message;
                var Service               = brokerData.ServiceName;
                var Guid                  = brokerData.ServiceGuid;
                var severity              = brokerData.Severity.ToString();
                var innerExceptionMessage = brokerData.InnerExceptionMessage;

                messageToDisplay.AppendLine(message);
                messageToDisplay.AppendLine();
                messageToDisplay.AppendLine("Service: "      + Service);
                messageToDisplay.AppendLine("Service Guid: " + Guid);
                messageToDisplay.AppendLine("Severity: "     + severity);

                if (!string.IsNullOrEmpty(innerExceptionMessage))
                    messageToDisplay.AppendLine("InnerException Message: " + innerExceptionMessage);
            }

            DisplayError(messageToDisplay.ToString());
        }
        #endregion

        #region DisplayError(string message, string caption)
        internal static void DisplayError(string message, string caption)
        {
            MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }
        #endregion

        #region DisplayError(string message, Form form)
        /// <summary>
        /// Shows the message with the default caption, like the private overload.
        /// </summary>
        internal static void DisplayError(string message, Form form)
        {
            DisplayError(message, "Error");
        }
        #endregion

        #region DisplayError(Exception ex, Form form)
        /// <summary>
        /// Resets the cursor and brings the form forward before the box is shown; a null form skips
        /// that step.
        /// </summary>
        internal static void DisplayError(Exception ex, Form form)
        {
            if (form != null)
            {
                Stop(form);
                form.Cursor = Cursors.Default;
            }

            DisplayError(ex);
        }
        #endregion

        #region DisplayInfo(string message, string caption)
        /// <summary>
        /// Information box with only an OK button.
        /// </summary>
        internal static void DisplayInfo(string message, string caption)
        {
            MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }
        #endregion

        #region DisplayQuestion(string question, string caption)
        /// <summary>
        /// The default button is the third one (Cancel), so pressing Enter cancels rather than
        /// answering Yes.
        /// </summary>
        internal static DialogResult DisplayQuestion(string question, string caption)
        {
            return MessageBox.Show(question, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);
        }
        #endregion
    }
    #endregion Common Class
}
