/*
 * A wizard page where the user picks the destination XML field for a mapping and chooses whether
 * data is appended or replaces existing data. On activation, Load copies the shared Mapping into
 * the controls, and then resources and the K2 text box's context are set up. On deactivation, Save
 * writes the controls back into that same Mapping, and OnValidate rejects an empty destination.
 * Whenever a destination field is loaded or added, RebuildTree reads its XML schema, and VisitItem
 * fills the tree view with the schema's elements, using _visited so that a repeated element name
 * is expanded only once. MappingEventArgs bundles two tree items, their tree views, mouse data and
 * a Cancel flag.
 */
using System;
using System.Windows.Controls;
using System.Xml.Schema;
using SourceCode.Workflow.Authoring;
using SourceCode.Framework;
using SourceCode.Workflow.Design.DataEvent;
using SourceCode.Workflow.WizardFramework.Localization;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.Wizards.SharePoint.Common;
using SourceCode.Workflow.Wizards.DataEvent.Properties;
using System.Windows.Input;
using System.Windows.Media;
using SourceCode.Workflow.WizardFramework.Controls;
using System.Windows;
using System.Collections.Generic;
using SourceCode.Workflow.Wizards.DataEvent.Xml.CodeDOM;
using SourceCode.Workflow.Wizards.DataEvent.Xml.XPath;
using SourceCode.Workflow.Design;
using System.Windows.Documents;
using System.Xml;
using System.IO;
using SourceCode.Framework.Design;

namespace SourceCode.Workflow.Wizards.DataEvent.Pages.XmlMappingsPages
{
  /// <summary>
  /// Interaction logic for Destination.xaml
  /// </summary>
  public partial class Destination : WizardPage
  {
    public Destination(PersistableContainerObject theEvent)
      : base(theEvent)
    {
      // A direct cast, so constructing the page with any container that is not a DataEventItem
      // throws.
      _item = (DataEventItem)theEvent;
      InitializeComponent();
    }


    ResManager _resourceManager;
    /// <summary>
    /// Gets the resource manager.
    /// </summary>
    /// <value>The resource manager.</value>
    public ResManager ResourceManager
    {
      // Lazily created on first use and disposed in Dispose, so a page that never shows its text
      // never opens the resource table.
      get
      {
        if (_resourceManager == null)
        {
          _resourceManager = new ResManager("SourceCode.Workflow.Wizards.DataEvent.NewResources");
        }
        return _resourceManager;
      }
    }

    IWizardHostService _wizardHost;
    public IWizardHostService WizardHost
    {
      get
      {
        return this._wizardHost;
      }
      set
      {
        this._wizardHost = value;
      }
    }

    /// <summary>
    /// Uses an 'as' cast, so this is null when the item's event is not a DataEvent; Load passes it
    /// to the XML reference check.
    /// </summary>
    private SourceCode.Workflow.Design.DataEvent.DataEvent Event { get { return EventItem.Event as SourceCode.Workflow.Design.DataEvent.DataEvent; } }
    private DataEventItem EventItem { get { return _item; } }    

    #region Custom WizardPage Methods
    protected override bool OnActivate()
    {
      // Load reads InternalMapping, so the owner must assign that property before the page is
      // activated.
      Load();
      InitializeResources();
      InitializeK2();
      
      return true;
    }

    private void InitializeK2()
    {
      // The field context comes from the running wizard when there is one, and otherwise from the
      // host service.
      if (this.Wizard != null)
      {
        Shared.AddContextService(this.standardMappingPage_destinationTextBox, this.Wizard);
      }
      else
      {
        Shared.AddContextService(this.standardMappingPage_destinationTextBox, this.WizardHost);
      }
      // Limits the text box to XML field parts, so only XML fields can be chosen as a destination.
      this.standardMappingPage_destinationTextBox.FieldPartFilter = new Type[] { typeof(XmlFieldPart) };
      this.standardMappingPage_destinationTextBox.ContextBrowserButton = this.standardMappingPage_destinationContextBrowser;
    }

