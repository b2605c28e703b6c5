/*
 * Fills one category node of an object-browser tree with function items. On load it reads the
 * method list of the plugin's FunctionRootItem, keeps methods whose reflected type carries a
 * category equal to this node's Text and that have no ObsoleteAttribute, sorts them by generated
 * name and adds a FunctionItem for each.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SourceCode.Workflow.Plugins.ObjectBrowser;
using SourceCode.Workflow.Functions.Wizard.Properties;
using Resources = SourceCode.Workflow.Functions.Wizard.Properties.Resources;
using System.Reflection;



namespace SourceCode.Workflow.Functions.Wizard.Plugin
{
	public class FunctionCategoryItem : ObjectBrowserItem
	{
		/// <summary>
		/// The node can be queried but not dragged, and shows open and closed category images.
		/// </summary>
		public FunctionCategoryItem( ObjectBrowserPlugin plugin, string name ) : base( plugin )
		{
			AllowQuery = true;
			AllowDrag = false;
			Text = name;
			Image = new ObjectBrowserImage( Resources.CategoryOpen );
			CollapsedImage = new ObjectBrowserImage( Resources.CategoryClosed );
		}

		protected override void OnLoadItems()
		{
			base.OnLoadItems();

			List<ReflectedMethod> methods = new List<ReflectedMethod>();
			// Children are only loaded when the plugin's root is a FunctionRootItem; otherwise the
			// node stays empty.
			if( ( ObjectBrowserPlugin != null ) && ( ObjectBrowserPlugin.RootItem is FunctionRootItem ) )
			{
				foreach( MethodInfo info in ( ObjectBrowserPlugin.RootItem as FunctionRootItem ).Methods )
				{
					// The category comes from the attributes of the method's ReflectedType, not
					// the method itself, and is matched with an ordinal, case-sensitive string
					// comparison against Text.
					if( ( Utility.GetCategory( info.ReflectedType.GetCustomAttributes( false ) ) == this.Text )
						&& ( !info.GetCustomAttributes( false ).OfType<ObsoleteAttribute>().Any() ) )
					{
						methods.Add( new ReflectedMethod( Utility.GenerateName( info ), info ) );
					}
				}

				// OrderBy is stable, so methods with equal generated names keep the root list's
				// order.
				methods = methods.OrderBy( (m) => m.Name ).ToList();

				for( int i = 0; i < methods.Count; i++ )
				{
					Items.Add( new FunctionItem( ObjectBrowserPlugin, methods[i].Method ) );
				}
				methods.Clear();
				methods = null;
			}

		}

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Pairs a generated display name with its MethodInfo so methods can be sorted by that name
        /// before items are created.
        /// </summary>
        private class ReflectedMethod
        {
            public ReflectedMethod()
            {
            }

            public ReflectedMethod(string name, MethodInfo method)
            {
                Method = method;
                Name = name;
            }

            public MethodInfo Method { get; set; }
            public string Name { get; set; }
        }
	}
}
