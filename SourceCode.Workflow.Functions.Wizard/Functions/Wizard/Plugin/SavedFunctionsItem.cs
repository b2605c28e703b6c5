/*
 * Lists saved field parts from the environment library under a "saved functions" category, one
 * SavedFunctionItem each. The category itself cannot be dragged and yields null drag data. Its
 * menu offers only Refresh, which reloads the list from the library.
 */
using SourceCode.Workflow.Plugins.ObjectBrowser;
using SourceCode.Workflow.Functions.Wizard.Properties;

namespace SourceCode.Workflow.Functions.Wizard.Plugin
{
	public class SavedFunctionsItem : FunctionCategoryItem
	{
		public SavedFunctionsItem(ObjectBrowserPlugin plugin) : base(plugin, Resources.SavedFunctions)
		{
			this.AllowDrag = false;
		}

		protected override void OnLoadItems()
		{
			// Items load only when the plugin's root is a FunctionRootItem; otherwise the category
			// stays empty.
			if (ObjectBrowserPlugin != null && ObjectBrowserPlugin.RootItem is FunctionRootItem)
			{
				FunctionRootItem root = ObjectBrowserPlugin.RootItem as FunctionRootItem;
				foreach (FieldPartMetadata metadata in EnvironmentStore.GetFieldParts((SourceCode.Workflow.Design.IEnvironmentLibraryService)ObjectBrowserPlugin.GetService(typeof(SourceCode.Workflow.Design.IEnvironmentLibraryService))))
				{
					this.Items.Add(new SavedFunctionItem(this.ObjectBrowserPlugin, metadata));
				}
			}
		}

		public override void QueryMenu(QueryMenuEventArgs e)
		{
			e.Verbs.Add(new ObjectBrowserVerb(Resources.Refresh, new System.EventHandler(this.RefreshItems)));
		}

		private void RefreshItems(object sender, System.EventArgs args)
		{
			this.Refresh();
		}

		public override object DragData
		{
			get
			{
				return null;
			}
		}

		public override object DragDataObject
		{
			get
			{
				return null;
			}
		}
	}
}
