/*
 * Serves as the root of the function browser. Each load scans the DLLs in the configured Functions
 * folder and records every type. It collects category names from type attributes and gathers
 * public static methods that lack a plain ObsoleteAttribute. Methods are keyed in a static
 * dictionary, shared by all instances, as "assembly-qualified type|MethodInfo.ToString()".
 * GetFunction reads this dictionary, and it is replaced only after every assembly has loaded. The
 * sorted categories become child nodes, with the expression category shown as an
 * ExpressionCategory, and a saved-functions node comes last.
 */
using System;
using System.Collections.Generic;
using SourceCode.Workflow.Plugins.ObjectBrowser;
using SourceCode.Workflow.Functions.Design;
using System.Reflection;
using SourceCode.Workflow.Functions.Wizard.Properties;
using System.Linq;
using SourceCode.Workflow.Functions.Wizard.Expressions.Plugin;
using System.ComponentModel.Design;
using SourceCode.Configuration;

namespace SourceCode.Workflow.Functions.Wizard.Plugin
{
	public class FunctionRootItem : ObjectBrowserItem
	{
		#region Vars

		private List<Type> _types;

		//We don't really need this, but it might be easier in some cases.
		//We use a dictionary to quickly access methods based on MethodInfo.tostring()
		private static Dictionary<string, MethodInfo> _functions = new Dictionary<string, MethodInfo>();

		/// <summary>
		/// Each load starts this list with the expression category.
		/// </summary>
		private List<string> _categories;
		private List<MethodInfo> _methods;

		private ObjectBrowserVerb _refresh;

		#endregion Vars

		public SavedFunctionsItem SavedFunctionsItem { get; private set; }

		public FunctionRootItem(ObjectBrowserPlugin plugin)
			: base(plugin)
		{
			_types = new List<Type>();
			_methods = new List<MethodInfo>();
			_categories = new List<string>();

			this.Text = Resources.FunctionRootItemName;
			// The verb is offered through QueryMenu and reloads the whole tree.
			_refresh = new ObjectBrowserVerb("Refresh", new EventHandler(Refresh_Click));
			this.Image = new ObjectBrowserImage(global::SourceCode.Workflow.Functions.Wizard.Properties.Resources.FunctionBrowser);
		}

		#region Base Methods

		protected override void OnLoadItems()
		{
			base.OnLoadItems();

			//reload
			_methods.Clear();

			// The lists are rebuilt from scratch so a refresh does not duplicate entries.
			_types.Clear();
			_categories.Clear();
			_categories.Add(Resources.ExpressionCategory);

			string[] items = Utility.GetAssemblies();
			// With no folder or no DLLs, a single placeholder node is shown and the method returns
			// early. _functions keeps its earlier contents and no saved-functions node is added.
			if (items.Count() == 0)
			{
				this.Items.Add(new FunctionCategoryItem(ObjectBrowserPlugin, "No functions found"));
				return;
			}
			// Entries go into a new dictionary first. If LoadFile, GetTypes or a duplicate key
			// throws, the exception leaves OnLoadItems and the earlier _functions stays in place.
			Dictionary<string, MethodInfo> tempDictionary = new Dictionary<string, MethodInfo>();

			foreach (string assemblyLocation in items)
			{
				Assembly assembly = Assembly.LoadFile(assemblyLocation);				
				{
					if (assembly != null)
						this.LoadFunctionsFromAssembly(assembly, tempDictionary);
				}
			}

			//Once we have reached up to here, I can safely say that we did not fail
			_functions = tempDictionary;

			// After sorting, the expression category takes its ordered place among the others
			// rather than a fixed first slot.
			_categories.Sort();

			foreach (string category in _categories)
			{
				// Matching is by text, so a type whose category equals the expression resource
				// string merges into the expression node because duplicates are never added.
				if (category == Resources.ExpressionCategory)

					this.Items.Add(new ExpressionCategory(this.ObjectBrowserPlugin));
				else
					this.Items.Add(new FunctionCategoryItem(ObjectBrowserPlugin, category));
			}

			// The property is updated to the new saved-functions node on every load.
			this.Items.Add(this.SavedFunctionsItem = new SavedFunctionsItem(this.ObjectBrowserPlugin));
		}

		#endregion Base Methods

		#region Internal Methods

		/// <summary>
		/// Returns null for an unknown key. Keys look like "&lt;assembly-qualified type&gt;|Int32
		/// Add(Int32, Int32)".
		/// </summary>
		internal static MethodInfo GetFunction(string internalMethodPath)
		{
			MethodInfo method;
			_functions.TryGetValue(internalMethodPath, out method);
			return method;
		}

		private void LoadFunctionsFromAssembly(Assembly assembly, Dictionary<string, MethodInfo> targetDictionary)
		{
			// GetTypes includes non-public types, and all of them are added to _types.
			Type[] types = assembly.GetTypes();
			_types.AddRange(types);
			foreach (Type type in types)
			{
				string category = Utility.GetCategory(type.GetCustomAttributes(false));
				// Empty categories are skipped and each name is kept once.
				if (!string.IsNullOrEmpty(category) && !_categories.Contains(category))
				{
					_categories.Add(category);
				}

				foreach (MethodInfo method in type.GetMethods())
				{
					// Contains compares by equality with a new ObsoleteAttribute, so an attribute
					// that carries a message may not match and the method is still loaded
					// (FunctionCategoryItem leaves it out of the list).
					if (method.IsPublic && method.IsStatic &&
						!method.GetCustomAttributes(false).Contains(new ObsoleteAttribute()))
					{
						_methods.Add(method);
						targetDictionary.Add(method.DeclaringType.AssemblyQualifiedName + "|" + method.ToString(), method);
					}
				}

			}
		}

		#endregion Internal Methods

		#region Event Handlers

		/// <summary>
		/// Base verbs come first, then Refresh.
		/// </summary>
		public override void QueryMenu(QueryMenuEventArgs e)
		{
			base.QueryMenu(e);
			e.Verbs.Add(_refresh);
		}

		private void Refresh_Click(object sender, EventArgs e)
		{
			this.Refresh();
		}
		#endregion Event Handlers

		#region Internal Properties

		internal List<Type> Types
		{
			get { return _types; }
		}

		internal List<MethodInfo> Methods
		{
			get { return _methods; }
		}

		#endregion //Internal Properties

		#region IDisposable Members

		/// <summary>
		/// The lists are cleared only when disposing, but the references are dropped in both cases,
		/// so Types and Methods return null afterwards. The static dictionary is left untouched.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			if (disposing)
			{
				if (_types != null)
					_types.Clear();
				if (_methods != null)
					_methods.Clear();
				if (_categories != null)
					_categories.Clear();
			}

			_refresh = null;
			_categories = null;
			_types = null;
			_methods = null;
		}

		#endregion IDisposable Members

	}
}
