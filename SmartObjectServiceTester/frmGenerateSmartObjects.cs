/*
 * Loads a service instance and the SmartObjects already generated from it, then sorts the
 * instance's service objects into three checkable trees: those with no generated SmartObject
 * (create), those with one (update), and generated SmartObjects whose service object is gone
 * (delete). The create and update trees are grouped under the instance's folder hierarchy, while
 * the delete tree is flat. Checking a folder or a select-all box cascades to all descendants. On
 * OK, the checked names from all three trees are sent to the server's generation call, and the
 * form then closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SourceCode.SmartObjects.Authoring;
using SourceCode.SmartObjects.Management;

namespace SmartObjectServiceTester
{
	public partial class frmGenerateSmartObjects: Form
	{
		/// <summary>
		/// Set in Load. The delete tree walks its SmartObjectList, and the other two trees look
		/// names up in it through Common.GetGeneratedSmartObject.
		/// </summary>
		private SmartObjectExplorer _generatedSmartObjects;
		/// <summary>
		/// Set in Load. CreateServiceObjects reads its Folders, so the trees can only be filled
		/// after Load has run.
		/// </summary>
		private ServiceInstance _serviceInstance;
		private Guid _serviceInstanceGuid;

		public frmGenerateSmartObjects(Guid serviceInstanceGuid)
		{
			InitializeComponent();

			_serviceInstanceGuid = serviceInstanceGuid;
		}

		/// <summary>
		/// With folders, CreateServiceFolders moves matching nodes under folder nodes, and the
		/// nodes still without a parent are then added at the root.
		/// </summary>
		public void CreateServiceObjects(TreeView treeView, TreeNode[] treeNodes, bool useFolders)
		{
			if (treeNodes == null || treeNodes.Length == 0)
			{
				return;
			}

			if (_serviceInstance.Folders.Count > 0 & useFolders)
			{
				CreateServiceFolders(treeView.Nodes, _serviceInstance.Folders, treeNodes);
				treeView.Nodes.AddRange(treeNodes.Where(q => q.Parent == null).ToArray());
			}
			else
			{
				treeView.Nodes.AddRange(treeNodes);
			}
		}

		private void btnCreate_Click(object sender, EventArgs e)
		{
			Common.Busy(this);

			var CreateSmartObjects = GetCheckedServiceObjects(tvNewServiceObjects).ToArray();
			var UpdateSmartObjects = GetCheckedServiceObjects(tvUpdateServiceObjects).ToArray();
			var DeleteSmartObjects = GetCheckedServiceObjects(tvDeletedServiceObjects).ToArray();
			// Union drops duplicate names. Each flag is true only when its own tree has at least
			// one checked service object, so unchecking all of the delete tree passes false for
			// deletion.
			var SelectedSmartObjects = CreateSmartObjects.Union(UpdateSmartObjects).Union(DeleteSmartObjects).ToArray();

			try
			{
				var Server = Common.GetK2Server<SmartObjectManagementServer>();
				using (Server.Connection)
				{
					Server.GenerateSmartObjects(_serviceInstanceGuid, CreateSmartObjects.Length > 0, UpdateSmartObjects.Length > 0, DeleteSmartObjects.Length > 0, SelectedSmartObjects);
				}
			}
			finally
			{
				Common.Stop(this);

				// Close sits in finally, so the dialog closes even when generation throws, and the
				// exception still propagates.
				Close();
			}
		}

		/// <summary>
		/// Setting Checked raises AfterCheck. For folder nodes, treeView_AfterCheck repeats this
		/// cascade below them, so subtrees can be visited more than once.
		/// </summary>
		private void CheckItems(TreeNodeCollection treeNodeCollection, bool isChecked)
		{
			foreach (TreeNode treeNode in treeNodeCollection)
			{
				treeNode.Checked = isChecked;

				CheckItems(treeNode.Nodes, isChecked);
			}
		}

		private void chkSelectAll_Click(object sender, EventArgs e)
		{
			var checkBox = sender as CheckBox;
			// Each group box holds one checkbox and one tree, so the first TreeView among the
			// sender's siblings is the one it controls. chkNewSelectAll is wired to both Click and
			// CheckedChanged, so a click on it can run this twice.
			var treeView = checkBox.Parent.Controls.OfType<TreeView>().FirstOrDefault();

			CheckItems(treeView.Nodes, checkBox.Checked);
		}

		private void CreateServiceFolders(TreeNodeCollection treeNodeCollection, FolderCollection folderCollection, TreeNode[] treeNodes)
		{
			// Sorted in place, so folder nodes are added in sorted order.
			folderCollection.Sort();
			foreach (Folder folder in folderCollection)
			{
				var folderTreeNode = treeNodeCollection.Add(folder.Name, folder.DisplayName, "FolderClose");
				folderTreeNode.Checked = true;
				folderTreeNode.Tag = folder;

				CreateServiceFolders(folderTreeNode.Nodes, folder.Folders, treeNodes);
				// A node is only placed under a folder that lists its name. With folders in use, a
				// node whose service object is in no folder is added at the root by CreateServiceObjects.
				CreateServiceObjectNodes(folderTreeNode.Nodes, from ServiceObject sourceFolder in folder.ServiceObjects select sourceFolder.Name, treeNodes);

				// Subfolders that ended up empty were already removed by the recursive call, so a
				// folder survives only if some service object node lies beneath it.
				if (folderTreeNode.Nodes.Count == 0)
				{
					treeNodeCollection.Remove(folderTreeNode);
				}
			}
		}

		private void CreateServiceObjectNodes(TreeNodeCollection treeNodeCollection, IEnumerable<string> folderCollection, TreeNode[] treeNodes)
		{
			foreach (var treeNode in treeNodes)
			{
				// Matches on TreeNode.Name, which the Populate methods set to the service object
				// name.
				if (folderCollection.Any(q => q == treeNode.Name))
				{
					treeNodeCollection.Add(treeNode);
				}
			}
		}

		private void frmGenerateSmartObjects_Load(object sender, EventArgs e)
		{
			Common.Busy(this);

			var server = Common.GetK2Server<SmartObjectManagementServer>();
			using (server.Connection)
			{
				_generatedSmartObjects = server.GetGeneratedSmartObjects(_serviceInstanceGuid);
				_serviceInstance = ServiceInstance.Create(server.GetServiceInstance(_serviceInstanceGuid, ServiceExplorerLevel.Complete));
			}

			Common.Stop(this);

			lblServiceInstanceGuid.Text = _serviceInstanceGuid.ToString();
			lblServiceInstanceName.Text = _serviceInstance.Metadata.DisplayName;

			PopulateNewSmartObjects();
			PopulateUpdateSmartObjects();
			PopulateDeleteSmartObjects();
		}

		private IEnumerable<string> GetCheckedServiceObjects(TreeView treeView)
		{
			foreach (var treeNode in Common.GetAllNodes(treeView.Nodes))
			{
				// Folder nodes are skipped, so a checked folder whose children are all unchecked
				// contributes no names.
				if (treeNode.Checked == false || treeNode.Tag is Folder)
				{
					continue;
				}

				yield return treeNode.Name;
			}
		}

		private void PopulateDeleteSmartObjects()
		{
			tvDeletedServiceObjects.Nodes.Clear();

			var nodes = new List<TreeNode>();
			foreach (var smartObject in _generatedSmartObjects.SmartObjectList)
			{
				// Generated SmartObjects whose service object still exists appear in the update
				// tree, so only orphans are listed here.
				if (_serviceInstance.ServiceObjects.ContainsName(smartObject.ServiceObjectName))
				{
					continue;
				}

				var treeNode = new TreeNode
				{
					Text = smartObject.Metadata.DisplayName,
					ImageKey = "ServiceObjectClose",
					SelectedImageKey = "ServiceObjectClose",
					Name = smartObject.ServiceObjectName,
					Checked = true,
					Tag = smartObject
				};

				nodes.Add(treeNode);
			}

			// Orphans belong to no folder of the current instance, so they are shown flat.
			CreateServiceObjects(tvDeletedServiceObjects, nodes.ToArray(), false);
		}

		private void PopulateNewSmartObjects()
		{
			tvNewServiceObjects.Nodes.Clear();

			var nodes = new List<TreeNode>();
			foreach (ServiceObject serviceObject in _serviceInstance.ServiceObjects)
			{
				// Having a generated SmartObject for this name sends the service object to the
				// update tree instead. PopulateUpdateSmartObjects uses the inverse test.
				if (Common.GetGeneratedSmartObject(_generatedSmartObjects, _serviceInstanceGuid, serviceObject.Name) != null)
				{
					continue;
				}

				var treeNode = new TreeNode
				{
					Text = serviceObject.Metadata.DisplayName,
					ImageKey = "ServiceObjectClose",
					SelectedImageKey = "ServiceObjectClose",
					Name = serviceObject.Name,
					Checked = true,
					Tag = serviceObject
				};

				nodes.Add(treeNode);
			}

			CreateServiceObjects(tvNewServiceObjects, nodes.ToArray(), true);
		}

		private void PopulateUpdateSmartObjects()
		{
			tvUpdateServiceObjects.Nodes.Clear();

			var nodes = new List<TreeNode>();
			foreach (ServiceObject serviceObject in _serviceInstance.ServiceObjects)
			{
				if (Common.GetGeneratedSmartObject(_generatedSmartObjects, _serviceInstanceGuid, serviceObject.Name) == null)
				{
					continue;
				}

				var treeNode = new TreeNode
				{
					Text = serviceObject.Metadata.DisplayName,
					ImageKey = "ServiceObjectClose",
					SelectedImageKey = "ServiceObjectClose",
					Name = serviceObject.Name,
					Checked = true,
					Tag = serviceObject
				};

				nodes.Add(treeNode);
			}

			CreateServiceObjects(tvUpdateServiceObjects, nodes.ToArray(), true);
		}

		private void treeView_AfterCheck(object sender, TreeViewEventArgs e)
		{
			// Only folders cascade. Checking a service object node never changes its parent.
			if (e.Node.Tag is Folder == false)
			{
				return;
			}

			CheckItems(e.Node.Nodes, e.Node.Checked);
		}
	}
}