    protected override bool OnDeactivate()
    {
      Save();
      return true;
    }

    protected override bool OnValidate()
    {
      bool result = true;

      // Returning false keeps the wizard on this page; when a value is present, the else branch
      // removes any error shown earlier.
      if (this.standardMappingPage_destinationTextBox.IsEmpty)
      {
        ShowK2Error(this.standardMappingPage_destinationTextBox, ResourceManager.GetString("standardMappingPage_destinationTextBoxEmpty"));
        result = false;
      }
      else
      {
        HideK2Error(this.standardMappingPage_destinationTextBox);
      }

      return result;
    }

    #endregion
    #region Custom Methods

    /// <summary>
    /// Shared with the owner: Load reads it and Save mutates it in place, so changes reach the
    /// owner without being copied back.
    /// </summary>
    public Mapping InternalMapping { get; set; }

    protected override void OnSetPluginContext()
    {
      base.OnSetPluginContext();
    }

    private void InitializeResources()
    {
      ResourceManager.InitializeResources(this);
    }

    private void Load()
    {
      // The append/replace choice only matters for repeating XPaths, so the radio buttons and the
      // spacing rows 5 and 7 (height 6) collapse to zero when there are none.
      var hasRepeatingPaths = InternalMapping.RepeatingXPaths.Count > 0;
      gridMapping.RowDefinitions[5].Height = gridMapping.RowDefinitions[7].Height = hasRepeatingPaths ? new GridLength(6) : new GridLength(0);

      standardMappingPage_appendRadioButton.Visibility = standardMappingPage_replaceRadioButton.Visibility =
        hasRepeatingPaths ? Visibility.Visible : Visibility.Collapsed;

      standardMappingPage_destinationTextBox.SolriVo = InternalMapping.Destination;

      // If neither flag is set, the mapping defaults to append; for example, false/false becomes
      // AppendData=true, which checks the append radio button.
      if (!InternalMapping.AppendData && !InternalMapping.ClearExistingData)
        InternalMapping.AppendData = true;

      standardMappingPage_appendRadioButton.IsChecked = InternalMapping.AppendData;
      standardMappingPage_replaceRadioButton.IsChecked = InternalMapping.ClearExistingData;

      // The tree is rebuilt only when the destination refers to valid XML fields of this event,
      // and only from the first part; a destination with no parts clears the tree.
      if (Helpers.SolriVoContainsValidXmlReferences(InternalMapping.Destination, Event))
      {
        if (InternalMapping.Destination.Parts.Count > 0)
          RebuildTree(InternalMapping.Destination.Parts[0] as XmlFieldPart);
        else
          RebuildTree(null);
      }
    }

    private void Save()
    {
      // The whole source node ("/") is mapped, so both source paths are fixed here rather than
      // taken from the UI.
      InternalMapping.SourceXPath = "/";
      InternalMapping.SourceExtendedXPath = "/";
      InternalMapping.Destination = standardMappingPage_destinationTextBox.SolriVo;

      // Replace is read from its radio button, and append is its negation, so exactly one of the
      // two flags is true after a save.
      InternalMapping.ClearExistingData = standardMappingPage_replaceRadioButton.IsChecked == true;
      InternalMapping.AppendData = !InternalMapping.ClearExistingData;
    }

    bool standardMappingPage_destinationTextBox_AddingFieldPart(Object sender, SolriVoPart part)
    {
      XmlFieldPart xmlPart = part as XmlFieldPart;
      if (xmlPart != null)
      {
        // A newly added XML part points at the field root, and the tree is redrawn for that field;
        // returning true accepts every part, XML or not.
        xmlPart.ExtendedXPath = "/"; xmlPart.XPath = "/";
        RebuildTree(xmlPart);
      }
      return true;
    }

    #endregion

    #region TreeView functionality

    /// <summary>
    /// Holds LocalName + NUL + NamespaceUri keys of elements whose children are already in the
    /// tree; it is reset on every rebuild.
    /// </summary>
    private List<String> _visited = new List<String>();
    private DataEventItem _item;

