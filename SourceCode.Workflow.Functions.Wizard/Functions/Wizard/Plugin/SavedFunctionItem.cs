/*
 * Shows a field part saved in the environment library as a browser node titled with its metadata
 * title. For its icon it instantiates the part once. A function part tries to resolve its method
 * from MethodPath and reuse that method's icon, while an expression part gets the expression
 * image. Dragging returns the metadata's stored stream, and the menu offers a confirmed delete
 * that removes the part from the store and from the tree.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using SourceCode.Workflow.Plugins.ObjectBrowser;
using SourceCode.Workflow.Functions.Wizard.Properties;
using SourceCode.Workflow.Authoring;
using System.ComponentModel.Design;
using SourceCode.Framework;
using SourceCode.Workflow.VisualDesigners;
using SourceCode.Workflow.Functions.Design;
using SourceCode.Workflow.Expressions.Design;

namespace SourceCode.Workflow.Functions.Wizard.Plugin
{
	public class SavedFunctionItem : FunctionItem
	{
		FieldPartMetadata _fieldPartMetadata;
		/// <summary>
		/// Uses the protected base constructor, so the base's _method stays null and the drag data
		/// comes from the metadata instead.
		/// </summary>
		public SavedFunctionItem(ObjectBrowserPlugin plugin, FieldPartMetadata metadata)
			: base(plugin)
		{
			_fieldPartMetadata = metadata;

			this.Populate();
		}

		private void Populate()
		{
			// The part is disposed at the end of the using block once the icon is chosen.
			using (SolriVoPart part = _fieldPartMetadata.Instantiate())
			{
				FunctionFieldPart funcPart = part as FunctionFieldPart;
				ExpressionFieldPart expPart = part as ExpressionFieldPart;

				if (funcPart != null)
				{
					// parts[0] is resolved with Type.GetType, which yields null for an
					// unresolvable name. parts[1] is compared against MethodInfo.ToString() of
					// each public static method, for example "Int32 Add(Int32, Int32)".
					string[] parts = funcPart.MethodPath.Split('|');

					System.Type type = System.Type.GetType(parts[0]);
					MethodInfo method = null;
					if (type != null)
					{
						foreach (MethodInfo mi in type.GetMethods(BindingFlags.Static | BindingFlags.Public))
						{
							if (mi.ToString() == parts[1])
							{
								Populate(mi);
								return;
							}
						}
					}
					//Populate this even if the method info failed however the function cannot be used...
					this.Populate(method);
				}
				else if (expPart != null)
				{
					this.Image = new ObjectBrowserImage(Resources.Expression1);
				}
			}
			// The saved title becomes the label.
			this.Text = _fieldPartMetadata.Title;
		}


		/// <summary>
		/// Base verbs are not added; only Delete is offered.
		/// </summary>
		public override void QueryMenu(QueryMenuEventArgs e)
		{
			e.Verbs.Add(new ObjectBrowserVerb(Resources.DeleteTitle, new EventHandler(Delete)));
		}

		private void Delete(object sender, EventArgs e)
		{
			// Only an explicit Yes counts as confirmation.
			if (SourceCode.Workflow.VisualDesigners.WizardHost.ModalWindow.ShowMessage(ModalWindowIconTypes.Question, Resources.DeleteTitle, string.Format(Resources.Delete, _fieldPartMetadata.Title), ModalWindowButtonTypes.Yes, ModalWindowButtonTypes.No) == ModalWindowButtonTypes.Yes)
			{
				// The part is deleted by title through the environment library service, then this
				// node is removed from its parent.
				EnvironmentStore.DeleteFieldPart((SourceCode.Workflow.Design.IEnvironmentLibraryService)base.ObjectBrowserPlugin.GetService(typeof(SourceCode.Workflow.Design.IEnvironmentLibraryService)), _fieldPartMetadata.Title);
				this.Parent.Items.Remove(this);
			}
		}

		public override object DragData
		{
			get { return _fieldPartMetadata.InstantiateStream(); }
		}
	}
}
