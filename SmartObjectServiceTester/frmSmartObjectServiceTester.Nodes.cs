/*
 * Builds two explorer trees, each a TreeNode subclass nested in the form. One shows service types,
 * their instances and their service objects. The other shows SmartObject categories plus an "All
 * SmartObjects" node. Each node builds its top level in its constructor, and deeper levels load
 * only when a node is clicked. The form must add a node to a TreeView before calling
 * ActivateNodeClick, because that call hooks the TreeView's NodeMouseClick. Node Tags carry what a
 * click needs to find its data again. Right-clicks raise events that let the form attach context
 * menus. Each explorer keeps its own SmartObjectManagementServer, opening it for a call and
 * closing it in finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SourceCode.SmartObjects.Authoring;
using System.Windows.Forms;
using SourceCode.SmartObjects.Management;
using SourceCode.Hosting.Client.BaseAPI;
using System.IO;
using SourceCode.Categories.Client;
using SourceCode.SmartObjects.Management.SmartObjects;

namespace SmartObjectServiceTester
{
    public partial class frmSmartObjectServiceTester : Form
    {
        #region "Service Explorer"

        /// <summary>
        /// A root node listing service types, their instances and service objects. Children are
        /// loaded on click through TagDetails; the parent form gets the right-clicks as events.
        /// </summary>
        public class ServiceExplorerTreeNode : TreeNode
        {
            /// <summary>
            /// Each selection delegate hands over the object behind the clicked node together with
            /// the node itself, so the form's handler can attach a context menu to that node.
            /// </summary>
            public delegate void onServiceInstanceSelected(ServiceInstance ServiceInstance, TreeNode treeNode);
            public delegate void onServiceObjectSelected(ServiceObject serviceObject, TreeNode treeNode);
            public delegate void onServiceTypeSelected(Service service, TreeNode treeNode);
            public delegate void onError(Exception ex);
            public delegate void onAssociationSelected(AssociationDefinition association, TreeNode treeNode);


            /// <summary>
            /// Holds the whole model loaded by GetServiceExplorer. TreeView_Populate looks services
            /// and instances up here by the guids kept in each node's TagDetails, so nodes are
            /// always resolved against whatever model is currently stored.
            /// </summary>
            private ServiceExplorer _serviceExplorer;
            /// <summary>
            /// Its string form is what ManagementServerConnect passes to Connection.Open, so it
            /// decides which server every lazy load talks to.
            /// </summary>
            private SCConnectionStringBuilder _connectionBuilder;
            /// <summary>
            /// Decides in GetServiceExplorer between a live load and the temp-file cache. It is
            /// only read during construction, so changing it later does not reload the tree.
            /// </summary>
            private bool _isConnected;

            /// <summary>
            /// Each node has its own management server object, not the form's one.
            /// </summary>
            private SmartObjectManagementServer SO_ManagementServer = new SmartObjectManagementServer();


            /// <summary>
            /// Both constructors end in Constructor, which loads data from the server or the cache
            /// file right away. Building the node can therefore take time, and any load failure is
            /// thrown from the constructor.
            /// </summary>
            [System.Diagnostics.DebuggerHidden]
            public ServiceExplorerTreeNode(SCConnectionStringBuilder connectionBuilder, bool isConnected)
            {
                _connectionBuilder = connectionBuilder;

                Constructor(isConnected);
            }

            /// <summary>
            /// The string is parsed into a fresh builder. The form uses this overload, passing its
            /// current connection string.
            /// </summary>
            [System.Diagnostics.DebuggerHidden]
            public ServiceExplorerTreeNode(string connectionString, bool isConnected)
            {
                _connectionBuilder = new SCConnectionStringBuilder(connectionString);
                Constructor(isConnected);
            }

            /// <summary>
            /// Loads the explorer data, then builds the top level of the tree. The name and text
            /// are set last.
            /// </summary>
            [System.Diagnostics.DebuggerHidden]
            private void Constructor(bool isConnected)
            {
                // Must be set before GetServiceExplorer runs, because that method reads it through
                // IsConnected to choose the data source.
                _isConnected = isConnected;
                // Display walks serviceExplorer, so the model has to be loaded first. If the load
                // fails, the exception stops construction before any child node exists.
                GetServiceExplorer();
                Display();
                this.Name = "ServiceObject Explorer";
                this.Text = "ServiceObject Explorer";
            }

            #region "Events"

            /// <summary>
            /// Each Raise method checks for a subscriber first, so raising an event that nobody
            /// handles does nothing.
            /// </summary>
            public event onServiceObjectSelected ServiceObjectSelected;
            internal void RaiseServiceObjectSelected(ServiceObject serviceObject, TreeNode treeNode)
            {
                if (ServiceObjectSelected != null)
                    ServiceObjectSelected(serviceObject, treeNode);
            }

            public event onServiceInstanceSelected ServiceInstanceSelected;
            internal void RaiseServiceInstanceSelected(ServiceInstance ServiceInstance, TreeNode treeNode)
            {
                if (ServiceInstanceSelected != null)
                    ServiceInstanceSelected(ServiceInstance, treeNode);
            }

            public event onServiceTypeSelected ServiceTypeSelected;
            internal void RaiseServiceTypeSelected(Service service, TreeNode treeNode)
            {
                if (ServiceTypeSelected != null)
                    ServiceTypeSelected(service, treeNode);
            }

            /// <summary>
            /// RaiseError is the only route by which click failures reach the user. If no OnError
            /// handler is attached, exceptions caught in the click code are swallowed without a
            /// trace.
            /// </summary>
            public event onError OnError;
            internal void RaiseError(Exception ex)
            {
                if (OnError != null)
                    OnError(ex);
            }

            public event onAssociationSelected AssociationSelected;
            internal void RaiseAssociationSelected(AssociationDefinition association, TreeNode treeNode)
            {
                if (AssociationSelected != null)
                {
                    AssociationSelected(association, treeNode);
                }
            }
            #endregion


            #region "Populate Tree property"

            /// <summary>
            /// A new builder takes effect the next time ManagementServerConnect has to open the
            /// connection. Every load closes the connection in finally, so that is normally the
            /// next click.
            /// </summary>
            public SCConnectionStringBuilder ConnectionBuilder
            {
                get
                {
                    return _connectionBuilder;
                }
                set
                {
                    _connectionBuilder = value;
                }
            }

            /// <summary>
            /// Replacing the model does not rebuild the tree. Existing nodes keep their guids and
            /// are looked up in the new model on their next click.
            /// </summary>
            public ServiceExplorer serviceExplorer
            {
                get
                {
                    return _serviceExplorer;
                }
                set
                {
                    _serviceExplorer = value;
                }
            }

            /// <summary>
            /// The form's checkbox handler sets this after construction. Because only
            /// GetServiceExplorer reads it, the new value matters only for nodes built afterwards.
            /// </summary>
            public bool IsConnected
            {
                get
                {
                    return _isConnected;
                }
                set
                {
                    _isConnected = value;
                }
            }

            #endregion

            /// <summary>
            /// Every click on any node of the tree arrives here, including nodes of the SmartObject
            /// explorer; only nodes whose Tag is TagDetails are handled.
            /// </summary>
            private void TreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
            {
                // Keeps exceptions out of the TreeView's event dispatch, so one failing node does
                // not break later clicks.
                try
                {
                    // The button is passed through because a right-click does both jobs: it loads
                    // the children and raises the selection event for the form.
                    TreeView_Populate(e.Node, e.Button);
                }
                catch (Exception ex)
                {
                    RaiseError(ex);
                }
            }

            /// <summary>
            /// Fills in a node's children when it is clicked. Keys already present are skipped, so
            /// clicking again does not add duplicates.
            /// </summary>
            private void TreeView_Populate(TreeNode treeNode, MouseButtons mouseButtons)
            {
                // Group and leaf nodes such as Properties, Methods and their entries carry a bare
                // NodeLevel or no Tag at all, so they stop at these two checks.
                if (treeNode.Tag == null) return;

                if (!(treeNode.Tag is TagDetails)) return;

                try
                {
                    TagDetails tagDetails = (TagDetails)treeNode.Tag;

                    // The Folder default is overwritten on the next line. A level with no case
                    // below, such as Default, makes the switch do nothing.
                    NodeLevel level = NodeLevel.Folder;
                    level = tagDetails.Level;
                    switch (level)
                    {
                        case NodeLevel.Service:

                            // Looks up the service by the guid in the tag; a service that has
                            // disappeared from serviceExplorer makes this throw, and the catch
                            // below reports it.
                            Service service = serviceExplorer.Services[tagDetails.ServiceGuid];
                            // add the instances of the selected service
                            foreach (ServiceInstance serviceInstance in service.ServiceInstances)
                            {
                                // Instance nodes are keyed by the guid string, which is what this
                                // check looks up. Repeated clicks therefore skip instances that
                                // are already shown.
                                if (treeNode.Nodes.ContainsKey(serviceInstance.Guid.ToString()) == false)
                                {
                                    // A handler is hooked only when a new child node is created,
                                    // so clicking again does not add another handler.
                                    serviceInstance.ServiceObjectCollectionNotPopulated += new ServiceInstance.onServiceObjectCollectionNotPopulated(_serviceInstance_ServiceObjectCollectionNotPopulated);
                                    TreeNode tnChild = treeNode.Nodes.Add(serviceInstance.Guid.ToString(), serviceInstance.Metadata.DisplayName);
                                    tnChild.SelectedImageKey = "ServiceInstanceOpen";
                                    tnChild.ImageKey = "ServiceInstanceClose";

                                    // The tag stores both guids, so a later click on the instance
                                    // can find it straight from serviceExplorer without walking up
                                    // to the parent node.
                                    TagDetails tag = new TagDetails();
                                    tag.ServiceGuid = service.Guid;
                                    tag.ServiceInstanceGuid = serviceInstance.Guid;
                                    tag.Level = NodeLevel.ServiceInstance;

                                    tnChild.Tag = tag;
                                    // The dummy child gives the node an expand box before anything
                                    // is loaded. The form's AfterExpand handler removes it through
                                    // Common.RemoveDummy.
                                    Common.AddDummyNode(tnChild);
                                }
                            }

                            // The instances are added before the event is raised, so one
                            // right-click both loads the level and opens the menu.
                            if (mouseButtons == MouseButtons.Right)
                            {
                                RaiseServiceTypeSelected(service, treeNode);
                            }
                            break;

                        case NodeLevel.ServiceInstance:

                            // The service and instance are looked up again from the tag guids on
                            // every click rather than kept on the node, so the current model
                            // always decides what is shown.
                            service = serviceExplorer.Services[tagDetails.ServiceGuid];
                            ServiceInstance serviceInst = service.ServiceInstances[tagDetails.ServiceInstanceGuid];

                            // A folder count above zero ends the loop: the folder tree then
                            // replaces the flat list.
                            foreach (ServiceObject serviceObject in serviceInst.ServiceObjects)
                            {
                                if (serviceInst.Folders.Count > 0)
                                    break;

                                AddServiceObject(treeNode, serviceObject);
                            }

                            // Nodes are cleared before the folder tree is built, so the dummy
                            // child and any flat entries go away.
                            if (serviceInst.Folders.Count > 0)
                            {
                                treeNode.Nodes.Clear();

                                foreach (Folder folder in serviceInst.Folders)
                                {
                                    // The check uses folder.Name as the key. AddFolders keys
                                    // nested folders by guid instead, so the two kinds of keys
                                    // never match.
                                    if (!treeNode.Nodes.ContainsKey(folder.Name))
                                    {
                                        // A top-level folder node gets no Tag, so a click on it
                                        // returns early at the null check. AddFolders therefore
                                        // builds its whole subtree here instead of on click.
                                        TreeNode treeFolder = treeNode.Nodes.Add(folder.Name, folder.Metadata.DisplayName);
                                        AddFolders(folder, treeFolder);
                                    }
                                }
                            }

                            if (mouseButtons == MouseButtons.Right)
                            {
                                this.RaiseServiceInstanceSelected(serviceInst, treeNode);
                            }
                            break;

                        case NodeLevel.ServiceObject:

                            service = serviceExplorer.Services[tagDetails.ServiceGuid];
                            serviceInst = service.ServiceInstances[tagDetails.ServiceInstanceGuid];

                            // The service object is found through the node's Name, which
                            // AddServiceObject sets to serviceObject.Name.
                            ServiceObject serviceObj = serviceInst.ServiceObjects[treeNode.Name];

                            TreeNode propertyNode;
                            // Group nodes are reused and their entries are keyed by name, so a
                            // second click only adds what is missing. Entries already in the tree
                            // are never removed here.
                            if (treeNode.Nodes.ContainsKey("Properties"))
                                propertyNode = treeNode.Nodes["Properties"];
                            else
                            {
                                propertyNode = treeNode.Nodes.Add("Properties", "Properties");
                                // Group nodes get a bare NodeLevel rather than TagDetails, so
                                // clicking them stops at the type check at the top of this method.
                                propertyNode.Tag = NodeLevel.Default;
                            }

                            foreach (ServiceObjectProperty serviceObjectProperty in serviceObj.Properties)
                            {
                                if (!propertyNode.Nodes.ContainsKey(serviceObjectProperty.Name))
                                {
                                    TreeNode property = propertyNode.Nodes.Add(serviceObjectProperty.Name, GetDisplayName(serviceObjectProperty));
                                    // Property leaves also carry a bare NodeLevel, so clicks on
                                    // them are ignored.
                                    property.Tag = NodeLevel.ServiceObjectProperty;
                                    property.SelectedImageKey = "Property";
                                    property.ImageKey = "Property";
                                }
                            }

                            TreeNode methodNode;
                            if (treeNode.Nodes.ContainsKey("Methods"))
                                methodNode = treeNode.Nodes["Methods"];
                            else
                            {
                                methodNode = treeNode.Nodes.Add("Methods", "Methods");
                                methodNode.Tag = NodeLevel.Default;
                            }

                            foreach (ServiceObjectMethod method in serviceObj.Methods)
                            {
                                if (!methodNode.Nodes.ContainsKey(method.Name))
                                {
                                    // Method nodes are keyed by method.Name but show the display
                                    // name. Their Required, Input, Return and Parameters children
                                    // are built only when the method node is new, so an existing
                                    // method node is never rebuilt.
                                    TreeNode methodNodeInner = methodNode.Nodes.Add(method.Name, method.Metadata.DisplayName);

                                    methodNodeInner.Tag = NodeLevel.ServiceObjectMethod;
                                    methodNodeInner.SelectedImageKey = "Method";
                                    methodNodeInner.ImageKey = "Method";

                                    // Each sub-group is created only when its list has entries. A
                                    // method with none of them shows as a plain leaf.
                                    if (method.Validation.RequiredProperties.Count > 0)
                                    {
                                        // Required entries use the ServiceObjectProperty overload
                                        // of GetDisplayName, so they show name and type without
                                        // the " - Required" suffix.
                                        TreeNode requiredNodeInnter = methodNodeInner.Nodes.Add("Required", "Required");
                                        requiredNodeInnter.Tag = NodeLevel.Default;
                                        foreach (ServiceObjectProperty property in method.Validation.RequiredProperties)
                                        {
                                            TreeNode certainNodeInnter = requiredNodeInnter.Nodes.Add(property.Name, GetDisplayName(property));
                                            certainNodeInnter.Tag = NodeLevel.ServiceObjectProperty;
                                            certainNodeInnter.SelectedImageKey = "Property";
                                            certainNodeInnter.ImageKey = "Property";
                                        }
                                    }

                                    if (method.InputProperties.Count > 0)
                                    {
                                        TreeNode inputNode = methodNodeInner.Nodes.Add("Input", "Input");
                                        inputNode.Tag = NodeLevel.Default;
                                        foreach (ServiceObjectProperty property in method.InputProperties)
                                        {
                                            TreeNode certainNodeInnter = inputNode.Nodes.Add(property.Name, GetDisplayName(property));
                                            certainNodeInnter.Tag = NodeLevel.ServiceObjectProperty;
                                            certainNodeInnter.SelectedImageKey = "Property";
                                            certainNodeInnter.ImageKey = "Property";
                                        }
                                    }

                                    if (method.ReturnProperties.Count > 0)
                                    {
                                        TreeNode returnNode = methodNodeInner.Nodes.Add("Return", "Return");
                                        returnNode.Tag = NodeLevel.Default;
                                        foreach (ServiceObjectProperty property in method.ReturnProperties)
                                        {
                                            TreeNode certainNodeInnter = returnNode.Nodes.Add(property.Name, GetDisplayName(property));
                                            certainNodeInnter.Tag = NodeLevel.ServiceObjectProperty;
                                            certainNodeInnter.SelectedImageKey = "Property";
                                            certainNodeInnter.ImageKey = "Property";
                                        }
                                    }

                                    if (method.Parameters.Count > 0)
                                    {
                                        TreeNode parameterNode = methodNodeInner.Nodes.Add("Parameters", "Parameters");
                                        parameterNode.Tag = NodeLevel.Default;

                                        foreach (ServiceObjectMethodParameter param in method.Parameters)
                                        {
                                            // Parameters use the other GetDisplayName overload,
                                            // which appends " - Required" for required ones. They
                                            // also get their own NodeLevel value.
                                            TreeNode parameter = parameterNode.Nodes.Add(param.Name, GetDisplayName(param));
                                            parameter.Tag = NodeLevel.ServiceObjectMethodParameter;
                                            parameter.SelectedImageKey = "Property";
                                            parameter.ImageKey = "Property";
                                        }
                                    }
                                }
                            }

                            // The Associations node is removed and built again, unlike the
                            // Properties and Methods nodes, which keep what is already there.
                            if (serviceObj.Associations.Count > 0)
                            {
                                if (treeNode.Nodes.ContainsKey("Associations"))
                                    treeNode.Nodes.Remove(treeNode.Nodes["Associations"]);

                                TreeNode association = treeNode.Nodes.Add("Associations", "Associations");
                                // The group's Tag is a bare NodeLevel, so clicking the group does
                                // nothing. Only its children carry TagDetails.
                                association.Tag = NodeLevel.Associations;

                                foreach (AssociationDefinition item in serviceObj.Associations)
                                {
                                    // Association nodes are created without a key, so ContainsKey
                                    // could not find them. That is why the group is rebuilt whole
                                    // on each click.
                                    TreeNode assoc = new TreeNode(item.AssociationDisplay.DisplayName);
                                    TagDetails tag = new TagDetails();
                                    tag.Level = NodeLevel.Association;
                                    // The AssociationDefinition travels in TagDetails.Tag. Both
                                    // the Association case below and the form's display handler
                                    // read it from there.
                                    tag.Tag = item;
                                    assoc.Tag = tag;
                                    assoc.SelectedImageKey = "Association";
                                    assoc.ImageKey = "Association";
                                    association.Nodes.Add(assoc);
                                }
                            }

                            if (mouseButtons == MouseButtons.Right)
                            {
                                this.RaiseServiceObjectSelected(serviceObj, treeNode);
                            }

                            break;
                        case NodeLevel.Association:
                            // If the tag's Tag is missing or holds another type, the cast yields
                            // null and the click is ignored.
                            AssociationDefinition assDef = tagDetails.Tag as AssociationDefinition;

                            if (assDef != null && mouseButtons == MouseButtons.Right)
                            {
                                RaiseAssociationSelected(assDef, treeNode);
                            }
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // A failure ends only the current case. Nodes added before the failure stay in
                    // the tree, and the next click tries again because of the ContainsKey checks.
                    RaiseError(ex);
                }
            }

            /// <summary>
            /// Example: a required Int parameter named Id shows as "Id (Int) - Required".
            /// </summary>
            internal static string GetDisplayName(ServiceObjectMethodParameter param)
            {
                string fieldName = string.Format("{0} ({1})", param.Metadata.DisplayName, param.Type);

                if (param.IsRequired)
                {
                    fieldName += " - " + "Required";
                }
                return fieldName;
            }

            /// <summary>
            /// Properties never get a Required suffix. The SmartObject explorer reuses this
            /// overload for the service object properties it shows under each method.
            /// </summary>
            internal static string GetDisplayName(ServiceObjectProperty serviceObjectProperty)
            {
                return string.Format("{0} ({1})", serviceObjectProperty.Metadata.DisplayName, serviceObjectProperty.Type);
            }

            /// <summary>
            /// Adds one service object under treeNode, keyed by its name. The flat list in the
            /// ServiceInstance case and AddFolders both call it. The ServiceObject case later finds
            /// the object again through that node Name.
            /// </summary>
            private void AddServiceObject(TreeNode treeNode, ServiceObject serviceObject)
            {
                if (!treeNode.Nodes.ContainsKey(serviceObject.Name))
                {
                    // Removing the handler before adding it keeps a single subscription when the
                    // same object is added more than once.
                    serviceObject.ServiceObjectNotPopulated -= new ServiceObject.onServiceObjectNotPopulated(_serviceObject_ServiceObjectNotPopulated);
                    serviceObject.ServiceObjectNotPopulated += new ServiceObject.onServiceObjectNotPopulated(_serviceObject_ServiceObjectNotPopulated);
                    TreeNode tnChild = treeNode.Nodes.Add(serviceObject.Name, serviceObject.Metadata.DisplayName);
                    tnChild.SelectedImageKey = "ServiceObjectOpen";
                    tnChild.ImageKey = "ServiceObjectClose";

                    TagDetails tag = new TagDetails();
                    // The guids are taken through serviceObject.ServiceInstance.Service, so the
                    // object must already be linked to its instance and service when this runs.
                    tag.ServiceGuid = serviceObject.ServiceInstance.Service.Guid;
                    tag.ServiceInstanceGuid = serviceObject.ServiceInstance.Guid;
                    tag.Level = NodeLevel.ServiceObject;

                    tnChild.Tag = tag;
                    // The dummy child lets the object be expanded before its properties, methods
                    // and associations are loaded on click.
                    Common.AddDummyNode(tnChild);
                }
            }

            /// <summary>
            /// Fetches a single service object from the server when the library reports it has not
            /// been loaded; it reconnects for each such call.
            /// </summary>
            void _serviceObject_ServiceObjectNotPopulated(ServiceObject serviceObject)
            {
                // There is no catch here. A failed fetch goes back to the code that raised the
                // event, after finally has closed the connection.
                try
                {
                    ManagementServerConnect();
                    // The object is fetched by instance guid and object name, and the resulting
                    // string is handed to the existing object's Update method.
                    serviceObject.Update(SO_ManagementServer.GetServiceInstanceServiceObject(serviceObject.ServiceInstance.Guid, serviceObject.Name));
                }
                finally
                {
                    ManagementServiceCloseConnection();
                }
            }

            /// <summary>
            /// Unlike the single-object handler, this one reports failures through OnError and
            /// swallows them, so the caller carries on with whatever the collection already holds.
            /// </summary>
            void _serviceInstance_ServiceObjectCollectionNotPopulated(ServiceInstance serviceInstance)
            {
                try
                {
                    ManagementServerConnect();
                    // Both strings are fetched over the same open connection before anything is
                    // applied to the instance.
                    string serviceObjects = SO_ManagementServer.GetServiceObjectCollection(serviceInstance.Guid);
                    string folders = SO_ManagementServer.GetServiceFolders(serviceInstance.Guid);

                    // Folders are applied only when the service object XML is not empty.
                    if (string.IsNullOrEmpty(serviceObjects) == false)
                    {
                        serviceInstance.UpdateServiceObjects(serviceObjects);
                        if (string.IsNullOrEmpty(folders) == false)
                        {
                            serviceInstance.Folders.FromXml(folders);
                            // Sorted right after loading so the ServiceInstance case shows the
                            // folders in order.
                            serviceInstance.Folders.Sort();
                        }
                    }
                }
                catch (Exception ex)
                {
                    RaiseError(ex);
                }
                finally
                {
                    ManagementServiceCloseConnection();
                }
            }

            [System.Diagnostics.DebuggerHidden]
            private void ManagementServerConnect()
            {
                // Creates the connection only on first use and opens it only when it is closed, so
                // calling this while already connected does nothing more.
                if (SO_ManagementServer.Connection == null)
                    SO_ManagementServer.CreateConnection();

                if (!SO_ManagementServer.Connection.IsConnected)
                    SO_ManagementServer.Connection.Open(_connectionBuilder.ToString());
            }

            [System.Diagnostics.DebuggerHidden]
            private void ManagementServiceCloseConnection()
            {
                // Each check covers a step that may not have happened yet, such as a connection
                // never created or already closed. That lets finally blocks call this even when
                // connecting failed.
                if (SO_ManagementServer != null)
                {
                    if (SO_ManagementServer.Connection != null)
                    {
                        if (SO_ManagementServer.Connection.IsConnected)
                            SO_ManagementServer.Connection.Close();
                    }
                }
            }
            /// <summary>
            /// When connected, the data comes live from the server; otherwise it comes from a file
            /// cached in the temp folder. Everything is sorted after loading either way.
            /// </summary>
            private void GetServiceExplorer()
            {
                if (IsConnected)
                    this.GetServiceExplorerConnected();
                else
                    this.GetServiceExplorerNotConnected();

                // SortAll runs on both paths, so services, instances and service objects appear in
                // the same order whichever source was used.
                this.SortAll();
            }

            private void GetServiceExplorerNotConnected()
            {
                string tempPath = System.IO.Path.GetTempPath();

                if (String.IsNullOrEmpty(tempPath))
                    throw new Exception("No temp path. ServiceExplorerTreeNode.GetServiceExplorerNotConnected()");

                // GetTempPath already ends with a separator, so this path contains a double
                // backslash; Windows accepts it.
                string fileName = tempPath + "\\serviceExplorer.se";

                // The cached file is fetched and written only once; after that it is reused until
                // someone deletes it.
                if (!System.IO.File.Exists(fileName))
                {
                    // If the file does not exist then create a new one
                    ManagementServerConnect();

                    // The cache is filled at the Include_Service level, while the connected path
                    // asks for Include_Service_ServiceTypes, so the two sources can carry
                    // different detail.
                    this.serviceExplorer = SourceCode.SmartObjects.Authoring.ServiceExplorer.Create(SO_ManagementServer.GetServiceExplorer(ServiceExplorerLevel.Include_Service));

                    using (System.IO.FileStream fileStream = new System.IO.FileStream(fileName, System.IO.FileMode.Create))
                    {
                        // The using block closes the file after the export, so the read below can
                        // open it again.
                        this.serviceExplorer.Export(fileStream);
                    }
                }

                // It is always read back from the file, including right after being written.
                using (System.IO.FileStream fileStream = new System.IO.FileStream(fileName, System.IO.FileMode.Open))
                {
                    serviceExplorer = null;
                    // The model is rebuilt from the cached file, so both the first run and later
                    // runs load the same stored data.
                    serviceExplorer = SourceCode.SmartObjects.Authoring.ServiceExplorer.Create(fileStream);
                }
            }

            private void GetServiceExplorerConnected()
            {
                try
                {
                    ManagementServerConnect();

                    serviceExplorer = SourceCode.SmartObjects.Authoring.ServiceExplorer.Create(SO_ManagementServer.GetServiceExplorer(ServiceExplorerLevel.Include_Service_ServiceTypes));
                }
                finally
                {
                    // Closing in finally frees the connection even when the load fails. The
                    // exception still leaves the constructor.
                    ManagementServiceCloseConnection();
                }
            }

            /// <summary>
            /// Sorts in place three levels deep: services, instances and service objects. Folders
            /// are sorted separately, when they are loaded and when AddFolders walks them.
            /// </summary>
            private void SortAll()
            {
                serviceExplorer.Services.Sort();

                foreach (Service service in serviceExplorer.Services)
                {
                    service.ServiceInstances.Sort();
                    foreach (ServiceInstance serviceInstance in service.ServiceInstances)
                    {
                        serviceInstance.ServiceObjects.Sort();
                    }
                }
            }

            /// <summary>
            /// Builds a folder subtree recursively. Each subfolder is added and filled before the
            /// next one, and this folder's own service objects then go straight under tnNode. The
            /// Sort call reorders the model's folder collection itself.
            /// </summary>
            private void AddFolders(Folder serviceFolder, TreeNode tnNode)
            {
                serviceFolder.Folders.Sort();

                foreach (Folder folder in serviceFolder.Folders)
                {
                    if (!tnNode.Nodes.ContainsKey(folder.Name))
                    {
                        // Keyed by folder guid while the check above looks for folder.Name, so a
                        // folder with a matching name can be added twice.
                        TreeNode tnChild = tnNode.Nodes.Add(folder.Guid.ToString(), folder.Metadata.DisplayName);
                        // Nested folders carry a bare NodeLevel.Folder tag, so clicking them does
                        // nothing. Everything beneath them is built during this walk.
                        tnChild.Tag = NodeLevel.Folder;
                        AddFolders(folder, tnChild);
                    }
                }

                // Added after the subfolders, so inside every folder the subfolders are listed
                // first.
                foreach (ServiceObject serviceObject in serviceFolder.ServiceObjects)
                {
                    AddServiceObject(tnNode, serviceObject);
                }
            }

            /// <summary>
            /// Only the service level is built here; the deeper levels appear lazily through the
            /// dummy nodes.
            /// </summary>
            private void Display()
            {
                // Clearing first means a second call rebuilds the top level instead of adding a
                // second copy of every service.
                Nodes.Clear();

                foreach (Service service in serviceExplorer.Services)
                {
                    // The node Name is the service guid string. The form's EditServiceInstance
                    // reads it through the selected instance node's Parent.
                    TreeNode NodeService = Nodes.Add(service.Guid.ToString(), service.Metadata.DisplayName);
                    // The closed image shows when selected and the open one otherwise, the reverse
                    // of the other nodes.
                    NodeService.SelectedImageKey = "ServiceClose";
                    NodeService.ImageKey = "ServiceOpen";
                    Common.AddDummyNode(NodeService);

                    TagDetails tagDetails = new TagDetails();
                    tagDetails.ServiceGuid = service.Guid;
                    tagDetails.Level = NodeLevel.Service;
                    NodeService.Tag = tagDetails;
                }
            }

            /// <summary>
            /// Serialises the whole loaded model, including parts never expanded in the tree.
            /// </summary>
            public string GetXml()
            {
                return serviceExplorer.ToXml();
            }

            /// <summary>
            /// Call this only after the node has been added to a TreeView, because TreeView is null
            /// before that. Calling it twice adds a second handler.
            /// </summary>
            public void ActivateNodeClick()
            {
                if (TreeView != null)
                    TreeView.NodeMouseClick += new TreeNodeMouseClickEventHandler(TreeView_NodeMouseClick);
            }

            /// <summary>
            /// Identifies a service explorer node by its level and by guids used to look it up
            /// again in serviceExplorer.
            /// </summary>
            internal class TagDetails
            {
                /// <summary>
                /// Starts as Default, which no case in TreeView_Populate handles, so a tag whose
                /// Level is never set does nothing when clicked.
                /// </summary>
                private NodeLevel _level = NodeLevel.Default;
                /// <summary>
                /// Both guids stay Guid.Empty until they are set. Only the levels that need them
                /// fill them in.
                /// </summary>
                private Guid _serviceGuid;
                private Guid _serviceInstanceGuid;
                /// <summary>
                /// Extra slot for a related object. In this class only the Association level uses
                /// it, to hold the AssociationDefinition.
                /// </summary>
                private object _tag;

                public object Tag
                {
                    get
                    {
                        return _tag;
                    }
                    set
                    {
                        _tag = value;
                    }
                }

                public NodeLevel Level
                {
                    get
                    {
                        return _level;
                    }
                    set
                    {
                        _level = value;
                    }
                }
                public Guid ServiceGuid
                {
                    get { return _serviceGuid; }
                    set { _serviceGuid = value; }
                }
                public Guid ServiceInstanceGuid
                {
                    get
                    {
                        return _serviceInstanceGuid;
                    }
                    set
                    {
                        _serviceInstanceGuid = value;
                    }
                }
            }

            /// <summary>
            /// Service, ServiceInstance, ServiceObject and Association are set inside TagDetails in
            /// this class. Folder, Associations, Default and the method, property and parameter
            /// levels appear only as bare node tags that clicks ignore.
            /// </summary>
            internal enum NodeLevel
            {
                Folder,
                Service,
                ServiceInstance,
                ServiceObject,
                ServiceObjectMethod,
                ServiceObjectProperty,
                ServiceObjectMethodParameter,
                Associations,
                Association,
                Default
            }


        }

        #endregion


        #region "Smart Object Explorer"
        /// <summary>
        /// A root node with the category tree under it plus an "All SmartObjects" node. SmartObject
        /// details are loaded on click; right-clicks are sent to the form as events.
        /// </summary>
        public class SmartObjectExplorerTreeNode : TreeNode
        {
            /// <summary>
            /// The object passed is the node's SmartObjectInfoTag, so handlers can reach its
            /// category and its cached definition.
            /// </summary>
            public delegate void onSmartObjectSelected(object SmartObject, TreeNode treeNode);
            public delegate void onSmartMethodSelected(SourceCode.SmartObjects.Management.SmartMethodInfo SmartMethod, TreeNode treeNode);
            /// <summary>
            /// The guids are those of the SmartObjects found under the clicked category. They come
            /// either from this click's load or from child nodes loaded earlier.
            /// </summary>
            public delegate void onSmartCategorySelected(Guid[] smartObjectGuids, TreeNode treeNode);
            public delegate void onError(Exception ex);
            public delegate void onAssociationSelected(AssociationDefinition association, TreeNode treeNode);

            /// <summary>
            /// This is a private enum, separate from the service explorer's NodeLevel, and used
            /// only as bare tags. Methods and Associations mark group nodes. Properties is put on a
            /// new SmartObject node and replaced by its SmartObjectInfoTag before the node joins
            /// the tree.
            /// </summary>
            enum NodeLevel
            {
                Methods,
                Properties,
                Associations
            }

            /// <summary>
            /// Every category lookup in this class goes through this one manager, loaded by
            /// InitializeCategoryManager.
            /// </summary>
            private CategoryManager _catManager;
            private SCConnectionStringBuilder _connectionBuilder;
            /// <summary>
            /// Stored so that RefreshNode can pass it back to Constructor. Nothing else in this
            /// class reads it.
            /// </summary>
            private bool _isConnected;
            /// <summary>
            /// The tag value of the "All SmartObjects" node before it is loaded; it becomes
            /// "POPULATED" afterwards.
            /// </summary>
            private const string ALL = "ALL";

            /// <summary>
            /// Used for SmartObject lists only. Definitions and the category manager are fetched
            /// through Common.GetK2Server instead.
            /// </summary>
            private SmartObjectManagementServer SO_ManagementServer = new SourceCode.SmartObjects.Management.SmartObjectManagementServer();

            /// <summary>
            /// The category manager is loaded before the constructor logic, because Constructor
            /// reads categories from it.
            /// </summary>
            public SmartObjectExplorerTreeNode(string connectionString, bool isConnected)
            {
                InitializeCategoryManager();

                // The builder is only used by ManagementServerConnect, which runs on clicks, so it
                // can be set after the category manager has loaded.
                _connectionBuilder = new SCConnectionStringBuilder(connectionString);
                Constructor(isConnected);
            }

            private void Constructor(bool isConnected)
            {
                // Cleared so that refreshing the root rebuilds the categories instead of adding a
                // second copy.
                this.Nodes.Clear();

                _isConnected = isConnected;

                // Category id 1 is used as the root; its direct children form the top level.
                Category[] categories = GetCategories(1);

                DisplayCategories(categories, this);

                // Added after the categories, so "All SmartObjects" is always the last top-level
                // child. It has no key, only text.
                TreeNode tNode = this.Nodes.Add("All SmartObjects");
                // The ALL string tag sends clicks on this node to the branch that loads every
                // SmartObject.
                tNode.Tag = ALL;
                Common.AddDummyNode(tNode);

                this.Name = "SmartObject Explorer";
                this.Text = "SmartObject Explorer";
            }

            /// <summary>
            /// Category nodes are added without a key and tagged with the Category itself. The
            /// dummy child keeps each one expandable until it is loaded.
            /// </summary>
            private void DisplayCategories(Category[] categories, TreeNode treeNode)
            {
                foreach (Category cat in categories)
                {
                    TreeNode tn = treeNode.Nodes.Add(cat.Metadata.DisplayName);
                    tn.Tag = cat;
                    Common.AddDummyNode(tn);
                }
            }

            #region "Events"

            /// <summary>
            /// As in the service explorer, each Raise method does nothing when no handler is
            /// attached.
            /// </summary>
            public event onSmartObjectSelected SmartObjectSelected;
            internal void RaiseSmartObjectSelected(object SmartObject, TreeNode treeNode)
            {
                if (SmartObjectSelected != null)
                    SmartObjectSelected(SmartObject, treeNode);
            }

            public event onSmartMethodSelected SmartMethodSelected;
            internal void RaiseSmartMethodSelected(SmartMethodInfo SmartMethod, TreeNode treeNode)
            {
                if (SmartMethodSelected != null)
                    SmartMethodSelected(SmartMethod, treeNode);
            }

            public event onSmartCategorySelected SmartCategorySelected;
            internal void RaiseCategorySelected(Guid[] smartObjectGuids, TreeNode treeNode)
            {
                if (SmartCategorySelected != null)
                    SmartCategorySelected(smartObjectGuids, treeNode);
            }

            public event onError OnError;
            internal void RaiseError(Exception ex)
            {
                if (OnError != null)
                    OnError(ex);
            }

            public event onAssociationSelected AssociationSelected;
            internal void RaiseAssociationSelected(AssociationDefinition association, TreeNode treeNode)
            {
                if (AssociationSelected != null)
                {
                    AssociationSelected(association, treeNode);
                }
            }

            #endregion



            /// <summary>
            /// Unlike the service explorer, errors here go straight to Common.DisplayError, not
            /// through OnError.
            /// </summary>
            private void TreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
            {
                try
                {
                    // The node is selected first, so the form's handlers can use SelectedNode.
                    TreeView.SelectedNode = e.Node;
                    TreeView_Populate(e.Node, e.Button);
                }
                catch (Exception ex)
                {
                    DisplayError(ex);
                }
            }

            private void DisplayError(Exception ex)
            {
                Common.DisplayError(ex);
            }

            /// <summary>
            /// Refreshing the root builds the whole explorer again; any other node is repopulated
            /// as if left-clicked.
            /// </summary>
            public void RefreshNode(TreeNode treeNode)
            {
                if (treeNode == this)
                {
                    this.Constructor(_isConnected);
                    return;
                }
                // Left is passed so the refresh reloads data but raises no selection event.
                TreeView_Populate(treeNode, MouseButtons.Left);
            }

            /// <summary>
            /// Fills in the children of a node according to its Tag type, then raises the matching
            /// selection event on a right-click. Several of the blocks below can run one after
            /// another, because the Tag can change along the way.
            /// </summary>
            private void TreeView_Populate(TreeNode treeNode, MouseButtons button)
            {
                // Untagged nodes, such as the Properties groups, property leaves and mapping
                // nodes, are ignored.
                if (treeNode.Tag == null) return;

                // The dummy child is removed first, so the Nodes.Count == 0 checks below see a
                // node that has never been loaded.
                Common.RemoveDummy(treeNode);

                // Filled only when a category is loaded on this click. The right-click branch
                // below falls back to the child nodes when the list stays empty.
                List<Guid> smartObjectGuids = new List<Guid>();

                // Runs only when no real children are left after the dummy is removed. An already
                // loaded category is therefore not fetched again, even through RefreshNode.
                if (treeNode.Tag is Category && treeNode.Nodes.Count == 0)
                {
                    Category category = (treeNode.Tag as Category);
                    // Fetches the category again from the manager by its id, so the newest data
                    // list is used, not the one stored on the node.
                    foreach (Category childCategory in this.GetCategories(category.ParentCatId))
                    {
                        if (category.Id == childCategory.Id)
                        {
                            category = childCategory;
                            break;
                        }
                    }
                    treeNode.Tag = category;
                    treeNode.Nodes.Clear();

                    // Child categories are added before the SmartObjects, so inside each category
                    // the subcategories come first.
                    DisplayCategories(category.GetChildCategories(), treeNode);

                    foreach (CategoryData data in category.DataList)
                    {
                        Guid guid;
                        // Only entries that look like a guid are used; others are skipped without
                        // an error.
                        if (data.DataType == CategoryServer.dataType.SmartObject && GuidTryParse(data.Data, out guid))
                        {
                            smartObjectGuids.Add(guid);
                        }
                    }

                    // The server is contacted only when the category holds at least one
                    // SmartObject entry with a guid.
                    if (smartObjectGuids.Count > 0)
                    {

                        try
                        {
                            ManagementServerConnect();

                            // All of the category's SmartObjects are requested in one call, then
                            // ordered by display name with LINQ before their nodes are built.
                            foreach (SmartObjectInfo smo in SO_ManagementServer.GetSmartObjects(smartObjectGuids.ToArray(), false).SmartObjectList.OrderBy(i => i.Metadata.DisplayName))
                            {
                                TreeNode tnChild = new TreeNode(smo.Metadata.DisplayName);
                                // The tag keeps the owning category. The form uses it to choose
                                // between move and copy when dragging, and to decide whether to
                                // show the delete separator.
                                SmartObjectInfoTag smoTag = new SmartObjectInfoTag(category, smo);
                                tnChild.Tag = smoTag;
                                tnChild.SelectedImageKey = "SmartObjectOpen";
                                tnChild.ImageKey = "SmartObjectClose";

                                // The node is filled right away, so it already has children and
                                // the SmartObjectInfoTag block below skips it.
                                PopulateSmartObjectNode(smo, tnChild);

                                treeNode.Nodes.Add(tnChild);
                            }
                        }
                        finally
                        {
                            ManagementServiceCloseConnection();
                        }
                    }
                }

                // Covers SmartObject nodes that have no children, for example after their nodes
                // were cleared, and fills them again from the tag.
                if (treeNode.Tag is SmartObjectInfoTag && treeNode.Nodes.Count == 0)
                {
                    PopulateSmartObjectNode((treeNode.Tag as SmartObjectInfoTag).SmartObject, treeNode);
                }

                if (button == MouseButtons.Right)
                {
                    // A String tag marks the All SmartObjects node, whether it holds ALL or
                    // "POPULATED", so it shares the category right-click path.
                    if (treeNode.Tag is Category || treeNode.Tag is String)
                    {
                        // If this click loaded nothing, the guids come from child nodes that were
                        // loaded earlier.
                        if (smartObjectGuids.Count == 0)
                        {
                            foreach (TreeNode node in treeNode.Nodes)
                            {
                                if (node.Tag is SmartObjectInfoTag)
                                {
                                    SmartObjectInfo smo = ((SmartObjectInfoTag)node.Tag).SmartObject;
                                    smartObjectGuids.Add(smo.Guid);
                                }
                            }
                        }

                        // Raised even with an empty array, for example for a category that holds
                        // no SmartObjects.
                        this.RaiseCategorySelected(smartObjectGuids.ToArray(), treeNode);
                    }
                }

                if (treeNode.Tag is SmartObjectInfoTag)
                {
                    if (button == MouseButtons.Right)
                    {
                        // The whole tag is passed, not only the SmartObjectInfo, so the form can
                        // reach the category and the cached definition.
                        this.RaiseSmartObjectSelected(treeNode.Tag, treeNode);
                    }
                }

                if (treeNode.Tag is SmartMethodInfo)
                {
                    SmartMethodInfo methodInfo = treeNode.Tag as SmartMethodInfo;

                    if (button == MouseButtons.Right)
                    {
                        this.RaiseSmartMethodSelected(methodInfo, treeNode);
                        // Returning here skips the lazy method load below, so a right-click on an
                        // unloaded method only opens the menu.
                        return;
                    }
                }

                // Loads method details the first time a method node has no children. One
                // definition fetch fills every method under the same Methods node, not only the
                // clicked one.
                if (treeNode.Nodes.Count == 0)
                {
                    if (treeNode.Tag is SmartMethodInfo || treeNode.Tag is SmartMethodDefinition)
                    {
                        // Depends on the layout SmartObject > Methods > method; a method node
                        // placed anywhere else makes this throw.
                        TreeNode tnSmOInfo = treeNode.Parent.Parent;
                        TreeNode tnMethod = treeNode.Parent;

                        // The definition is cached on the SmartObject node's tag, so later method
                        // clicks on the same SmartObject do not fetch it again.
                        SmartObjectDefinition object_Def = GetSmartObjectDefinition(tnSmOInfo);

                        foreach (SmartMethodDefinition method in object_Def.Methods)
                        {
                            // Method nodes are looked up by display name, matching the key
                            // PopulateSmartObjectNode gives them.
                            TreeNode methodNode = tnMethod.Nodes[method.Metadata.DisplayName];
                            // Inconsistent methods keep their node but switch to the warning
                            // image.
                            if (method.Inconsistent)
                            {
                                methodNode.SelectedImageKey = "Inconsistent";
                                methodNode.ImageKey = "Inconsistent";
                            }

                            // Each method's children are cleared and rebuilt, including the
                            // clicked one, so this load always starts from an empty method node.
                            methodNode.Nodes.Clear();

                            if (method.Parameters.Count > 0)
                            {
                                // SmartObject method parameters use this class's GetDisplayName,
                                // which appends the UserRequired value.
                                TreeNode tnParameter = methodNode.Nodes.Add("Parameters", "Parameters");

                                foreach (SmartMethodParameterDefinition parameter in method.Parameters)
                                {
                                    TreeNode tnInnerParameter = tnParameter.Nodes.Add(parameter.Name, GetDisplayName(parameter));
                                    tnInnerParameter.SelectedImageKey = "Property";
                                    tnInnerParameter.ImageKey = "Property";
                                }
                            }

                            // Each execution block is shown as its service instance, with that
                            // instance's service objects listed beneath it.
                            foreach (ExecutionBlock executionBlock in method.ExecutionBlocks)
                            {
                                TreeNode tnView = new TreeNode(executionBlock.ServiceInstance.Metadata.DisplayName);
                                if (!executionBlock.ServiceInstance.Inconsistent)
                                {
                                    tnView.SelectedImageKey = "ServiceInstanceOpen";
                                    tnView.ImageKey = "ServiceInstanceClose";
                                }
                                else
                                {
                                    tnView.SelectedImageKey = "Inconsistent";
                                    tnView.ImageKey = "Inconsistent";
                                }

                                if (!methodNode.Nodes.ContainsKey(executionBlock.Name))
                                {
                                    methodNode.Nodes.Add(tnView);

                                    foreach (ServiceObject serviceObject in executionBlock.ServiceInstance.ServiceObjects)
                                    {
                                        TreeNode nodeSerObject;

                                        if (!serviceObject.Inconsistent)
                                        {
                                            nodeSerObject = tnView.Nodes.Add(serviceObject.Name, serviceObject.Metadata.DisplayName);
                                            nodeSerObject.SelectedImageKey = "ServiceObjectOpen";
                                            nodeSerObject.ImageKey = "ServiceObjectClose";

                                        }
                                        else
                                        {
                                            // Inconsistent service objects show their Name instead
                                            // of the display name, together with the warning
                                            // image.
                                            nodeSerObject = tnView.Nodes.Add(serviceObject.Name, serviceObject.Name);
                                            nodeSerObject.SelectedImageKey = "Inconsistent";
                                            nodeSerObject.ImageKey = "Inconsistent";
                                        }

                                        TreeNode propertyNode;
                                        // The check looks at methodNode but the lookup uses
                                        // nodeSerObject; when methodNode has a Properties child,
                                        // propertyNode is null here.
                                        if (methodNode.Nodes.ContainsKey("Properties"))
                                            propertyNode = nodeSerObject.Nodes["Properties"];
                                        else
                                            propertyNode = nodeSerObject.Nodes.Add("Properties", "Properties");

                                        foreach (ServiceObjectProperty serviceObjectProperty in serviceObject.Properties)
                                        {
                                            // Entries are keyed by property name, so a name that
                                            // appears twice is added only once.
                                            if (!propertyNode.Nodes.ContainsKey(serviceObjectProperty.Name))
                                            {
                                                TreeNode innerProperty;
                                                if (!serviceObjectProperty.Inconsistent)
                                                {
                                                    innerProperty = propertyNode.Nodes.Add(serviceObjectProperty.Name, SmartObjectServiceTester.frmSmartObjectServiceTester.ServiceExplorerTreeNode.GetDisplayName(serviceObjectProperty));
                                                    innerProperty.SelectedImageKey = "Property";
                                                    innerProperty.ImageKey = "Property";
                                                }
                                                else
                                                {
                                                    innerProperty = propertyNode.Nodes.Add(serviceObjectProperty.Name, serviceObjectProperty.Name);
                                                    innerProperty.SelectedImageKey = "Inconsistent";
                                                    innerProperty.ImageKey = "Inconsistent";
                                                }

                                                // The tag holds the ServiceObjectProperty, but
                                                // TreeView_Populate has no branch for that type, so
                                                // these nodes stay plain leaves.
                                                innerProperty.Tag = serviceObjectProperty;
                                            }
                                        }

                                        TreeNode methodSoNode;
                                        if (methodNode.Nodes.ContainsKey("Methods"))
                                            methodSoNode = nodeSerObject.Nodes["Methods"];
                                        else
                                            methodSoNode = nodeSerObject.Nodes.Add("Methods", "Methods");

                                        foreach (ServiceObjectMethod serviceObjMethod in serviceObject.Methods)
                                        {
                                            if (!methodSoNode.Nodes.ContainsKey(serviceObjMethod.Name))
                                            {
                                                TreeNode innerMethod;
                                                if (!serviceObjMethod.Inconsistent)
                                                {
                                                    innerMethod = methodSoNode.Nodes.Add(serviceObjMethod.Name, serviceObjMethod.Metadata.DisplayName);
                                                    innerMethod.Tag = serviceObjMethod;
                                                    innerMethod.SelectedImageKey = "Method";
                                                    innerMethod.ImageKey = "Method";
                                                    // Required, Input, Return and Parameters are built
                                                    // the same way. Each entry shows its mapping beneath
                                                    // it: an Xml Mappings group for XML properties, or
                                                    // else one node for its Map.
                                                    if (serviceObjMethod.Validation.RequiredProperties.Count > 0)
                                                    {
                                                        TreeNode requiredNode = innerMethod.Nodes.Add("Required", "Required");
                                                        foreach (ServiceObjectProperty requiredProperty in serviceObjMethod.Validation.RequiredProperties)
                                                        {
                                                            TreeNode requiredNodeInner = requiredNode.Nodes.Add(requiredProperty.Name, SmartObjectServiceTester.frmSmartObjectServiceTester.ServiceExplorerTreeNode.GetDisplayName(requiredProperty));
                                                            requiredNodeInner.SelectedImageKey = "Property";
                                                            requiredNodeInner.ImageKey = "Property";
                                                            if (requiredProperty is XmlServiceObjectProperty)
                                                            {
                                                                TreeNode mappingsNode = requiredNodeInner.Nodes.Add("Xml Mappings", "Xml Mappings");
                                                                foreach (Mapping mapping in ((requiredProperty as XmlServiceObjectProperty).Mappings))
                                                                {
                                                                    // Each XML mapping line shows the display name,
                                                                    // XPath, XML mapping type and mapping type.
                                                                    TreeNode mappingNode = mappingsNode.Nodes.Add(mapping.Name, string.Format("{0} (Xpath: [{1}] XmlMappingType: [{2}] MappingType: [{3}])", new object[] { mapping.DisplayName, mapping.XPath, mapping.XmlMappingType, mapping.MappingType }));
                                                                    mappingNode.SelectedImageKey = "Mapping";
                                                                    mappingNode.ImageKey = "Mapping";
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // Other properties show their single Map as its
                                                                // display name followed by the mapping type in
                                                                // parentheses.
                                                                TreeNode requiredINodeInner = requiredNodeInner.Nodes.Add(requiredProperty.Map.Name, string.Format("{0} ({1})", requiredProperty.Map.DisplayName, requiredProperty.Map.MappingType));
                                                                requiredINodeInner.SelectedImageKey = "Mapping";
                                                                requiredINodeInner.ImageKey = "Mapping";
                                                            }
                                                        }
                                                    }

                                                    if (serviceObjMethod.InputProperties.Count > 0)
                                                    {
                                                        TreeNode inputNode = innerMethod.Nodes.Add("Input", "Input");
                                                        foreach (ServiceObjectProperty inputProperty in serviceObjMethod.InputProperties)
                                                        {
                                                            TreeNode inputNodeInner = inputNode.Nodes.Add(inputProperty.Name, SmartObjectServiceTester.frmSmartObjectServiceTester.ServiceExplorerTreeNode.GetDisplayName(inputProperty));
                                                            inputNodeInner.SelectedImageKey = "Property";
                                                            inputNodeInner.ImageKey = "Property";
                                                            if (inputProperty is XmlServiceObjectProperty)
                                                            {
                                                                TreeNode mappingsNode = inputNodeInner.Nodes.Add("Xml Mappings", "Xml Mappings");
                                                                foreach (Mapping mapping in ((inputProperty as XmlServiceObjectProperty).Mappings))
                                                                {
                                                                    TreeNode mappingNode = mappingsNode.Nodes.Add(mapping.Name, string.Format("{0} (Xpath: [{1}] XmlMappingType: [{2}] MappingType: [{3}])", new object[] { mapping.DisplayName, mapping.XPath, mapping.XmlMappingType, mapping.MappingType }));
                                                                    mappingNode.SelectedImageKey = "Mapping";
                                                                    mappingNode.ImageKey = "Mapping";
                                                                }
                                                            }
                                                            else
                                                            {
                                                                TreeNode inputINodeInner = inputNodeInner.Nodes.Add(inputProperty.Map.Name, string.Format("{0} ({1})", inputProperty.Map.DisplayName, inputProperty.Map.MappingType));
                                                                inputINodeInner.SelectedImageKey = "Mapping";
                                                                inputINodeInner.ImageKey = "Mapping";
                                                            }
                                                        }
                                                    }

                                                    if (serviceObjMethod.ReturnProperties.Count > 0)
                                                    {
                                                        TreeNode returnNode = innerMethod.Nodes.Add("Return", "Return");
                                                        foreach (ServiceObjectProperty returnProperty in serviceObjMethod.ReturnProperties)
                                                        {
                                                            TreeNode returnNodeInner = returnNode.Nodes.Add(returnProperty.Name, SmartObjectServiceTester.frmSmartObjectServiceTester.ServiceExplorerTreeNode.GetDisplayName(returnProperty));
                                                            returnNodeInner.SelectedImageKey = "Property";
                                                            returnNodeInner.ImageKey = "Property";
                                                            if (returnProperty is XmlServiceObjectProperty)
                                                            {
                                                                TreeNode mappingsNode = returnNodeInner.Nodes.Add("Xml Mappings", "Xml Mappings");
                                                                foreach (Mapping mapping in ((returnProperty as XmlServiceObjectProperty).Mappings))
                                                                {
                                                                    TreeNode mappingNode = mappingsNode.Nodes.Add(mapping.Name, string.Format("{0} (Xpath: [{1}] XmlMappingType: [{2}] MappingType: [{3}])", new object[] { mapping.DisplayName, mapping.XPath, mapping.XmlMappingType, mapping.MappingType }));
                                                                    mappingNode.SelectedImageKey = "Mapping";
                                                                    mappingNode.ImageKey = "Mapping";
                                                                }
                                                            }
                                                            else
                                                            {
                                                                TreeNode returnINodeInner = returnNodeInner.Nodes.Add(returnProperty.Map.Name, string.Format("{0} ({1})", returnProperty.Map.DisplayName, returnProperty.Map.MappingType));
                                                                returnINodeInner.SelectedImageKey = "Mapping";
                                                                returnINodeInner.ImageKey = "Mapping";
                                                            }
                                                        }
                                                    }

                                                    if (serviceObjMethod.Parameters.Count > 0)
                                                    {
                                                        TreeNode parameterNode = innerMethod.Nodes.Add("Parameters", "Parameters");
                                                        foreach (ServiceObjectMethodParameter parameter in serviceObjMethod.Parameters)
                                                        {
                                                            TreeNode parameterNodeInner = parameterNode.Nodes.Add(parameter.Name, SmartObjectServiceTester.frmSmartObjectServiceTester.ServiceExplorerTreeNode.GetDisplayName(parameter));

                                                            parameterNodeInner.SelectedImageKey = "Property";
                                                            parameterNodeInner.ImageKey = "Property";

                                                            if (parameter is XmlServiceObjectMethodParameter)
                                                            {
                                                                TreeNode mappingsNode = parameterNodeInner.Nodes.Add("Xml Mappings", "Xml Mappings");
                                                                foreach (Mapping mapping in ((parameter as XmlServiceObjectMethodParameter).Mappings))
                                                                {
                                                                    // Parameter mappings use a shorter format than
                                                                    // property mappings: display name, then XPath and
                                                                    // mapping type, each in parentheses.
                                                                    TreeNode mappingNode = mappingsNode.Nodes.Add(mapping.Name, string.Format("{0} ({1}) ({2})", new object[] { mapping.DisplayName, mapping.XPath, mapping.MappingType }));
                                                                    mappingNode.SelectedImageKey = "Mapping";
                                                                    mappingNode.ImageKey = "Mapping";
                                                                }
                                                            }
                                                            else
                                                            {
                                                                TreeNode parameterNode1 = parameterNodeInner.Nodes.Add(parameter.Map.Name, string.Format("{0} ({1})", parameter.Map.DisplayName, parameter.Map.MappingType));
                                                                parameterNode1.SelectedImageKey = "Mapping";
                                                                parameterNode1.ImageKey = "Mapping";
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // Inconsistent methods show only their name and get
                                                    // no tag and no sub-groups.
                                                    innerMethod = methodSoNode.Nodes.Add(serviceObjMethod.Name, serviceObjMethod.Name);
                                                    innerMethod.SelectedImageKey = "Inconsistent";
                                                    innerMethod.ImageKey = "Inconsistent";
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                if (treeNode.Tag is String)
                {
                    // "POPULATED" differs from ALL, so the node is only loaded again when it has
                    // no children left.
                    if (treeNode.Tag as String == ALL || treeNode.Nodes.Count == 0)
                    {
                        try
                        {
                            ManagementServerConnect();

                            // Every SmartObject comes back in one call. The list is sorted by the
                            // collection's own Sort, not by the LINQ OrderBy on display name that
                            // the category path uses.
                            SmartObjectExplorer soExplorer = SO_ManagementServer.GetSmartObjects(false);
                            soExplorer.SmartObjects.Sort();

                            foreach (SmartObjectInfo info in soExplorer.SmartObjects)
                            {
                                // Builds the same layout as PopulateSmartObjectNode, except that
                                // method nodes here get no dummy child, so they show no expand box
                                // until loaded.
                                TreeNode tnSmOInfo = new TreeNode(info.Metadata.DisplayName);

                                tnSmOInfo.Tag = NodeLevel.Properties;
                                tnSmOInfo.SelectedImageKey = "SmartObjectOpen";
                                tnSmOInfo.ImageKey = "SmartObjectClose";

                                TreeNode tnProp = new TreeNode("Properties");
                                tnSmOInfo.Nodes.Add(tnProp);

                                foreach (SmartPropertyInfo prop in info.Properties)
                                {
                                    TreeNode tnPropInner = new TreeNode(prop.Metadata.DisplayName);
                                    tnPropInner.SelectedImageKey = "Property";
                                    tnPropInner.ImageKey = "Property";
                                    tnProp.Nodes.Add(tnPropInner);
                                }

                                TreeNode tnOp = new TreeNode("Methods");
                                tnOp.Tag = NodeLevel.Methods;
                                tnSmOInfo.Nodes.Add(tnOp);

                                foreach (SmartMethodInfo methodInfo in info.Methods)
                                {
                                    TreeNode tnInnerOp = tnOp.Nodes.Add(methodInfo.Metadata.DisplayName, methodInfo.Metadata.DisplayName);
                                    tnInnerOp.SelectedImageKey = "Method";
                                    tnInnerOp.ImageKey = "Method";
                                    tnInnerOp.Tag = methodInfo;
                                }

                                TreeNode tnAssociations = tnSmOInfo.Nodes.Add("Associations");
                                tnAssociations.Tag = NodeLevel.Associations;
                                Common.AddDummyNode(tnAssociations);

                                // Category is null here. The form treats that as copy-only when
                                // dragging, and uses it when deciding on the delete separator.
                                SmartObjectInfoTag tag = new SmartObjectInfoTag(null, info);
                                tnSmOInfo.Tag = tag;

                                treeNode.Nodes.Add(tnSmOInfo);
                            }
                        }
                        finally
                        {
                            ManagementServiceCloseConnection();
                            // Set in finally, so a failed load still marks the node as loaded.
                            treeNode.Tag = "POPULATED";
                        }
                    }
                }

                // Only the Associations group is handled. A Methods group tag falls through with
                // nothing to do.
                if (treeNode.Tag is NodeLevel)
                {
                    if ((NodeLevel)treeNode.Tag == NodeLevel.Associations)
                    {
                        // Assumes the parent node's Tag is a SmartObjectInfoTag.
                        SmartObjectDefinition soDef = GetSmartObjectDefinition(treeNode.Parent);

                        // Cleared and rebuilt on every click, so the list always follows the
                        // definition cached on the parent's tag.
                        treeNode.Nodes.Clear();

                        foreach (AssociationDefinition association in soDef.Associations)
                        {
                            TreeNode tnAssociation = new TreeNode(association.AssociationDisplay.DisplayName);
                            // The AssociationDefinition itself becomes the tag. The check at the
                            // end of this method and the form's edit and delete items read it from
                            // there.
                            tnAssociation.Tag = association;
                            tnAssociation.SelectedImageKey = "Association";
                            tnAssociation.ImageKey = "Association";
                            treeNode.Nodes.Add(tnAssociation);
                        }
                    }
                }

                AssociationDefinition association2 = treeNode.Tag as AssociationDefinition;
                // Only SmartObject associations raise this event; the service explorer handles its
                // own.
                if (association2 != null && association2.Container is SmartObjectDefinition)
                {
                    if (button == MouseButtons.Right)
                        RaiseAssociationSelected(treeNode.Tag as AssociationDefinition, treeNode);
                }
            }

            /// <summary>
            /// Example: a parameter Id of type Number with UserRequired Required shows as "Id
            /// (Number) - Required".
            /// </summary>
            internal static string GetDisplayName(SmartMethodParameterDefinition param)
            {
                string fieldeName = string.Format("{0} ({1})", param.Metadata.DisplayName, param.Type);
                // OptionalNotUsed is the one value that adds no suffix. Any other UserRequired
                // value is appended by its enum name.
                if (param.UserRequired != RequiredType.OptionalNotUsed)
                {
                    fieldeName = string.Format("{0} - {1}", fieldeName, param.UserRequired);
                }
                return fieldeName;
            }

            /// <summary>
            /// Static builder for a SmartObject node's three groups: a flat property list, method
            /// nodes keyed by display name with dummy children for lazy loading, and an
            /// Associations group loaded on click.
            /// </summary>
            private static void PopulateSmartObjectNode(SmartObjectInfo smartObjectInfo, TreeNode smartObjectNode)
            {
                TreeNode tnProp = new TreeNode("Properties");
                smartObjectNode.Nodes.Add(tnProp);

                foreach (object prop in smartObjectInfo.Properties)
                {
                    TreeNode tnPropInner = new TreeNode(((SmartPropertyInfo)prop).Metadata.DisplayName);
                    tnPropInner.SelectedImageKey = "Property";
                    tnPropInner.ImageKey = "Property";
                    tnProp.Nodes.Add(tnPropInner);
                }

                TreeNode tnOp = new TreeNode("Methods");
                tnOp.Tag = NodeLevel.Methods;
                smartObjectNode.Nodes.Add(tnOp);

                foreach (SmartMethodInfo methodInfo in smartObjectInfo.Methods)
                {
                    // Keyed by display name, because the method-loading branch finds these nodes
                    // again by that key.
                    TreeNode tnInnerOp = tnOp.Nodes.Add(methodInfo.Metadata.DisplayName, methodInfo.Metadata.DisplayName);
                    tnInnerOp.SelectedImageKey = "Method";
                    tnInnerOp.ImageKey = "Method";
                    tnInnerOp.Tag = methodInfo;
                    Common.AddDummyNode(tnInnerOp);
                }

                TreeNode tnAssociations = smartObjectNode.Nodes.Add("Associations");
                tnAssociations.Tag = NodeLevel.Associations;
                Common.AddDummyNode(tnAssociations);
            }

            private SmartObjectDefinition GetSmartObjectDefinition(TreeNode smartObjectNode)
            {
                SmartObjectInfoTag smartObjectTag = smartObjectNode.Tag as SmartObjectInfoTag;

                // The definition is cached on the tag and fetched only once per node.
                if (smartObjectTag.SmartObjectDef == null)
                {
                    // Uses a separate server from Common.GetK2Server rather than
                    // SO_ManagementServer. The using block disposes its connection after the
                    // single fetch.
                    SmartObjectManagementServer soConnection = Common.GetK2Server<SmartObjectManagementServer>();

                    using (soConnection.Connection)
                    {
                        smartObjectTag.SmartObjectDef = SmartObjectDefinition.Create(soConnection.GetSmartObjectDefinition(false, smartObjectTag.SmartObject.Guid));
                    }
                }

                // Checked on every call, so the warning image is set even when the definition came
                // from the cache.
                if (smartObjectTag.SmartObjectDef.Inconsistent)
                {
                    smartObjectNode.SelectedImageKey = "Inconsistent";
                    smartObjectNode.ImageKey = "Inconsistent";
                }
                return smartObjectTag.SmartObjectDef;
            }

            /// <summary>
            /// Same pattern as in the service explorer: create the connection on first use and open
            /// it only when closed, using this node's builder.
            /// </summary>
            private void ManagementServerConnect()
            {
                if (SO_ManagementServer.Connection == null)
                    SO_ManagementServer.CreateConnection();

                if (!SO_ManagementServer.Connection.IsConnected)
                    SO_ManagementServer.Connection.Open(_connectionBuilder.ToString());
            }

            private void ManagementServiceCloseConnection()
            {
                if (SO_ManagementServer != null)
                {
                    if (SO_ManagementServer.Connection != null)
                    {
                        if (SO_ManagementServer.Connection.IsConnected)
                            SO_ManagementServer.Connection.Close();
                    }
                }
            }

            /// <summary>
            /// Category manager 1 is loaded once, when the node is built; any later category
            /// changes need a new node.
            /// </summary>
            public void InitializeCategoryManager()
            {
                // The CategoryServer comes from Common.GetK2Server, and its connection is disposed
                // as soon as the manager is loaded. All later lookups go through the loaded
                // manager object.
                CategoryServer categoryServer = Common.GetK2Server<CategoryServer>();
                using (categoryServer.Connection)
                {
                    _catManager = categoryServer.GetCategoryManager(1, true);
                }
            }

            /// <summary>
            /// Returns direct children only. The click handler calls it with a category's parent id
            /// to find that category again among its siblings.
            /// </summary>
            public Category[] GetCategories(int categoryId)
            {
                // An unknown id gives an empty array instead of null.
                if (_catManager.Categories.GetCategoryById(categoryId) == null)
                    return new Category[0];

                return _catManager.Categories.GetCategoryById(categoryId).GetChildCategories();
            }

            /// <summary>
            /// Same rule as in the service explorer: the node must already be in a TreeView, or
            /// nothing is wired.
            /// </summary>
            public void ActivateNodeClick()
            {
                if (TreeView != null)
                    TreeView.NodeMouseClick += new TreeNodeMouseClickEventHandler(TreeView_NodeMouseClick);
            }
        }

        #endregion


        /// <summary>
        /// Stored on a SmartObject node. Category is null under "All SmartObjects". SmartObjectDef
        /// is fetched the first time it is needed.
        /// </summary>
        public class SmartObjectInfoTag
        {
            /// <summary>
            /// Set only by the constructor and exposed read-only, so the category a SmartObject
            /// node belongs to never changes.
            /// </summary>
            private Category _category;

            public SmartObjectInfoTag(Category category, SmartObjectInfo smartObjectInfo)
            {
                _category = category;
                // The form's CheckSmartObject replaces this after fetching the definition again,
                // so it can differ from the info the node was built with.
                SmartObject = smartObjectInfo;
            }

            public SmartObjectInfo SmartObject { get; set; }

            /// <summary>
            /// Stays null until the explorer's GetSmartObjectDefinition or the form's
            /// CheckSmartObject fills it. Both then reuse the cached value.
            /// </summary>
            public SmartObjectDefinition SmartObjectDef { get; set; }

            public Category Category { get { return _category; } }
        }
    }
}
