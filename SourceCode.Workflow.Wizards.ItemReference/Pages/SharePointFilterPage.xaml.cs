/*
 * Drives a wizard page where the user sets up a SharePoint item reference event: a destination
 * process field, a content type, whether only the first item is returned, and metadata filter
 * values. On activation it refills the content type list and rebuilds the metadata view.
 * GetSPMetadataFilters turns the saved filters and folder into a tagged part sequence, and
 * BuildDataSet loads the list's fields from the site and shows them against that sequence. On
 * deactivation the controls are written back to the SharePointEventItem, and SetSPMetadataFilters
 * parses the view's result parts back into filters. A modal text box reached from the create
 * button makes or reuses a process field and places it in the reference field.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.ItemReference;
using SourceCode.Workflow.Design.SharePoint.Search;
using SourceCode.Workflow.SharePoint.Common;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.Wizards.SharePoint.Common;
using SourceCode.Workflow.Wizards.SharePoint.Shared.ControlContent;
using SourceCode.Workflow.Wizards.Validation;
using System.Xml.Linq;
using SourceCode.Workflow.Wizards.SharePoint.Controls;
using System.Windows.Automation.Peers;
using SourceCode.Framework;
using System.Drawing;

namespace SourceCode.Workflow.Wizards.ItemReference.Pages
{
  public partial class SharePointFilterPage : WizardPage
  {
    #region Class Members

    /// <summary>
    /// Holds the current activity and process, set in the constructor; its GlobalCredentialCache is
    /// passed to every SharePoint call on this page.
    /// </summary>
    WizardData _wizardData = new WizardData();

    SingleTextBox _singleTextBox;
    SolriVo _modalSolriVo;
    IModalWindow _modal;
    /// <summary>
    /// Starts true so the first read of SharePointValidation builds an instance. It stays true, and
    /// the instance is rebuilt on each read, until the wizard has a Host.
    /// </summary>
    bool _isSPValidationHostNull = true;
    SharePointValidation _sharePointValidation;
    SharePointMetaDataView _metaDataListView;
    /// <summary>
    /// Tagged part sequence built by GetSPMetadataFilters and then passed by BuildDataSet to the
    /// metadata view as its existing values.
    /// </summary>
    SolriVo _tempMetaDataContainer;
    /// <summary>
    /// Set in OnActivate and cleared in OnDeactivate; while false, content type selection changes
    /// do not rebuild the metadata view.
    /// </summary>
    bool _isWizardPageActivated;

    #endregion

    #region Constructors

    public SharePointFilterPage(ItemReferenceEvent itemReferenceEvent)
      : base(itemReferenceEvent)
    {
      // Runs before InitializeComponent and reads Event.Activity, so DataObject must already be
      // the ItemReferenceEvent handed to the base constructor.
      InitializeWizardData();
      this.InitializeComponent();
    }

    #endregion

    #region Class Properties

    public SourceCode.Workflow.WizardFramework.PropertyWizard PropertyWizard
    {
      get { return Wizard; }
    }

    public SourceCode.Workflow.Design.ItemReference.SharePointEventItem SharePointEventItem
    {
      get
      {
        // Lazily creates the event item. The nested call through this property then finds
        // EventItem set and only casts it, so no second item is created.
        if (Event.EventItem == null)
        {
          Event.EventItem = new SourceCode.Workflow.Design.ItemReference.SharePointEventItem();
          this.SharePointEventItem.InitializeBaseMembers(this.Event.Definition.SelectedAction);
        }

        return Event.EventItem as SourceCode.Workflow.Design.ItemReference.SharePointEventItem;
      }
    }

    public ItemReferenceEvent Event
    {
      get
      {
        return DataObject as ItemReferenceEvent;
      }
    }

    public SharePointValidation SharePointValidation
    {
      get
      {
        // Rebuilds when there is no instance yet or when the last one was built without a Host, so
        // a Host that appears later is picked up.
        if (_sharePointValidation == null || _isSPValidationHostNull)
        {
          _isSPValidationHostNull = (this.PropertyWizard.Host == null) ? true : false;
          _sharePointValidation = new SharePointValidation(this.PropertyWizard.Host, DataObject, _wizardData.GlobalCredentialCache);
        }
        return _sharePointValidation;
      }
      set { _sharePointValidation = value; }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Replaces the metadata view with a fresh one bound to the current event item, but only when a
    /// Host exists. The reference field is focused in every case.
    /// </summary>
    public void InitScreen()
    {
      grdSharePointControl.Visibility = Visibility.Visible;

      if (PropertyWizard.Host != null)
      {
        // Removes and disposes the previous view so that repeated activations do not stack views
        // inside the grid.
        if (_metaDataListView != null && grdSharePointControl.Children.Contains(_metaDataListView))
        {
          grdSharePointControl.Children.Remove(_metaDataListView);
          _metaDataListView.Dispose();
        }

        _metaDataListView = new SharePointMetaDataView(this.SharePointEventItem, this.PropertyWizard.Host, this, this._wizardData.CurrentActivity);
        _metaDataListView.TabIndex = 5;

        grdSharePointControl.Children.Add(_metaDataListView);
        // Must follow the creation of the new view, because BuildDataSet feeds its result into
        // _metaDataListView.
        GetSPMetadataFilters();
      }
      txtReferenceField.Focus();
    }

    #region Private Methods

    #region MetaData Methods

    //Save the Meta Data to Class Properties
    private void SetSPMetadataFilters()
    {
      //Clear the SPMetadataFilters collection before filling it again
      this.SharePointEventItem.SPMetadataFilters.Clear();

      //Clear the SharePointFolder Property before filling it again
      this.SharePointEventItem.SharePointFolder = new SolriVo();
      // Tracks which tagged element the parser is inside; each content part is routed by it, and
      // parts seen while it is None are ignored by the switch.
      ElementType type = ElementType.None;

      SPMetaDataFilter filterItem = null;

      foreach (SolriVoPart part in this._metaDataListView.ResultSet.Parts)
      {
        // Each <Field> starts a new working filter that uses the Equals operator and the event
        // item's current content type.
        if (part.Text == "<Field>")
        {
          filterItem = new SPMetaDataFilter(this.SharePointEventItem);
          filterItem.Operator = Operators.Equals;
          filterItem.ContentType.Parts.Add(new ValueTypePart(this.SharePointEventItem.ContentType));
          continue;
        }
        if (part.Text == "<Name>")
        {
          type = ElementType.Name;
          continue;
        }
        if (part.Text == "<Title>")
        {
          type = ElementType.Title;
          continue;
        }
        if (part.Text == "<Type>")
        {
          type = ElementType.Type;
          continue;
        }
        if (part.Text == "<Value>")
        {
          type = ElementType.Value;
          continue;
        }
        // Closing element tags reset the state, so text between elements does not go into any
        // filter property.
        if (part.Text == "</Name>" || part.Text == "</Title>" || part.Text == "</Type>" || part.Text == "</Value>")
        {
          type = ElementType.None;
          continue;
        }

        if (part.Text == "</Field>")
        {
          // Only clones of the working filter are stored, so the working copy is disposed when its
          // field closes.
          if (filterItem != null) filterItem.Dispose();
          filterItem = null;
          continue;
        }

        switch (type)
        {
          case ElementType.Name:
            filterItem.InternalName.Parts.Add(part);
            break;
          case ElementType.Title:
            filterItem.Field.Parts.Add(part);
            break;
          case ElementType.Type:
            filterItem.FieldType = part.Text;
            break;
          case ElementType.Value:
            // Empty value parts are skipped, so a field whose value is left blank produces no
            // filter.
            if (!string.IsNullOrEmpty(part.Text))
            {
              filterItem.Value.Parts.Add(part);

              // A field titled "Folder" with an empty internal name is the synthetic folder field
              // added in BuildDataSet; its value goes to SharePointFolder instead of the filter
              // list.
              if (filterItem.Field.Text == "Folder" && string.IsNullOrEmpty(filterItem.InternalName.Text))
              {
                this.SharePointEventItem.SharePointFolder = filterItem.Value.Clone<SolriVo>();
              }
              else
              {
                //Overwrite existing Metadata values (only 1 per field name)
                var item = (from i in this.SharePointEventItem.SPMetadataFilters.Cast<SPMetaDataFilter>()
                            where i.Field.Text == filterItem.Field.Text
                            select i).FirstOrDefault();

                // The filter is re-added for each non-empty value part. For example, a value of
                // two parts is stored first with one part and then replaced by a clone holding
                // both. A later field with the same title also replaces the earlier one.
                if (item != null)
                {
                  this.SharePointEventItem.SPMetadataFilters.Remove(item);
                }

                this.SharePointEventItem.SPMetadataFilters.Add(filterItem.Clone<SPMetaDataFilter>());
              }
            }
            break;
        }
      }

      // Disposes a working filter left open when the sequence ends without a </Field>.
      if (filterItem != null) filterItem.Dispose();
    }

    //Re populate the metadata items
    private void GetSPMetadataFilters()
    {

      // Builds <Fields> holding one <Field> per saved filter, with <Title>, <Name>, <Type> and
      // <Value> children. This is the same layout SetSPMetadataFilters parses back.
      _tempMetaDataContainer = new SolriVo(SharePointEventItem);
      _tempMetaDataContainer.Parts.Add(new ValueTypePart("<Fields>"));

      foreach (SPMetaDataFilter filterItem in SharePointEventItem.SPMetadataFilters)
      {

        _tempMetaDataContainer.Parts.Add(new ValueTypePart("<Field>"));
        _tempMetaDataContainer.Parts.Add(new ValueTypePart("<Title>"));
        // Only the first part of Field and of InternalName is written, so each is expected to hold
        // at least one part.
        _tempMetaDataContainer.Parts.Add(filterItem.Field.Parts[0]);
        _tempMetaDataContainer.Parts.Add(new ValueTypePart("</Title>"));

        _tempMetaDataContainer.Parts.Add(new ValueTypePart("<Name>"));
        _tempMetaDataContainer.Parts.Add(filterItem.InternalName.Parts[0]);
        _tempMetaDataContainer.Parts.Add(new ValueTypePart("</Name>"));

        _tempMetaDataContainer.Parts.Add(new ValueTypePart("<Type>"));
        _tempMetaDataContainer.Parts.Add(new ValueTypePart(filterItem.FieldType));
        _tempMetaDataContainer.Parts.Add(new ValueTypePart("</Type>"));

        _tempMetaDataContainer.Parts.Add(new ValueTypePart("<Value>"));
        foreach (SolriVoPart part in filterItem.Value.Parts)
        {
          _tempMetaDataContainer.Parts.Add(part);
        }
        _tempMetaDataContainer.Parts.Add(new ValueTypePart("</Value>"));

        _tempMetaDataContainer.Parts.Add(new ValueTypePart("</Field>"));
      }
      // Adds the folder back as the synthetic Text field with an empty Name, matching what
      // SetSPMetadataFilters routes to SharePointFolder.
      if (!string.IsNullOrEmpty(this.SharePointEventItem.SharePointFolder.Text))
      {
        //Folder
        _tempMetaDataContainer.Parts.Add(new ValueTypePart("<Field>"));
        _tempMetaDataContainer.Parts.Add(new ValueTypePart("<Title>"));
        _tempMetaDataContainer.Parts.Add(new ValueTypePart("Folder"));
        _tempMetaDataContainer.Parts.Add(new ValueTypePart("</Title>"));

        _tempMetaDataContainer.Parts.Add(new ValueTypePart("<Name>"));
        _tempMetaDataContainer.Parts.Add(new ValueTypePart(String.Empty));
        _tempMetaDataContainer.Parts.Add(new ValueTypePart("</Name>"));

        _tempMetaDataContainer.Parts.Add(new ValueTypePart("<Type>"));
        _tempMetaDataContainer.Parts.Add(new ValueTypePart("Text"));
        _tempMetaDataContainer.Parts.Add(new ValueTypePart("</Type>"));

        _tempMetaDataContainer.Parts.Add(new ValueTypePart("<Value>"));
        foreach (SolriVoPart part in SharePointEventItem.SharePointFolder.Parts)
        {
          _tempMetaDataContainer.Parts.Add(part);
        }
        _tempMetaDataContainer.Parts.Add(new ValueTypePart("</Value>"));

        _tempMetaDataContainer.Parts.Add(new ValueTypePart("</Field>"));
      }

      _tempMetaDataContainer.Parts.Add(new ValueTypePart("</Fields>"));

      // Loads the list fields and shows them in the view together with the sequence built above.
      this.BuildDataSet();
    }

    #endregion //MetaData Methods

    #endregion //Private Methods

    #endregion

    private void InitializeWizardData()
    {
      _wizardData.CurrentActivity = this.Event.Activity;
      _wizardData.CurrentProcess = _wizardData.CurrentActivity.Process;
    }

    public void InitializePageContent()
    {
      txtReferenceField.ContextBrowserButton = btnCtxReferenceField;
      this.InitializeResources(false, Wizards.ItemReference.Resources.Constants.SharePointFilterPage_HelpIndex);
      this.txtReferenceField.SolriVo = this.SharePointEventItem.Destination;
      txtReferenceField.FieldPartFilter = new Type[] { typeof(XmlFieldPart) };

      if (this.SharePointEventItem.ReturnOnlyFirstItem)
      {
        this.radAll.IsChecked = false;
        this.radFirst.IsChecked = true;
      }
      else
      {
        this.radAll.IsChecked = true;
        this.radFirst.IsChecked = false;
      }

      this.PopulateContentTypes();

      InitScreen();
    }

    /// <summary>
    /// Retrieves the fields of the selected list and shows them in the metadata view.
    /// </summary>
    private void BuildDataSet()
    {
      string selectField = String.Empty;
      // FileLeafRef is requested only for the SharePointDocument action, and the same flag is passed on to the
      // metadata view.
      bool includeFileLeafRef = this.Event.Definition.SelectedAction == ReferenceItemEventAction.SharePointDocument ? true : false;
      // The design-time list name and site URL drive every SharePoint call below.
      string listName = this.SharePointEventItem.SharePointList.DesignTimeValue;

      _tempMetaDataContainer.Parts.Add(new ValueTypePart(selectField));
      string siteUrl = this.SharePointEventItem.SiteUrl.DesignTimeValue;
      // Prevents the designer from crashing when the site does not exist
      SourceCode.Workflow.Wizards.SharePoint.Common.SharePointValidation sharePointValidation = new Wizards.SharePoint.Common.SharePointValidation(this._wizardData.GlobalCredentialCache);

      try
      {
        // SharePoint is contacted only for a non-empty URL that passes IsSite; otherwise the view
        // is left without fields.
        if (!string.IsNullOrEmpty(siteUrl) && sharePointValidation.IsSite(siteUrl))
        {
          using (SourceCode.Workflow.SharePoint.Common.Sites sharePointSites = new SourceCode.Workflow.SharePoint.Common.Sites(siteUrl))
          {
            // Only retrieve list information from a site that exists
            if (sharePointSites.IsValid(this._wizardData.GlobalCredentialCache, false))
            {
              SourceCode.SharePoint.WebServices.K2SPField[] listFields = null;
              //use this method if we have a content type specified (availible in MOSS only)
              if ((this.SharePointEventItem.ContentType != null) && (this.SharePointValidation.IsContentType(siteUrl, listName, this.SharePointEventItem.ContentType)))
              {
                using (Lists spLists = new Lists(siteUrl))
                {
                  listFields = spLists.GetListFieldsByContentType(listName, this.SharePointEventItem.ContentType, true, this._wizardData.GlobalCredentialCache);
                }
              }
              else
              {
                using (Lists spLists = new Lists(siteUrl))
                {
                  listFields = spLists.GetListFields(listName, true, includeFileLeafRef, this._wizardData.GlobalCredentialCache);

                  //if we have a list enable folder creation, we allow the user to enter a folder for inserting items within the folder
                  if (spLists.GetList(listName, false, false, false, this._wizardData.GlobalCredentialCache).EnableFolderCreation)
                  {
                    //Need to add the "Folder" Field
                    SourceCode.SharePoint.WebServices.K2SPField folderField = new SourceCode.SharePoint.WebServices.K2SPField() { Title = "Folder", InternalName = string.Empty, Type = "Text"};
                    // Appends the synthetic Folder field by copying the array to a list and back.
                    var list = listFields.ToList();
                    list.Add(folderField);
                    listFields = list.ToArray();
                  }
                }
              }

              if (this._metaDataListView != null)
              {
                // Read-only fields are shown and required fields are not checked, since values
                // here act as filters rather than item data.
                this._metaDataListView.ShowReadOnlyFields = true;
                this._metaDataListView.ValidateRequiredFields = false;
                this._metaDataListView.IncludeFileLeafRef = includeFileLeafRef;
                this._metaDataListView.Show(listFields, _tempMetaDataContainer);
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        // Any failure while loading fields is shown as a message inside the metadata view.
        this._metaDataListView.ShowError(ex.Message);
      }
    }

    private void CreateNewProcessField(SolriVo value)
    {
      //Only create a new one if it does not exist
      if (!this.Event.Activity.Process.XmlFields.Contains(value.DesignTimeValue))
      {
        // Defaults to ReferenceItem, which the SharePointDocument branch keeps. SharePointListItem
        // switches to IDReferenceItem.
        Workflow.Common.SharePoint.ProcessFields.ItemTypes processFieldType = Workflow.Common.SharePoint.ProcessFields.ItemTypes.ReferenceItem;
        if (this.Event.Definition.SelectedAction == SourceCode.Workflow.Design.ItemReference.ReferenceItemEventAction.SharePointDocument)
        {
          processFieldType = Workflow.Common.SharePoint.ProcessFields.ItemTypes.ReferenceItem;
        }
        else if (this.Event.Definition.SelectedAction == SourceCode.Workflow.Design.ItemReference.ReferenceItemEventAction.SharePointListItem)
        {
          processFieldType = Workflow.Common.SharePoint.ProcessFields.ItemTypes.IDReferenceItem;
        }

        // Creates the process XML field under the entered name only when no field with that name
        // already exists.
        SourceCode.Workflow.Design.SharePoint.ProcessFields.DefaultField.CreateXMLField(this.Event.Activity.Process, value.DesignTimeValue, processFieldType);
      }

      //We need to do this even if it exists
      using (SolriVo dummyField = new SolriVo())
      {
        // Whether the field is new or already existed, the reference field is replaced with a
        // single part that points at the process field of that name.
        dummyField.Parts.Add(new Workflow.Design.XmlFieldPart(Event.Activity.Process.XmlFields[value.DesignTimeValue], ""));
        this.txtReferenceField.SolriVo = dummyField;
        this.txtReferenceField.UpdateLayout();
      }
    }

    private void PopulateContentTypes()
    {
      bool found = false;
      this.cmbContentType.Items.Clear();
      // "(All)" is always at index 0; the selection handler maps it to an empty ContentType.
      this.cmbContentType.Items.Add("(All)");
      string siteUrl = this.SharePointEventItem.SiteUrl.DesignTimeValue;
      SourceCode.Workflow.Wizards.SharePoint.Common.SharePointValidation sharePointValidation = new Wizards.SharePoint.Common.SharePointValidation(this._wizardData.GlobalCredentialCache);
      // For an empty or unreachable site, the combo holds only "(All)" and no selection is set
      // here.
      if (!string.IsNullOrEmpty(siteUrl) && sharePointValidation.IsSite(siteUrl))
      {
        using (ContentTypes spContentTypes = new ContentTypes(this.SharePointEventItem.SiteUrl.DesignTimeValue))
        {
          foreach (SourceCode.SharePoint.WebServices.K2SPContentType contentType in spContentTypes.GetContentTypesForList(this.SharePointEventItem.SharePointList.DesignTimeValue, false, false, false, this._wizardData.GlobalCredentialCache))
          {
            this.cmbContentType.Items.Add(contentType.Name);
            if (contentType.Name == this.SharePointEventItem.ContentType)
            {
              // Selects the item just added, which is the one matching the saved content type.
              this.cmbContentType.SelectedItem = this.cmbContentType.Items[this.cmbContentType.Items.Count - 1];
              found = true;
            }
          }
        }

        //Set the select index to zero if not found
        if (!found)
        {
          // Falls back to "(All)" when the saved content type is not among the list's types.
          this.cmbContentType.SelectedItem = this.cmbContentType.Items[0];
        }
      }
    }

    protected override void Dispose(bool disposing)
    {
      // Owned objects are disposed only when disposing is true, but every reference below is
      // cleared in both cases.
      if (disposing)
      {
        if (this.sharePointFilterPage != null) this.sharePointFilterPage.Dispose();
        if (this.txtReferenceField != null) this.txtReferenceField.Dispose();
        if (this._metaDataListView != null) this._metaDataListView.Dispose();
        if (this._modalSolriVo != null) this._modalSolriVo.Dispose();
        if (this._sharePointValidation != null) this._sharePointValidation.Dispose();
        if (this._singleTextBox != null) this._singleTextBox.Dispose();
        if (this._tempMetaDataContainer != null) this._tempMetaDataContainer.Dispose();
        if (this._wizardData != null) this._wizardData.Dispose();
        if (this._modal != null) this._modal.Dispose();
      }

      this.sharePointFilterPage = null;
      this.txtReferenceField = null;
      this.radAll = null;
      this.radFirst = null;
      this._metaDataListView = null;
      this._modalSolriVo = null;
      this._sharePointValidation = null;
      this._singleTextBox = null;
      this._tempMetaDataContainer = null;
      this._wizardData = null;
      this._modal = null;
      this.btnCreate = null;
      this.btnCtxReferenceField = null;
      this.cmbContentType = null;
      this.grdSharePointControl = null;

      base.Dispose(disposing);
    }

    protected override bool OnActivate()
    {
      // Fills the combo before the activation flag is set, so selection changes during filling do
      // not rebuild the view; InitScreen rebuilds it once afterwards.
      PopulateContentTypes();
      InitScreen();
      _isWizardPageActivated = true;
      return base.OnActivate();
    }

    protected override bool OnDeactivate()
    {
      // Writes the control state back to the event item. SetSPMetadataFilters reads the current
      // view, so it runs before the view is replaced on the next activation.
      this.SharePointEventItem.Destination = txtReferenceField.SolriVo;
      this.SharePointEventItem.ReturnOnlyFirstItem = radFirst.IsChecked.Value;
      SetSPMetadataFilters();

      _isWizardPageActivated = false;
      return base.OnDeactivate();
    }

    protected override void OnSetPluginContext()
    {
      base.OnSetPluginContext();

      SourceCode.Workflow.Wizards.SharePoint.Common.Shared.AddContextService(this.txtReferenceField, this.Wizard);
    }

    protected override bool OnValidate()
    {
      // Both checks run, so the user sees every error at once instead of only the first.
      bool valid = true;
      if (this.txtReferenceField.IsEmpty)
      {
        this.ShowK2Error(this.txtReferenceField, SourceCode.Workflow.Wizards.ItemReference.Resources.Strings.validation_Empty);
        valid = false;
      }

      using (StringReader stringReader = new StringReader(this._metaDataListView.ResultSet.Text))
      {
        // Parses the view's result as XML and counts Value elements with text. For example, a
        // result whose only field has <Value></Value> counts 0 and raises the no-filters error.
        if (XDocument.Load(stringReader).Descendants("Value").Where(e => !String.IsNullOrEmpty(e.Value)).Count() <= 0)
        {
          ShowK2Error(grdSharePointControl, Wizards.ItemReference.Resources.Strings.validation_NoFilters);
          valid = false;
        }
      }

      return valid;
    }

    #region Control Events

    //Triggered when the Content Type combobox value changes
    void cmbContentType_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // Ignored while the page is not active, which also covers changes made while
      // PopulateContentTypes fills the combo.
      if (_isWizardPageActivated)
      {
        // A null selection or "(All)" clears the content type, so BuildDataSet fetches all list
        // fields.
        if (this.cmbContentType.SelectedItem == null || ((string)this.cmbContentType.SelectedItem) == "(All)")
        {
          this.SharePointEventItem.ContentType = string.Empty;
        }
        else
        {
          this.SharePointEventItem.ContentType = (string)this.cmbContentType.SelectedItem;
        }

        this.BuildDataSet();
      }
    }

    /// <summary>
    /// Handles the AddingFieldPart Event.
    /// Validates that a process field added on the fly does not break any of the validation rules.
    /// </summary>
    /// <returns>False to stop the field part from being added.</returns>
    bool txtReferenceField_AddingFieldPart(object sender, SolriVoPart part)
    {
      // Parts other than XmlFieldPart are always accepted.
      XmlFieldPart xmlFieldPart = part as XmlFieldPart;
      if (xmlFieldPart != null)
      {
        // A request item is always accepted; a reference item is added for SharePointDocument and an ID
        // reference item for SharePointListItem, matching the type CreateNewProcessField would create.
        List<Workflow.Common.SharePoint.ProcessFields.ItemTypes> types = new List<Workflow.Common.SharePoint.ProcessFields.ItemTypes>();
        types.Add(Workflow.Common.SharePoint.ProcessFields.ItemTypes.RequestItem);
        if (this.Event.Definition.SelectedAction == SourceCode.Workflow.Design.ItemReference.ReferenceItemEventAction.SharePointDocument)
        {
          types.Add(Workflow.Common.SharePoint.ProcessFields.ItemTypes.ReferenceItem);
        }
        else if (this.Event.Definition.SelectedAction == SourceCode.Workflow.Design.ItemReference.ReferenceItemEventAction.SharePointListItem)
        {
          types.Add(Workflow.Common.SharePoint.ProcessFields.ItemTypes.IDReferenceItem);
        }

        // Returning false rejects the part, so the reference field keeps its prior content.
        if (!StandardValidation.IsValidSPIntegrationField(this.Event.Activity.Process, xmlFieldPart, types.ToArray()))
        {
          return false;
        }
      }
      return true;
    }

    private void _modal_WindowClosed(object sender, EventArgs e)
    {
      // Unsubscribes from the window and re-enables the create button after the modal closes.
      this._modal.WindowClosed -= new EventHandler(_modal_WindowClosed);

      this.btnCreate.IsEnabled = true;
    }

    void _modal_OKClicked(object sender, ModalWindowButtonClickEventArgs e)
    {
      try
      {
        // Ensure there is only ONE field value with no literal textual values
        if(this._singleTextBox.ReturnValue.Parts.Count > 1) return;

        // Only after the field is created does the handler detach itself and close the modal.
        this.CreateNewProcessField(this._singleTextBox.ReturnValue);
        this._modal.OKClicked -= new EventHandler<ModalWindowButtonClickEventArgs>(_modal_OKClicked);
        this._modal.Close();
      }
      catch (Exception ex)
      {
        // Shows the error on the text box and sets Cancelled on the event arguments.
        this.ShowK2Error(this._singleTextBox.K2TextBox, ex.Message);
        e.Cancelled = true;
      }
    }

    private void btnCreate_Click(object sender, RoutedEventArgs e)
    {
      // Fresh value bound to the event item that receives the name typed in the modal.
      this._modalSolriVo = new SolriVo(this.Event.EventItem);
      // An empty filter array passed to the text box.
      Type[] tempFilter = new Type[0];
      this._singleTextBox = new SingleTextBox(this.Wizard.Host, this._modalSolriVo, Wizards.ItemReference.Resources.Strings.spReferenceField, true, true, false, tempFilter, "");
      // Gives the text box the current process so it can validate the entered name as a process
      // field name.
      this._singleTextBox.CurrentProcessForProcessFieldNameValidation = this.Event.Activity.Process;
      this._singleTextBox.ShowContextButton = false;

      // Create a Modal Window that will host the SingleTextBox
      this._modal = this.Wizard.Host.ShowModalWindow(new IWizardPage[] { this._singleTextBox }, new System.Drawing.Size(350, 70), false);
      // Sets the modal's WPF window as the parent window of the text box.
      this._singleTextBox.ControlParentWindow = (Window)this._modal.AvalonWindowObject;

      // Wire up the events
      this._modal.OKClicked += new EventHandler<ModalWindowButtonClickEventArgs>(_modal_OKClicked);
      this._modal.WindowClosed += new EventHandler(_modal_WindowClosed);

      // Modify the look and feel of the Modal Window
      this._modal.ShowButton(ModalWindowButtonTypes.Ok);
      this._modal.ShowButton(ModalWindowButtonTypes.Cancel);
      this._modal.SetTitle(Wizards.ItemReference.Resources.Strings.SharePointFilterPage_ModalTitle);

      // Show the popup window
      this._modal.Show();
      this._modal.Dispose();
      this._modal = null;
    }
    #endregion

  }
}