    protected override void Dispose(bool disposing)
    {
      this.InternalMapping = null;
      this._item = null;

      // Dispose can run more than once, and this null check keeps a second call from clearing a
      // list that is already gone.
      if (_visited != null)
      {
        _visited.Clear();
        _visited = null;
      }

      this._wizardHost = null;
      if (disposing)
      {
        if (this._resourceManager != null)
        {
          this._resourceManager.Dispose();
          this._resourceManager = null;
        }
        this.gridMapping = null;
        this.destinationPage = null;
        this.standardMappingPage_appendRadioButton = null;
        this.standardMappingPage_destinationContextBrowser = null;
        this.standardMappingPage_destinationLabel = null;
        K2TextBox field = this.standardMappingPage_destinationTextBox;
        if (field != null)
        {
          // Unsubscribing before the field is cleared means the text box no longer keeps this page
          // alive through its event list.
          field.AddingFieldPart -= new AddingPartHandler(this.standardMappingPage_destinationTextBox_AddingFieldPart);
          this.standardMappingPage_destinationTextBox = null;
        }
        this.standardMappingPage_destinationTreeView = null;
        this.standardMappingPage_replaceRadioButton = null;
      }

      base.Dispose(disposing);
    }

    void RebuildTree(XmlFieldPart part)
    {
      // The tree and the visited keys are cleared first, so a null part, or a field with no
      // schema, leaves an empty tree.
      _visited.Clear();
      standardMappingPage_destinationTreeView.Items.Clear();
      if (part == null)
        return;
      
      string schema = "";
      if (part.XmlField == null)
      {
        // With no resolved XmlField, the schema is looked up by field name in the process or
        // activity field collection; scope is compared case-insensitively, and any other scope
        // leaves the schema empty.
        if (part.Scope.ToUpper() == "PROCESS")
        {
          schema = EventItem.Event.Activity.Process.XmlFields[part.XmlFieldName].SchemaURI;
        }
        else if (part.Scope.ToUpper() == "ACTIVITY")
        {
          schema = EventItem.Event.Activity.XmlFields[part.XmlFieldName].SchemaURI;
        }
      }
      else schema = part.XmlField.SchemaURI;
      
      if (!String.IsNullOrEmpty(schema))
      {
        using (StringReader strReader = new StringReader(schema))
        {
          XmlSchemaSet schemaSet = new XmlSchemaSet();
          XmlSchema schemaInfo = null;

          // Text containing <Schemas> (case-insensitive) is treated as a wrapper: each
          // Schemas/Schema node's first child holds a schema document as text, and each one is
          // parsed and added. Any other text is read as a single schema.
          if (schema.ToUpper().Contains("<SCHEMAS>"))
          {
            XmlDocument schemaDefinitions = new XmlDocument();
            // A null resolver keeps LoadXml from fetching any external resources that the schema
            // text references.
            schemaDefinitions.XmlResolver = null;
            schemaDefinitions.LoadXml(schema);
            XmlNodeList schemasNodes = schemaDefinitions.SelectNodes("//Schemas/Schema");
            
            foreach(XmlNode schemaNode in schemasNodes)
            {
              XmlDocument schemaDocument = new XmlDocument();
              schemaDocument.XmlResolver = null;
              schemaDocument.LoadXml(schemaNode.ChildNodes[0].InnerText);
              
              using (StringReader sr = new StringReader(schemaDocument.DocumentElement.OuterXml))
              {
                schemaInfo = XmlSchema.Read(sr, null);
                schemaSet.Add(schemaInfo);
              }
            }
          }
          else
          {
            schemaInfo = XmlSchema.Read(strReader, null);
            schemaSet.Add(schemaInfo);
          }

          // A schema from the embedded xml resource is always added to the set alongside the
          // field's own schema.
          using (MemoryStream msXml = new MemoryStream(Properties.Resources.xml))
          {
            schemaSet.Add(XmlSchema.Read(msXml, null));
          }

          SchemaSetInfo schemaSetInfo = new SchemaSetInfo();
          // Both flags are set on the info object before the schema set is added to it, and then
          // the tree is built from that root.
          schemaSetInfo.RootElementOnly = true;
          schemaSetInfo.PrimarySchemaOnly = true;
          schemaSetInfo.Add(schemaSet);
          VisitItem(standardMappingPage_destinationTreeView.Items, schemaSetInfo);
        }
      }
    }

