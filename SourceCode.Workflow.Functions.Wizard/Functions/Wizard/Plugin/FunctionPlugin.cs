/*
 * Registers a "Functions" object-browser plugin whose root node is a FunctionRootItem. On each
 * context change it looks for the nearest enclosing event, activity, line or process. The plugin
 * is shown only when one of these exists or when the context itself is an executable item, and a
 * reset is requested either way. TopMostParent caches that container and recomputes it from the
 * current Context whenever it is unset.
 */
using SourceCode.Workflow.Plugins.ObjectBrowser;
using SourceCode.Workflow.Functions.Wizard.Properties;
using SourceCode.Workflow.Functions.Design;
using System.Drawing.Imaging;
using System.ComponentModel.Design;
using SourceCode.Workflow.Authoring;
using SourceCode.Framework;
using Microsoft.Win32;

namespace SourceCode.Workflow.Functions.Wizard.Plugin
{
	[PluginDescription("Functions")]
	public class FunctionPlugin : ObjectBrowserPlugin
	{
		#region Constructors

		public FunctionPlugin()
		{
			this.RootItem = new FunctionRootItem(this);
		}

		#endregion Constructors

		#region Private methods

		private object _topMostParent;

		#endregion //Private Methods

		#region Event Handlers

		protected override void OnContextChanged(object item, ContextChangedEventArgs e)
		{
			// The new context comes from the event arguments and is stored before the visibility
			// test reads it.
			this.TopMostParent = GetTopmostParent(e.Context);

			if (TopMostParent is global::SourceCode.Workflow.Authoring.Process ||
				TopMostParent is global::SourceCode.Workflow.Authoring.Activity ||
				TopMostParent is global::SourceCode.Workflow.Authoring.Event ||
				TopMostParent is global::SourceCode.Workflow.Authoring.Line ||
				e.Context is global::SourceCode.Workflow.Authoring.ExecutableItem)
			{
				this.IsVisible = true;
				this.ResetPending = true;
			}
			else
			{
				this.IsVisible = false;
				this.ResetPending = true;
			}

			base.OnContextChanged(item, e);
		}

		#endregion Event Handlers

		/// <summary>
		/// Walks up recursively. It returns the context itself if it is a T, and climbs Parent for
		/// executable items. Any other persistable object first jumps to its enclosing executable
		/// item and continues from there; only without one does it ask directly for a T container.
		/// Any other value gives null.
		/// </summary>
		internal static T FindContainer<T>(object context) where T : class
		{
			if (context == null)
				return null;
			else if (context is T)
				return (context as T);
			else if (context is ExecutableItem)
				return FindContainer<T>((context as ExecutableItem).Parent);
			else if (context is PersistableObject)
			{
				ExecutableItem item = (context as PersistableObject).FindContainerOfType<ExecutableItem>();
				if (item != null)
					return FindContainer<T>(item);
				else
					return (context as PersistableObject).FindContainerOfType<T>();
			}
			else
				return null;
		}

		/// <summary>
		/// Precedence is event, activity, line, then process, so a context inside an event within
		/// an activity yields the event. For an object array, only its first element is examined.
		/// </summary>
		private static object GetTopmostParent(object context)
		{
			if (context == null)
				return null;

			object parent = null;
			parent = FindContainer<Authoring.Event>(context);
			if (parent != null)
				return parent;

			parent = FindContainer<Authoring.Activity>(context);
			if (parent != null)
				return parent;

			parent = FindContainer<Authoring.Line>(context);
			if (parent != null)
				return parent;

			parent = FindContainer<Authoring.Process>(context);
			if (parent != null)
				return parent;

			if (parent == null && context is object[])
			{
				parent = GetTopmostParent((context as object[])[0]);
				if (parent != null)
					return parent;
			}

			return null;
		}


		/// <summary>
		/// A null result is not cached, so reading the property recomputes it each time until a
		/// container is found.
		/// </summary>
		internal object TopMostParent
		{
			get
			{
				if (_topMostParent == null)
				{
					_topMostParent = GetTopmostParent(this.Context);
				}
				return _topMostParent;
			}
			set
			{
				_topMostParent = value;
			}
		}
	}
}
