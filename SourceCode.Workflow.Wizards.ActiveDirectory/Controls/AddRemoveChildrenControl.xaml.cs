using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.Wizards.ActiveDirectory.Resources;
using SourceCode.Workflow.Wizards.Common;
using SourceCode.Workflow.Wizards.Common.Controls;
using SourceCode.Workflow.Wizards.Common.Extensions;
using SourceCode.Workflow.Functions.Design;

namespace SourceCode.Workflow.Wizards.ActiveDirectory.Controls
{
	#region AddRemoveChildren Class

	/// <summary>
	/// Interaction logic for AddRemoveChildrenControl.xaml
	/// </summary>
	public partial class AddRemoveChildrenControl : UserControl, IDataControl
	{
		/// <summary>
		/// This is the caller-supplied list that SaveData clears and refills; it is never created
		/// here.
		/// </summary>
		private IList<SolriVo> _childCollection;

		public AddRemoveChildrenControl()
		{
			//Defaults
			FieldPartFilters = new Type[] {};
			AllowedTypes = new List<UserFieldPart.UserPartTypes>();

			InitializeComponent();
			lstChildren.ItemContainerGenerator.StatusChanged += ItemContainerGenerator_StatusChanged;
		}

		#region Properties

		/// <summary>
		/// Gets or sets the child collection.
		/// </summary>
		/// <value>The child collection.</value>
		public IList<SolriVo> ChildCollection
		{
			get { return _childCollection; }
			set { _childCollection = value; }
		}

		#region IDataControl Members

		/// <summary>
		/// A Canvas that is used to store the icon resources
		/// </summary>
		public Canvas ResourceCanvas
		{
			get { return new Canvas(); }
		}

		#endregion

		/// <summary>
		/// Gets or sets the name of the value.
		/// </summary>
		/// <value>The name of the value.</value>
		public string ValueName { get; set; }

		/// <summary>
		/// Gets or Sets the filter to be applied to the value fields.
		/// </summary>
		public Type[] FieldPartFilters { get; set; }

		/// <summary>
		/// Gets or sets the list of allowed types.
		/// </summary>
		/// <value>The allowed types.</value>
		public List<UserFieldPart.UserPartTypes> AllowedTypes { get; set; }

		#endregion

		#region Ribbon Events

		/// <summary>
		/// Handles the Click event of the actAdd control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
		private void actAdd_Click(object sender, RoutedEventArgs e)
		{
			// Add, remove and remove-all each call SaveData right away so ChildCollection mirrors
			// the list after every change.
			lstChildren.Items.Add(new ListViewItem());

			//Save the items
			SaveData();
		}

		/// <summary>
		/// Handles the Click event of the actRemove control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
		private void actRemove_Click(object sender, RoutedEventArgs e)
		{
			//Remove all the selected item from the list
			var selecteditems = lstChildren.SelectedItems.Cast<ListViewItem>().ToArray();
			foreach (var item in selecteditems)
			{
				// The stored value of the row goes too, so rows without a container keep their own.
				var index = lstChildren.Items.IndexOf(item);
				if (index < ChildCollection.Count)
					ChildCollection.RemoveAt(index);
				lstChildren.Items.Remove(item);
			}

			//Save the items
			SaveData();
		}

		/// <summary>
		/// Handles the Click event of the actRemoveAll control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
		private void actRemoveAll_Click(object sender, RoutedEventArgs e)
		{
			lstChildren.Items.Clear();

			//Save the items
			SaveData();
		}

		#endregion

		/// <summary>
		/// The text boxes exist only once containers are generated, so values are assigned then;
		/// contexts are reapplied on every status change.
		/// </summary>
		private void ItemContainerGenerator_StatusChanged(object sender, EventArgs e)
		{
			if (lstChildren.ItemContainerGenerator.Status == GeneratorStatus.ContainersGenerated)
				AssignK2TextBoxesValues();

			SetK2TextBoxContexts();
		}

		/// <summary>
		/// User parts pass only if their type is in AllowedTypes; with the default empty list every
		/// user part is refused, while other part kinds always pass.
		/// </summary>
		private bool txtChild_AddingFieldPart(object sender, SolriVoPart part)
		{
			if ((part is UserFieldPart))
			{
				var userPart = part as UserFieldPart;

				return AllowedTypes.Contains(userPart.UserPartType);
			}
			else
				return true;
		}

