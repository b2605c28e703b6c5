/*
 * Adds a fixed "Expression" category node to the object browser, shown with open and closed
 * category images. When it loads its children, it adds a single expression item tied to the same
 * plugin.
 */
using SourceCode.Workflow.Plugins.ObjectBrowser;
using SourceCode.Workflow.Functions.Wizard.Properties;

namespace SourceCode.Workflow.Functions.Wizard.Expressions.Plugin
{
	public class ExpressionCategory : ObjectBrowserItem
	{

		public ExpressionCategory(ObjectBrowserPlugin plugin) : base(plugin) 
		{
			this.Text = "Expression";
			this.Image = new ObjectBrowserImage(global::SourceCode.Workflow.Functions.Wizard.Properties.Resources.CategoryOpen);
			this.CollapsedImage = new ObjectBrowserImage(global::SourceCode.Workflow.Functions.Wizard.Properties.Resources.CategoryClosed);
		}

		protected override void OnLoadItems()
		{
			// Base items load first and the expression item is appended after them.
			base.OnLoadItems();
			this.Items.Add(new global::SourceCode.Workflow.Expressions.Wizard.Plugin.ExpressionItem(this.ObjectBrowserPlugin));
		}
	}
}
