/*
 * Shows the event item's mapping list in a list view and lets the user add, edit, reorder and
 * remove mappings. EventItem.MappingCollection holds the mappings; a private DataSet with one
 * DataTable mirrors it row by row, and CreateItemCollection rebuilds that mirror after adds, edits
 * and removals. Each row carries the mapping's InternalID so that GetMapping can find the Mapping
 * behind a selected row. Adding and editing open a mini wizard chosen by the event item's Action:
 * three XML pages for DataToEvent, or a single StandardMapping page otherwise. Moving a mapping up
 * or down changes the collection and the table in place instead of rebuilding.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Data;
using System.Windows.Markup;
using System.ComponentModel;
using System.Windows.Controls.Primitives;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.WizardFramework.Localization;
using SourceCode.Workflow.Design.DataEvent;
using SourceCode.Workflow.Authoring;
using SourceCode.Framework;
using SourceCode.Workflow.Wizards.DataEvent.Pages.MappingsPages;
using SourceCode.Workflow.Wizards.DataEvent.Pages.XmlMappingsPages;
using SourceCode.Workflow.Wizards.DataEvent.Properties;

namespace SourceCode.Workflow.Wizards.DataEvent.Pages
{
	public partial class Mappings : WizardPage
	{
		#region Members

		/// <summary>
		/// Created on first read by the ResourceManager property and disposed in Dispose.
		/// </summary>
		private ResManager _resourceManager;
		private IWizardHostService _wizardHost;
		/// <summary>
		/// Created once by CreateItemCollection; later calls only clear and refill it, so the list
		/// view's DataContext keeps pointing at the same object.
		/// </summary>
		private DataSet _mappingContext;
		/// <summary>
		/// Columns are, in order, source, destination, XSL location and InternalID; AddMappingRow
		/// and GetMapping use positions 0 to 3, so this order must not change.
		/// </summary>
		private System.Data.DataTable _mappingTable;

		#endregion

		#region Properties

		public ResManager ResourceManager
		{
			get
			{
				if (_resourceManager == null)
					_resourceManager = new ResManager("SourceCode.Workflow.Wizards.DataEvent.NewResources");

				return _resourceManager;
			}
		}

		public IWizardHostService WizardHost
		{
			get { return _wizardHost; }
			set { _wizardHost = value; }
		}

		/// <summary>
		/// DataObject must be a DataEvent; any other type makes the as-cast yield null, and reading
		/// EventItem then throws.
		/// </summary>
		private DataEventItem EventItem
		{
			get { return (DataObject as SourceCode.Workflow.Design.DataEvent.DataEvent).EventItem; }
		}

		#endregion

		#region Construct and Destruct

		public Mappings(PersistableContainerObject obj)
			: base(obj)
		{
			// The cell templates are assigned after InitializeComponent because the grid view
			// columns they attach to are created by it.
			InitializeComponent();

			//initalise the template for the items within the listview
			InitializeLvFactory(this.mappingsListView, "COLUMN" + "Source", 0);
			// Each name must equal a DataTable column name from CreateItemCollection, and the
			// number is the grid view column position.
			InitializeLvFactory(this.mappingsListView, "COLUMN" + "Destination", 1);
			InitializeLvFactory(this.mappingsListView, "COLUMNXSLLocation", 2);
			InitializeLvFactory(this.mappingsListView, "InternalID", 3);
		}

		public Mappings(PersistableContainerObject obj, string name)
			: this(obj)
		{
			Name = name;
		}
		#endregion

		#region Override Methods

		protected override bool OnActivate()
		{
			// Rebuilds the rows from the collection on every activation, so the page reflects the
			// current mappings each time it is shown.
			LoadData();

			// DataToEvent uses the XML info text, EventToDataXslt the XSLT text, and every other
			// action the plain mappings text.
			if (EventItem.Action != DataEventItem.eAction.DataToEvent)
			{
				InfoBarContent = ResourceManager.GetString((EventItem.Action == DataEventItem.eAction.EventToDataXslt) ?
					"mappingsPage_InfoBarContentXSLT" : "mappingsPage_InfoBarContent");
			}
			else
				InfoBarContent = ResourceManager.GetString("xmlMappingsPage_InfoBarContent");

			// Called directly with null arguments; it reads neither, and it sets the column widths
			// for the current action.
			UpdateListView(null, null);

			return base.OnActivate();
		}

		/// <summary>
		/// Leaving the page is never blocked; the empty-list check happens only in OnValidate.
		/// </summary>
		protected override bool OnDeactivate()
		{
			return true;
		}

		/// <summary>
		/// The page is valid only when at least one mapping exists; the error is attached to the
		/// list view and cleared once mappings are present.
		/// </summary>
		protected override bool OnValidate()
		{
			bool isValid = true;
			if (EventItem.MappingCollection.Count == 0)
			{
				ShowK2Error(this.mappingsListView, ResourceManager.GetString("mappingsPage_noAssignsError"));
				isValid = false;
			}
			else
			{
				HideK2Error(this.mappingsListView);
			}
			return isValid;
		}

		protected override void OnSetPluginContext()
		{
			// Labels and images are set before the base class handles the new context.
			InitializeResources();

			base.OnSetPluginContext();
		}

		#endregion

		#region Helper Methods

		private void InitializeResources()
		{
			//this initializes the languages
			this.ResourceManager.InitializeResources(this);
			this.SetRibbonItemContent(this.mappingsPage_assignRibbonItem, Properties.Resources.add, ImageFormat.Png);
			this.SetRibbonItemContent(this.mappingsPage_editRibbonItem, Properties.Resources.edit, ImageFormat.Png);
			this.SetRibbonItemContent(this.mappingsPage_moveDownRibbonItem, Properties.Resources.MoveDown, ImageFormat.Png);
			this.SetRibbonItemContent(this.mappingsPage_moveUpRibbonItem, Properties.Resources.MoveUp, ImageFormat.Png);
			this.SetRibbonItemContent(this.mappingsPage_removeAllRibbonItem, Properties.Resources.delete, ImageFormat.Png);
			this.SetRibbonItemContent(this.mappingsPage_removeRibbonItem, Properties.Resources.delete_all, ImageFormat.Png);
			this.mappingsPage_sourceColumn.Header = this.ResourceManager.GetString("mappingsPage_sourceColumn");
			this.mappingsPage_locationColumn.Header = this.ResourceManager.GetString("mappingsPage_locationColumn");
			this.mappingsPage_destinationColumn.Header = this.ResourceManager.GetString("mappingsPage_destinationColumn");
		}

		/// <summary>
		/// The item's Name doubles as the resource key for its label, so every ribbon item passed
		/// here needs a matching resource string.
		/// </summary>
		private void SetRibbonItemContent(K2RibbonItem item, Bitmap image, ImageFormat format)
		{
			System.Windows.Controls.Image img = new System.Windows.Controls.Image();
			img.Source = image.CreateBitmapFromSource(format);
			item.SetContent(ResourceManager.GetString(item.Name), img);
		}

		private void LoadData()
		{
			//create collection first
			CreateItemCollection();

			// Actions not listed in the switch leave PageHelpIndex unchanged.
			switch (EventItem.Action)
			{
				case DataEventItem.eAction.DataToEvent:
					this.PageHelpIndex = "53010";
					break;
				case DataEventItem.eAction.EventToSmartBox:
					this.PageHelpIndex = "53003";
					break;
				case DataEventItem.eAction.EventToDataXslt:
					this.PageHelpIndex = "53009";
					break;
			}
		}

		private void CreateItemCollection()
		{
			// DataSet.Clear removes the rows but keeps the table and its columns, so the schema is
			// built only on the first call.
			if (_mappingContext != null)
			{
				_mappingContext.Clear();
			}
			else
			{
				_mappingContext = new DataSet();

				_mappingTable = _mappingContext.Tables.Add("MappingTable");
				System.Data.DataColumn col;

				//source
				col = new System.Data.DataColumn("COLUMN" + "Source", typeof(SolriVo));
				_mappingTable.Columns.Add(col);

				// destination
				col = new System.Data.DataColumn("COLUMN" + "Destination", typeof(SolriVo));
				_mappingTable.Columns.Add(col);

				// xml location
				col = new System.Data.DataColumn("COLUMNXSLLocation", typeof(SolriVo));
				_mappingTable.Columns.Add(col);

				// internal id
				col = new System.Data.DataColumn("InternalID");
				// No type is given, so the column holds strings; GetMapping turns the value back
				// into a Guid.
				_mappingTable.Columns.Add(col);

				//register for changes
				this.mappingsListView.DataContext = _mappingContext;
			}

			//add new data
			foreach (Mapping mapping in EventItem.MappingCollection)
			{
				AddMappingRow(mapping);
			}

			//check if we have data... if we do, update the layout
			this.mappingsPage_removeAllRibbonItem.IsEnabled = this.mappingsListView.Items.Count > 0;

            if (this.mappingsListView.Items.Count > 0)
                this.mappingsListView.UpdateLayout();
		}

		private void AddMappingRow(Mapping mapping)
		{
			// Values are written by column position, matching the order the columns were added.
			System.Data.DataRow row = _mappingTable.NewRow();

			// source
			row[0] = mapping.Source;

			// destination
			row[1] = mapping.Destination;

			// xml location
			row[2] = mapping.XslLocation;

			// internal id
			row[3] = mapping.InternalID;

			_mappingTable.Rows.Add(row);
		}

		/// <summary>
		/// Linear search over the collection comparing InternalID to the Guid parsed from the
		/// fourth cell; returns null when no mapping matches.
		/// </summary>
		private Mapping GetMapping(DataRowView dataRow)
		{
			foreach (Mapping mapping in EventItem.MappingCollection)
			{
				if (mapping.InternalID == new Guid(dataRow[3].ToString()))
				{
					return mapping;
				}
			}

			return null;
		}

		/// <summary>
		/// Matches the SizeChanged handler signature. For a 600 pixel wide list view,
		/// EventToDataXslt gives source, destination and location 200 each; any other action gives
		/// source and destination 300 each and hides location with width 0.
		/// </summary>
		private void UpdateListView(object sender, System.Windows.SizeChangedEventArgs e)
		{
			bool isXml = (EventItem.Action == DataEventItem.eAction.EventToDataXslt);
			int cnt = (isXml) ? 3 : 2;

			// Update width
			double width = this.mappingsListView.ActualWidth / cnt;
			mappingsPage_sourceColumn.Width = width;
			mappingsPage_destinationColumn.Width = width;
			mappingsPage_locationColumn.Width = (isXml) ? width : 0;
		}

		/// <summary>
		/// This method will create the template which will be used to create the items used within the listview. This method
		/// has to be called before a ItemsList is set
		/// </summary>
		/// <remarks></remarks>
		private void InitializeLvFactory(ListView listView, string columnID, int index)
		{
			// Each cell is drawn by a FieldPartRenderer whose SolriVo is bound to the DataTable
			// column named by columnID, so the names passed in must match the columns created in
			// CreateItemCollection.
			FrameworkElementFactory factory = new FrameworkElementFactory(typeof(FieldPartRenderer));
			factory.SetValue(FieldPartRenderer.SolriVoProperty, new Binding(columnID));
			DataTemplate dt = new DataTemplate(typeof(FieldPartRenderer));
			dt.VisualTree = factory;

			(listView.View as GridView).Columns[index].CellTemplate = dt;
		}

		#endregion

		#region Events

		#region RibbonEvents

		/// <summary>
		/// The mapping is created before the wizard runs and filled in by its pages; any result
		/// other than Cancel adds it to the collection and rebuilds the rows.
		/// </summary>
		private void mappingsPage_assignRibbonItem_Click(object sender, RoutedEventArgs e)
		{
			System.Windows.Forms.DialogResult result = new System.Windows.Forms.DialogResult();
			Mapping newMapping = new Mapping();

			if (EventItem.Action == DataEventItem.eAction.DataToEvent)
			{
				result = AssignXml(newMapping);
			}
			else
			{
				result = AssignStandard(newMapping);
			}

			if (result != System.Windows.Forms.DialogResult.Cancel)
			{
				EventItem.MappingCollection.Add(newMapping);
				CreateItemCollection();
			}
		}

		private void mappingsListView_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			// The shared check decides whether the double click landed on a list item; clicks
			// elsewhere are ignored.
			if (SourceCode.Workflow.Wizards.SharePoint.Common.Shared.IsListViewItemSelected(e))
			{
				if (mappingsListView.SelectedItems.Count == 0)
					return;

				// Edit only uses this row for its null check and then walks SelectedItems itself.
				Edit(mappingsListView.Items[mappingsListView.SelectedIndex] as DataRowView);
			}
		}

		private void mappingsPage_editRibbonItem_Click(object sender, RoutedEventArgs e)
		{
			if (mappingsListView.SelectedItems.Count == 0)
				return;

			DataRowView dataRow = mappingsListView.SelectedItem as DataRowView;
			Edit(dataRow);
		}

		/// <summary>
		/// Start up a mini wizard to show the XML source page and the destination page
		/// </summary>
		/// <returns></returns>
		/// <remarks></remarks>
		private System.Windows.Forms.DialogResult AssignXml(Mapping newMapping)
		{
			// All three pages receive the same Mapping instance, so each page writes its part into
			// one object.
			Source sourcePage = new Source(EventItem);
			sourcePage.WizardHost = WizardHost;
			sourcePage.InternalMapping = newMapping;

			Destination destinationPage = new Destination(EventItem);
			destinationPage.WizardHost = WizardHost;
			destinationPage.InternalMapping = newMapping;

			MappingNodes mappingNodesPage = new MappingNodes(EventItem);
			mappingNodesPage.WizardHost = WizardHost;
			mappingNodesPage.InternalMapping = newMapping;

			//create a custom window that will be used for the xml mapping
			return Helpers.RunMiniWizard(WizardHost, ResourceManager.GetString("mappingsPage_MiniXML"), EventItem.Event,
				sourcePage, destinationPage, mappingNodesPage);
		}

		/// <summary>
		/// Start up a mini wizard to show the normal mapping page
		/// </summary>
		/// <remarks></remarks>
		private System.Windows.Forms.DialogResult AssignStandard(Mapping newMapping)
		{
			StandardMapping standardNormalMapping = new StandardMapping(EventItem);
			standardNormalMapping.WizardHost = WizardHost;
			standardNormalMapping.InternalMapping = newMapping;

			//run window
			return Helpers.RunMiniWizard(WizardHost, ResourceManager.GetString((EventItem.Action == DataEventItem.eAction.EventToSmartBox) ?
				"mappingsPage_MiniNormal" : "mappingsPage_MiniNormalTransform"), EventItem.Event, standardNormalMapping);
		}

		/// <summary>
		/// Finds the first selected row whose InternalID resolves to a mapping and opens the
		/// matching mini wizard on it. The dialog result is not used; the rows are rebuilt after
		/// the wizard closes either way.
		/// </summary>
		private void Edit(DataRowView dataRow)
		{
			if (dataRow == null)
				return;

			Mapping mapping = null;
			foreach (var item in mappingsListView.SelectedItems)
			{
				dataRow = item as DataRowView;
				// Only the first mapping found is kept; later selected rows are skipped.
				if (mapping == null)
					mapping = GetMapping(dataRow);
			}

			if (mapping != null)
			{
				if (EventItem.Action == DataEventItem.eAction.DataToEvent)
				{
					EditXml(mapping);
				}
				else
				{
					EditStandard(mapping);
				}

				CreateItemCollection();
			}
		}

		/// <summary>
		/// Start up a mini wizard to show the XML source page and the destination page
		/// </summary>
		private System.Windows.Forms.DialogResult EditXml(Mapping newMapping)
		{
			// Same pages as AssignXml, but bound to an existing mapping, so the pages change it in
			// place.
			Source sourcePage = new Source(EventItem);
			sourcePage.WizardHost = WizardHost;
			sourcePage.InternalMapping = newMapping;

			Destination destinationPage = new Destination(EventItem);
			destinationPage.WizardHost = WizardHost;
			destinationPage.InternalMapping = newMapping;

			MappingNodes mappingNodesPage = new MappingNodes(EventItem);
			mappingNodesPage.WizardHost = WizardHost;
			mappingNodesPage.InternalMapping = newMapping;

			//create a custom window that will be used for the xml mapping
			return Helpers.RunMiniWizard(WizardHost, ResourceManager.GetString("mappingsPage_MiniXML"), EventItem.Event,
				sourcePage, destinationPage, mappingNodesPage);
		}

		/// <summary>
		/// Start up a mini wizard to show the normal mapping page
		/// </summary>
		/// <remarks></remarks>
		private System.Windows.Forms.DialogResult EditStandard(Mapping mappingContext)
		{
			StandardMapping standardNormalMapping = new StandardMapping(EventItem);
			standardNormalMapping.WizardHost = WizardHost;
			// The existing mapping is handed to the page, so changes are made directly on the
			// mapping in the collection.
			standardNormalMapping.InternalMapping = mappingContext;

			//run window
			return Helpers.RunMiniWizard(WizardHost, ResourceManager.GetString((EventItem.Action == DataEventItem.eAction.EventToSmartBox) ?
				"mappingsPage_MiniNormal" : "mappingsPage_MiniNormalTransform"), EventItem.Event, standardNormalMapping);
		}

		#endregion

		private void mappingsListView_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			// Edit and remove depend only on whether this change added items to the selection.
			this.mappingsPage_editRibbonItem.IsEnabled = (e.AddedItems.Count != 0);
			this.mappingsPage_removeRibbonItem.IsEnabled = (e.AddedItems.Count != 0);

			// Position of the newly selected row, or -1 when nothing was added.
			int count = e.AddedItems.Count == 0 ? -1 : this.mappingsListView.Items.IndexOf(e.AddedItems[0]);

			// Moving needs exactly one added item. With 4 rows, selecting index 0 disables up (0
			// >= 1 is false) and selecting index 3 disables down (3 <= 2 is false).
			this.mappingsPage_moveUpRibbonItem.IsEnabled = (e.AddedItems.Count == 1) && (count >= 1);
			this.mappingsPage_moveDownRibbonItem.IsEnabled = (e.AddedItems.Count == 1) && (count <= this.mappingsListView.Items.Count - 2);
		}

		/// <summary>
		/// Moves the selected mapping one place earlier in both the collection and the table
		/// without a rebuild, then reselects it.
		/// </summary>
		private void mappingsPage_moveUpRibbonItem_Click(object sender, RoutedEventArgs e)
		{
			if (mappingsListView.SelectedItems.Count == 0)
				return;

			DataRowView dataRow = mappingsListView.SelectedItem as DataRowView;

			Mapping mapping = GetMapping(dataRow);

			// If GetMapping found nothing, IndexOf returns -1 and the index check below returns
			// early.
			int index = EventItem.MappingCollection.IndexOf(mapping);

			// Returns early unless the list view's ItemsSource is an IList.
			if (!(mappingsListView.ItemsSource is System.Collections.IList))
				return;

			if (index < 1)
				return;

			// Move index up one
			EventItem.MappingCollection.Remove(mapping);
			EventItem.MappingCollection.Insert(index - 1, mapping);

			// Create new datarow
			DataRow row = _mappingTable.NewRow();

			// Update the datarow with the same values as the selcted data row
			for (int i = 0; i < _mappingTable.Columns.Count; i++)
			{
				row[i] = dataRow.Row[i];
			}

			// Remove selected row
			index = _mappingTable.Rows.IndexOf(dataRow.Row);
			_mappingTable.Rows.Remove(dataRow.Row);

			_mappingTable.Rows.InsertAt(row, index - 1);

			// Register selected index
			mappingsListView.SelectedIndex = index - 1;
		}

		private void mappingsPage_moveDownRibbonItem_Click(object sender, RoutedEventArgs e)
		{
			if (mappingsListView.SelectedItems.Count == 0)
				return;

			DataRowView dataRow = mappingsListView.SelectedItem as DataRowView;

			Mapping mapping = GetMapping(dataRow);

			int index = EventItem.MappingCollection.IndexOf(mapping);

			if (!(mappingsListView.ItemsSource is System.Collections.IList))
				return;

			// The last position is checked against the table's row count; with 4 rows an index of
			// 3 or more stops here.
			if (index >= (_mappingTable.Rows.Count - 1))
				return;

			// Move index down one
			EventItem.MappingCollection.Remove(mapping);
			EventItem.MappingCollection.Insert(index + 1, mapping);

			// Create new datarow
			DataRow row = _mappingTable.NewRow();

			// Update the datarow with the same values as the selcted data row
			for (int i = 0; i < _mappingTable.Columns.Count; i++)
			{
				row[i] = dataRow.Row[i];
			}

			// Remove selected row
			index = _mappingTable.Rows.IndexOf(dataRow.Row);
			_mappingTable.Rows.Remove(dataRow.Row);

			// For a row at 1, the original is removed and the copy inserted at 2.
			_mappingTable.Rows.InsertAt(row, index + 1);

			// Register selected index
			mappingsListView.SelectedIndex = index + 1;
		}

		/// <summary>
		/// Removes the mapping behind every selected row from the collection, then rebuilds the
		/// rows.
		/// </summary>
		private void mappingsPage_removeRibbonItem_Click(object sender, RoutedEventArgs e)
		{
			if (mappingsListView.SelectedItems.Count == 0)
				return;

			DataRowView dataRow = mappingsListView.SelectedItem as DataRowView;

			foreach (var item in mappingsListView.SelectedItems)
			{
				dataRow = item as DataRowView;

				Mapping mapping = GetMapping(dataRow);
				// A row with no matching mapping gives null here.
				EventItem.MappingCollection.Remove(mapping);
			}

			CreateItemCollection();
		}

		/// <summary>
		/// Empties the collection, then rebuilds so that the list view and the remove all button
		/// update.
		/// </summary>
		private void mappingsPage_removeAllRibbonItem_Click(object sender, RoutedEventArgs e)
		{
			EventItem.MappingCollection.Clear();
			CreateItemCollection();
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// When disposing, releases the DataTable, DataSet and resource manager, detaches the
		/// ribbon click handlers and clears the fields for the page's named elements.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The table is disposed before the DataSet that contains it.
				if (_mappingTable != null)
				{
					_mappingTable.Dispose();
					_mappingTable = null;
				}

				if (_mappingContext != null)
				{
					_mappingContext.Dispose();
					_mappingContext = null;
				}

				this.mappingsPage = null;
				this.mappingsGridView = null;
				this.mappingsListView = null;
				if (this.mappingsPage_assignRibbonItem != null)
				{
					this.mappingsPage_assignRibbonItem.Click -= new RoutedEventHandler(this.mappingsPage_assignRibbonItem_Click);
					this.mappingsPage_assignRibbonItem = null;
				}
				this.mappingsPage_destinationColumn = null;
				if (this.mappingsPage_editRibbonItem != null)
				{
					this.mappingsPage_editRibbonItem.Click -= new RoutedEventHandler(this.mappingsPage_editRibbonItem_Click);
					this.mappingsPage_editRibbonItem = null;
				}
				this.mappingsPage_internalIdColumn = null;
				this.mappingsPage_locationColumn = null;
				this.mappingsPage_mainRibbon = null;
				if (this.mappingsPage_moveDownRibbonItem != null)
				{
					this.mappingsPage_moveDownRibbonItem.Click -= new RoutedEventHandler(this.mappingsPage_moveDownRibbonItem_Click);
					this.mappingsPage_moveDownRibbonItem = null;
				}
				if (this.mappingsPage_moveUpRibbonItem != null)
				{
					this.mappingsPage_moveUpRibbonItem.Click -= new RoutedEventHandler(this.mappingsPage_moveUpRibbonItem_Click);
					this.mappingsPage_moveUpRibbonItem = null;
				}
				if (this.mappingsPage_removeAllRibbonItem != null)
				{
					this.mappingsPage_removeAllRibbonItem.Click -= new RoutedEventHandler(this.mappingsPage_removeAllRibbonItem_Click);
					this.mappingsPage_removeAllRibbonItem = null;
				}
				if (this.mappingsPage_removeRibbonItem != null)
				{
					this.mappingsPage_removeRibbonItem.Click -= new RoutedEventHandler(this.mappingsPage_removeRibbonItem_Click);
					this.mappingsPage_removeRibbonItem = null;
				}
				if (_resourceManager != null)
				{
					_resourceManager.Dispose();
					_resourceManager = null;
				}
				this.mappingsPage_sourceColumn = null;
			}

			// Cleared whether or not disposing is true, so the page holds no host reference after
			// Dispose.
			_resourceManager = null;
			_wizardHost = null;
			base.Dispose(disposing);
		}

		#endregion
	}
}