		/// <summary>
		/// Initializes the resources.
		/// </summary>
		public void InitializeResources()
		{
			//Setup the Ribbon
			actAdd.SetContent(ActiveDirectoryWizardResources.btnAdd,
			                  CommonMethods.CreateBitmapFromSource(ActiveDirectoryWizardResources.Add, ImageFormat.Png));
			actRemove.SetContent(ActiveDirectoryWizardResources.btnClear,
			                     CommonMethods.CreateBitmapFromSource(ActiveDirectoryWizardResources.Delete, ImageFormat.Png));
			actRemoveAll.SetContent(ActiveDirectoryWizardResources.btnClearAll,
			                        CommonMethods.CreateBitmapFromSource(ActiveDirectoryWizardResources.DeleteAll, ImageFormat.Png));

			//Setup the value cell header
			ValueColumn.Header = String.Format("{0}:", ValueName);
		}

		/// <summary>
		/// Saves the data.
		/// </summary>
		public void SaveData()
		{
			//Keep the current values for rows whose container is not realized, then clear the collection;
			var previousChildren = ChildCollection.ToList();
			ChildCollection.Clear();

			//Loop through the items and store the value
			for (int i = 0; i < lstChildren.Items.Count; i++)
			{
				// An index without a container keeps its previously stored value, and the loop
				// continues with the items after it.
				var container = (ListViewItem)lstChildren.ItemContainerGenerator.ContainerFromIndex(i);
				if (container == null)
				{
					if (i < previousChildren.Count)
						ChildCollection.Add(previousChildren[i]);
					continue;
				}

				var txtChild = container.GetVisualChildElements<K2TextBox>().First();
				// Clones are stored so edits in the text box do not change the saved collection.
				ChildCollection.Add(txtChild.SolriVo.Clone());
			}
		}

		/// <summary>
		/// Only empty rows are added here; values arrive later in AssignK2TextBoxesValues once
		/// containers exist.
		/// </summary>
		public void InitializeData()
		{
			if (ChildCollection == null)
				return;

			//Add the items in the child collection
			lstChildren.Items.Clear();
			for (int i = 0; i < _childCollection.Count; i++)
				lstChildren.Items.Add(new ListViewItem());
		}

		private void AssignK2TextBoxesValues()
		{
			//Add the items in the child collection
			for (int i = 0; i < _childCollection.Count; i++)
			{
				// Iterates ChildCollection, not the list, so the two counts must match; it stops
				// at the first missing container.
				var container = (ListViewItem)lstChildren.ItemContainerGenerator.ContainerFromIndex(i);
				if (container == null)
					return;

				var txtChild = container.GetVisualChildElements<K2TextBox>().First();
				// Each box gets a clone so typing does not change ChildCollection until SaveData.
				txtChild.SolriVo = _childCollection[i].Clone();
			}
		}

		private void SetK2TextBoxContexts()
		{
			SetK2TextBoxContexts(this.GetParent<IWizardHostService>());
		}

		/// <summary>
		/// Sets the CALRELIO text box contexts.
		/// </summary>
		/// <param name="host">The host.</param>
		public void SetK2TextBoxContexts(IWizardHostService host)
		{
			foreach (var txtChild in GetListTextBoxes())
			{
				txtChild.AddContextService(host);
				// The "..." button in the same cell is found through the text box's parent grid.
				var contextButton = txtChild.FindContextButton(txtChild.Parent as FrameworkElement);
				txtChild.ContextBrowserButton = contextButton;

				// The base filter excludes WorkflowContextFieldPart; FieldPartFilters adds more on
				// top.
				txtChild.FieldPartFilter = new[]
				                           {
				                           	typeof (ValueTypePart),
				                           	typeof (DataFieldPart),
				                           	typeof (XmlFieldPart),
				                           	typeof (FunctionFieldPart),
				                           	typeof (SmartObjectFieldPart)
				                           };

				//Add the field part filters
				txtChild.AddFieldPartFilters(FieldPartFilters);
			}
		}

		/// <summary>
		/// Rows whose container is not generated yet are skipped rather than ending the loop.
		/// </summary>
		private IEnumerable<K2TextBox> GetListTextBoxes()
		{
			for (int i = 0; i < lstChildren.Items.Count; i++)
			{
				var container = (ListViewItem)lstChildren.ItemContainerGenerator.ContainerFromIndex(i);
				if (container == null)
					continue;

				yield return container.GetVisualChildElements<K2TextBox>().First();
			}
		}

		/// <summary>
		/// Does the validation.
		/// </summary>
		public void DoValidation()
		{
			//Check that on have items is in the list
			if (!lstChildren.HasItems)
			{
				// An empty list marks the parent page invalid; a non-empty list leaves its
				// validity unchanged.
				var page = this.GetParent<BasePage>();
				page.ShowK2Error(lstChildren, String.Format(ActiveDirectoryWizardResources.errorNoItems, ValueName));
				page.IsValid = false;
			}
		}
	}

	#endregion
}