    private void VisitItem(ItemCollection itemCollection, SchemaObjectInfo schemaObjectInfo)
    {
      TreeViewItem item;
      // A null child is shown as a "[null]" leaf rather than being skipped.
      if (schemaObjectInfo == null)
      {
        item = new TreeViewItem();
        item.Header = "[null]";
        itemCollection.Add(item);
        return;
      }

      // A top-level object has no parent and is labeled by its Root; all others use their own
      // text.
      if (schemaObjectInfo.Parent == null)
        item = CreateTreeViewItem(schemaObjectInfo.Root.ToString(), schemaObjectInfo.ImageKey);
      else
        item = CreateTreeViewItem(schemaObjectInfo.ToString(), schemaObjectInfo.ImageKey);

      // The schema object is kept on the tree item so later code can map a selected node back to
      // its schema.
      item.Tag = schemaObjectInfo;
      schemaObjectInfo.GetXPath().GetLast<AxisXPathNode>();


      // Nodes whose parent is the schema set itself, which are the top-level elements, start
      // selected.
      if ((schemaObjectInfo.Parent as SchemaSetInfo) != null)
        item.IsSelected = true;
      
      String id = schemaObjectInfo.LocalName + '\x0' + schemaObjectInfo.NamespaceUri;
      // Children are expanded only the first time a name/namespace pair is seen; a recursive type
      // such as an element that contains itself appears again as a leaf instead of recursing
      // forever.
      if (!_visited.Contains(id))
      {
        _visited.Add(id);
        foreach (SchemaObjectInfo @object in schemaObjectInfo.Children)
          VisitItem(item.Items, @object);
      }
      // The item is attached only after its whole subtree is built, and is then expanded.
      itemCollection.Add(item);
      item.IsExpanded = true;
    }

    private TreeViewItem CreateTreeViewItem(String name, String imageName)
    {
      TreeViewItem item = new TreeViewItem();
      StackPanel stackPanel = new StackPanel();

      // Without an image key, the header is a vertical panel holding just the text.
      if (imageName != null)
      {
        stackPanel.Orientation = Orientation.Horizontal;
        try
        {
          // The key is looked up in the project resources and must be an Icon; a missing key, a
          // failed cast or a failed conversion just leaves the item without an image.
          Object obj = Properties.Resources.ResourceManager.GetObject(imageName);
          if (obj != null)
          {
            Image img = new Image();
            img.Height = 16;
            System.Drawing.Icon icon = (System.Drawing.Icon)obj;
            img.Source = CommonMethods.CreateBitmapFromSource(icon.ToBitmap(), System.Drawing.Imaging.ImageFormat.Icon);
            stackPanel.Children.Add(img);
          }
        }
        catch { }
      }
      
      // The two leading spaces separate the label from the 16-pixel icon.
      stackPanel.Children.Add(new TextBlock(new Run("  " + name)));
      item.Header = stackPanel;
      return item;
    }
    
    #endregion
  }

  /// <summary>
  /// Carries a source and a destination tree item, their tree views, the mouse data and a Cancel
  /// flag that a handler can set.
  /// </summary>
  public class MappingEventArgs : EventArgs
  {
    public TreeViewItem Source { get; set; }
    public TreeViewItem Destination { get; set; }
    public TreeView SourceTreeView { get; set; }
    public TreeView DestinationTreeView { get; set; }
    public MouseEventArgs MouseInformation { get; set; }

    public Boolean Cancel { get; set; }
  }

}
