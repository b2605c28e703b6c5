/*
 * Lets a user build the list of CRM attribute names and values for a Create or Update entity
 * action in a wizard. When the page is activated it makes sure the design-time server URL,
 * organization and entity type are known, prompting through CrmValidation if any is empty. It then
 * queries the CRM 2007 metadata web service once to fill a sorted list of attribute choices.
 * InitializeData copies the current item's Attributes into an observable row collection bound to
 * the list view, and SaveData writes the rows back when the page is left. Row controls are reached
 * by walking the list view's generated containers, and validation combines empty-field checks with
 * the per-key validators in Validators.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Net;
using System.Web.Services.Protocols;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Crm.Sdk;
using Microsoft.Crm.Sdk.Metadata;
using Microsoft.Crm.SdkTypeProxy.Metadata;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.Crm;
using SourceCode.Workflow.Wizards.Crm.Common;
using SourceCode.Workflow.Wizards.Crm.Extensions;
using SourceCode.Workflow.Wizards.Crm.Resources;
using SourceCode.Workflow.Wizards.Validation;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Controls;
using UriBuilder = System.UriBuilder;


namespace SourceCode.Workflow.Wizards.Crm
{
    public partial class AttributesPage : WizardPage
    {
        /// <summary>
        /// Returns the host wizard and caches it whenever base.Wizard is set. Otherwise it falls
        /// back to the value given through the setter, and it throws only when both are null.
        /// </summary>
        public PropertyWizard PropertyWizard
        {
            get
            {
                if (_propertyWizard == null && base.Wizard == null) throw new NullReferenceException("PropertyWizard cannot be null."); 
                if (base.Wizard != null) _propertyWizard = base.Wizard;
                return _propertyWizard; 
            }
            set { _propertyWizard = value; }
        }

        public CrmEvent Event { get { return DataObject as CrmEvent; } }

        /// <summary>
        /// Assumes DataObject is a CrmEvent; any other object makes the cast yield null and the
        /// property access throw.
        /// </summary>
        public CrmEventItem EventItem { get { return (DataObject as CrmEvent).EventItem; } }

        /// <summary>
        /// Starts true so the first access creates the validation object. It stays true while the
        /// host is null, so the object is rebuilt on every access until a host exists, and is
        /// cached after that.
        /// </summary>
        private bool _isCRMValidationHostNull = true;
        public CrmValidation CrmValidation
        {
            get
            {
                if (_crmValidation == null || _isCRMValidationHostNull)
                {
                    _isCRMValidationHostNull = PropertyWizard.Host == null;
                    _crmValidation = new CrmValidation(PropertyWizard.Host, DataObject);
                }
                return _crmValidation;
            }
            set { _crmValidation = value; }
        }

        /// <summary>
        /// Scratch values that collect the design-time server URL, organization and entity type
        /// from the prompt in GetDesignTimeValues; they are released in Dispose.
        /// </summary>
        private SolriVo _tmpDesignCrmServerUrl;
        private SolriVo _tmpDesignOrganizationName;
        private SolriVo _tmpDesignEntityType;
        private PropertyWizard _propertyWizard;
        private CrmValidation _crmValidation;
        private ObservableCollection<AdditionalPropertyDisplayValue> _propertyDisplayValues;

        public const string TxtValue = "txtValue";
        public const string BtnValueContextBrowser = "btnValueContextBrowser";
        public const string ActAdd = "actAdd";
        public const string ComboName = "comboName";
        /// <summary>
        /// Attribute choices from the metadata service, shared by every row; they are fetched once
        /// and reused while the list is non-empty.
        /// </summary>
        private List<AttributeWrapper> _availableAttributes;

        private CrmWizardDefinition _crmWizardDefinition;

        /// <summary>
        /// Set true at the start of OnValidate and cleared by any failing check, so a single
        /// failure makes the whole page invalid.
        /// </summary>
        private bool _isValid;

        /// <summary>
        /// Validators keyed by attribute name; an entry is dropped when its row is removed from the
        /// collection.
        /// </summary>
        public Dictionary<string, K2TextBoxValidator> Validators { get; private set; }

        /// <summary>
        /// Template controls inside list view rows do not exist until their containers are
        /// generated. Because of this, context-browser setup and text box binding are repeated on
        /// every generator status change instead of being done once here.
        /// </summary>
        public AttributesPage(CrmEvent crmEvent)
            : base(crmEvent)
        {
            InitializeComponent();
            Validators = new Dictionary<string, K2TextBoxValidator>();
            _crmWizardDefinition = (Event.WizardDefinition as CrmWizardDefinition);
            _propertyDisplayValues = new ObservableCollection<AdditionalPropertyDisplayValue>();
            lstAdditionalProperties.DataContext = _propertyDisplayValues;
            _propertyDisplayValues.CollectionChanged += PropertyDisplayValuesCollectionChanged;
            lstAdditionalProperties.ItemContainerGenerator.StatusChanged += (o, s) =>
                                                            {
                                                                OnSetPluginContext();
                                                                BindValueK2TextBoxes();
                                                            };

            InitializeResources();
        }

        public AttributesPage() : this(new CrmEvent()){}

        /// <summary>
        /// Each scratch value is set to null after disposal, so a second Dispose call does not
        /// dispose it again.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_tmpDesignCrmServerUrl != null)
            {
                _tmpDesignCrmServerUrl.Dispose();
                _tmpDesignCrmServerUrl = null;
            }

            if (_tmpDesignOrganizationName != null)
            {
                _tmpDesignOrganizationName.Dispose();
                _tmpDesignOrganizationName = null;
            }

            if (_tmpDesignEntityType != null)
            {
                _tmpDesignEntityType.Dispose();
                _tmpDesignEntityType = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Saving before base deactivation means the item's Attributes always match the rows
        /// whenever the page is left.
        /// </summary>
        protected override bool OnDeactivate()
        {
            SaveData();
            return base.OnDeactivate();
        }

        /// <summary>
        /// InitScreen runs first because it may prompt for and store the design-time values that
        /// the metadata lookup reads next. Attributes are fetched only while none are loaded. If a
        /// value is still empty, as after a cancelled prompt, the host goes back a page. A service
        /// failure also goes back and then rethrows.
        /// </summary>
        protected override bool OnActivate()
        {
            var currentItem = _crmWizardDefinition.CurrentItem;

            InitScreen();

            if (_availableAttributes == null || _availableAttributes.Count == 0)
            {
                var crmServerUrl = _crmWizardDefinition.DesignTimeCrmServerUrl.DesignTimeValue;
                var organizationName = _crmWizardDefinition.DesignTimeOrganizationName.DesignTimeValue;
                var entityType = _crmWizardDefinition.DesignTimeEntityType.DesignTimeValue;

                if (!string.IsNullOrEmpty(crmServerUrl) && !string.IsNullOrEmpty(organizationName) && !string.IsNullOrEmpty(entityType))
                {
                    try
                    {
                        var service = this.GetMetaDataCrmService(crmServerUrl, organizationName);
                        var attribs = new List<AttributeMetadata>(this.GetMetaDataOfEntity(entityType, service).Attributes);
                        // Sorts by localized display label, falling back to logical name, so the
                        // name lists show attributes alphabetically.
                        attribs.Sort(new AttributeMetadataComparer());
                        _availableAttributes = this.GetAvailableAttributes(attribs);
                    }
                    catch
                    {
                        PropertyWizard.Host.ShowPreviousPage();
                        throw;
                    }
                }
                else
                {
                    PropertyWizard.Host.ShowPreviousPage();
                }
            }

            InitializeData();

            return base.OnActivate();
        }

        /// <summary>
        /// For each row, this links the value text box to its browse button and limits what can be
        /// dropped into it to value, XML field and function parts.
        /// </summary>
        protected override void OnSetPluginContext()
        {
            ForEachValueControlGroup((textBox, btn) =>
            {
                if (textBox != null)
                {
                    textBox.ContextBrowserButton = btn;
                    textBox.FieldPartFilter = new[]
                                              {
                                                  typeof (ValueTypePart),
                                                  typeof (XmlFieldPart),
                                                  typeof (Functions.Design.FunctionFieldPart)
                                              };
                }

                textBox.AddContextService(base.Wizard);
            });

            base.OnSetPluginContext();
        }

        protected override bool OnValidate()
        {
            // The two empty checks show errors and clear _isValid, as DoValidation does, so an
            // empty name or value makes this return false.
            _isValid = true;
            ForEachValueControlGroup((txt, btn) =>
                                     ValidateTextBoxIsNotEmpty(txt, Resource.errorEmptyValue));

            ForEachKeyControl(combo => ValidateControl(c => !string.IsNullOrEmpty(c.Text), combo, Resource.errorEmptyName));

            // Runs after the empty checks, so errors from both kinds of check can be shown in one
            // pass.
            DoValidation();

            return _isValid;
        }

        private void actAdd_Click(object sender, RoutedEventArgs e)
        {
            // New rows start with an empty key. SaveData skips rows whose key is null or empty,
            // so a row whose name is never set is not written.
            this._propertyDisplayValues.Add(new AdditionalPropertyDisplayValue("", new SolriVo(), _availableAttributes));
        }

        /// <summary>
        /// The ToArray snapshot is needed because removing items while enumerating the Where query
        /// would change the collection mid-enumeration and throw. Each Remove raises
        /// CollectionChanged, which drops that row's validator.
        /// </summary>
        private void actRemove_Click(object sender, RoutedEventArgs e)
        {
            foreach (AdditionalPropertyDisplayValue val in _propertyDisplayValues.Where(p => p.Selected).ToArray())
            {
                _propertyDisplayValues.Remove(val);
            }
        }

        private void actRemoveAll_Click(object sender, RoutedEventArgs e)
        {
            // Clear raises a Reset notification rather than Remove, so
            // PropertyDisplayValuesCollectionChanged leaves Validators as it is.
            this._propertyDisplayValues.Clear();
        }

        private void txtValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Copies every row's text box value back into the collection on each edit, not only
            // the row that was edited.
            this.BindK2TextBoxesToValues();
        }

        private void comboName_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Only Remove actions are handled. Rows with a null key have no validator entry to drop.
        /// </summary>
        private void PropertyDisplayValuesCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if(e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
            {
                foreach(AdditionalPropertyDisplayValue item in e.OldItems)
                {
                    if(item.Key != null) Validators.Remove(item.Key);
                }
            }
        }

        #region WebService Methods

        /// <summary>
        /// With no user given, the overload below uses the current Windows credentials.
        /// </summary>
        public MetadataService GetMetaDataCrmService(string crmServerUrl, string organizationName)
        {
            return this.GetMetaDataCrmService(crmServerUrl, organizationName, null, null, null);
        }

       
        public MetadataService GetMetaDataCrmService(string CRMServerUrl, string OrganizationName, string crmAdminDomain, string crmAdminUser, string crmAdminPwd)
        {
            var authToken = new CrmAuthenticationToken {OrganizationName = OrganizationName, AuthenticationType = 0};


            var service = new MetadataService();
            if ((CRMServerUrl != null) && (CRMServerUrl.Length > 0))
            {
                service.Url = new UriBuilder(CRMServerUrl) { Path = "//MSCRMServices//2007//MetadataService.asmx" }.Uri.ToString();
            }

            service.PreAuthenticate = true;
            if ((crmAdminUser != null) && (crmAdminUser.Trim().Length > 0))
            {
                service.UseDefaultCredentials = false;
                service.Credentials = new NetworkCredential(crmAdminUser, crmAdminPwd, crmAdminDomain);
            }
            else
            {
                service.UseDefaultCredentials = true;
                service.Credentials = CredentialCache.DefaultCredentials;
            }

            service.CrmAuthenticationTokenValue = authToken;
            return service;
        }

        /// <summary>
        /// RetrieveAsIfPublished false returns published metadata. EntityItems.All includes the
        /// attribute list that OnActivate reads.
        /// </summary>
        private Microsoft.Crm.Sdk.Metadata.EntityMetadata GetMetaDataOfEntity(String EntityType, MetadataService Service)
        {
            var request = new RetrieveEntityRequest {RetrieveAsIfPublished = false, LogicalName = EntityType, EntityItems = Microsoft.Crm.Sdk.Metadata.EntityItems.All};

            //Execute the request.
            return ((RetrieveEntityResponse)Service.Execute(request)).EntityMetadata;
        }

        /// <summary>
        /// Wraps each attribute and keeps the input order, so the sort done by the caller carries
        /// over to the combo lists.
        /// </summary>
        private List<AttributeWrapper> GetAvailableAttributes(IList<AttributeMetadata> attribs)
        {
            List<AttributeWrapper> attributes = new List<AttributeWrapper>();
            foreach (AttributeMetadata attrib in attribs)
            {
                attributes.Add(new AttributeWrapper(attrib));
            }
            return attributes;
        }

        #endregion

        #region Iterate Controls

        /// <summary>
        /// Pairs text boxes with rows by position, so it relies on presenters being enumerated in
        /// the same order as the collection.
        /// </summary>
        private void BindValueK2TextBoxes()
        {
            int i = 0;
            this.ForEachValueControlGroup((txt, btn) => { txt.SolriVo = _propertyDisplayValues[i++].Value; });
        }

        private void BindK2TextBoxesToValues()
        {
            int i = 0;
            this.ForEachValueControlGroup((txt, btn) => { _propertyDisplayValues[i++].Value = txt.SolriVo; });
        }

        /// <summary>
        /// The column 1 presenter holds the value text box and its browse button. FindName looks
        /// them up in the template with the presenter as templated parent, and either may come back
        /// null.
        /// </summary>
        private void ForEachValueControlGroup(Action<K2TextBox, Button> action)
        {
            foreach (var child in ListViewContentPresentersAt(1))
            {
                DataTemplate dataTemplate = child.ContentTemplate;
                var textBox = dataTemplate.FindName(TxtValue, child) as K2TextBox;
                var button = dataTemplate.FindName(BtnValueContextBrowser, child) as Button;
                action(textBox, button);
            }
        }

        /// <summary>
        /// The column 0 presenter holds the name combo, and rows where it is not found are skipped.
        /// </summary>
        private void ForEachKeyControl(Action<ComboBox> action)
        {
            foreach (var child in ListViewContentPresentersAt(0))
            {
                var combo = child.ContentTemplate.FindName(ComboName, child) as ComboBox;
                if (combo != null) action(combo);
            }
        }

        /// <summary>
        /// Yields nothing until the first container exists, that is before the list view has
        /// generated any rows. Items without a container are skipped.
        /// </summary>
        private IEnumerable<ContentPresenter> ListViewContentPresentersAt(int position)
        {
            if (this.lstAdditionalProperties.ItemContainerGenerator.ContainerFromIndex(0) == null) yield break;
            foreach (object propertyValue in this.lstAdditionalProperties.Items)
            {
                var container = (ListViewItem)this.lstAdditionalProperties.ItemContainerGenerator.ContainerFromItem(propertyValue);
                if (container == null) continue;
                
                var control = container.GetVisualChildElements<ContentPresenter>().ElementAt(position);
                if(control == null) yield break;
                yield return control;
            }
        }

        /// <summary>
        /// Returns the zero-based position of comboBox among the key combos. The counter stops
        /// advancing once the match is seen: with combos A, B and C and target B, it gives 0, then
        /// 1 (found), and C leaves it at 1. If the combo is absent, the result is the last
        /// position, or -1 when there are no combos.
        /// </summary>
        private int GetComboxBoxIndex(ComboBox comboBox)
        {
            var index = -1;
            var found = false;
            this.ForEachKeyControl(combo =>
                                   {
                                       if(!found)
                                       {
                                           index++;
                                       }
                                       if(combo == comboBox)
                                       {
                                           found = true;
                                       }
                                   });
            return index;
        }

        #endregion

        protected void ValidateTextBoxIsNotEmpty(K2TextBox txtBox, string message)
        {
            ValidateControl(txt => !txt.IsEmpty, txtBox, message);
        }

        /// <summary>
        /// A passing check leaves _isValid unchanged, so earlier failures persist. A failing one
        /// clears it and shows the message on that control.
        /// </summary>
        protected void ValidateControl<T>(Predicate<T> validation, T control, string message) where T : FrameworkElement
        {
            if (validation(control)) return;
            _isValid = false;
            this.ShowK2Error(control, message);
        }

        /// <summary>
        /// Fresh scratch values tied to EventItem are made on each activation. The prompt appears
        /// only when at least one stored design-time value is empty.
        /// </summary>
        public void InitScreen()
        {
            _tmpDesignCrmServerUrl = new SolriVo(EventItem);
            _tmpDesignOrganizationName = new SolriVo(EventItem);
            _tmpDesignEntityType = new SolriVo(EventItem);

            if (string.IsNullOrEmpty(_crmWizardDefinition.DesignTimeCrmServerUrl.DesignTimeValue) ||
                string.IsNullOrEmpty(_crmWizardDefinition.DesignTimeOrganizationName.DesignTimeValue) ||
                string.IsNullOrEmpty(_crmWizardDefinition.DesignTimeEntityType.DesignTimeValue))
            {
                GetDesignTimeValues(_crmWizardDefinition.CurrentItem as ItemBase);
            }
        }

        /// <summary>
        /// Each scratch value is seeded with a value-type part before the prompt is shown, starting
        /// from the current item's server URL, organization and entity type.
        /// </summary>
        private void GetDesignTimeValues(ItemBase currentItem)
        {
            // CRM Server
            _tmpDesignCrmServerUrl.Parts.Add(new ValueTypePart("{F80D552A-515D-40de-87EE-3A3BC7087BF0}"));

            // Organization
            _tmpDesignOrganizationName.Parts.Add(new ValueTypePart("{12C29B8E-ABCD-4043-B7F7-7044DCD93B25}"));
            // Entity Type
            _tmpDesignEntityType.Parts.Add(new ValueTypePart("{CCED894C-0F17-4f35-AD56-F42EBFB3DA69}"));
            // get the design time value from user instead of from config
            if (CrmValidation.EvaluateDesignTimeEntityType(currentItem.CrmServerUrl, ref _tmpDesignCrmServerUrl, 
                                                                 currentItem.OrganizationName, ref _tmpDesignOrganizationName, 
                                                                 currentItem.EntityType, ref _tmpDesignEntityType, true, true).Equals(ModalWindowButtonTypes.Ok))
            {
                // Clones are stored so the definition does not share the scratch objects that
                // Dispose later releases.
                this._crmWizardDefinition.DesignTimeCrmServerUrl = _tmpDesignCrmServerUrl.Clone<SolriVo>();
                this._crmWizardDefinition.DesignTimeOrganizationName = _tmpDesignOrganizationName.Clone<SolriVo>();
                this._crmWizardDefinition.DesignTimeEntityType = _tmpDesignEntityType.Clone<SolriVo>();
            }
            else
            {
                //clear the tmp
                _tmpDesignCrmServerUrl.Parts.Clear();
                _tmpDesignOrganizationName.Parts.Clear();
                _tmpDesignEntityType.Parts.Clear();
                PropertyWizard.Host.ShowPreviousPage();
            }
        }

        private void InitializeResources()
        {
            // Button captions and icons and the column headers all come from resources, so they
            // follow the resource culture.
            actAdd.SetContent(Resource.btnAdd, CommonMethods.CreateBitmapFromSource(Resource.Add, System.Drawing.Imaging.ImageFormat.Png));
            actRemove.SetContent(Resource.btnRemove, CommonMethods.CreateBitmapFromSource(Resource.Delete, System.Drawing.Imaging.ImageFormat.Png));
            actRemoveAll.SetContent(Resource.btnRemoveAll, CommonMethods.CreateBitmapFromSource(Resource.DeleteAll, System.Drawing.Imaging.ImageFormat.Png));         
            this.NameColumn.Header = Resource.attributeName;
            this.ValueColumn.Header = Resource.attributeValue;
        }

        private void DoValidation()
        {
            // Every validator is run, even after a failure, so all errors are shown at once. Each
            // message is built from the validator's key.
            foreach (var key in this.Validators.Keys)
            {
                K2TextBoxValidator validator = this.Validators[key];
                if (!validator.Validate())
                {
                    _isValid = false;
                    base.ShowK2Error(validator.Control, validator.ErrorMessage(key));
                }
            }
        }            

        public void InitializeData()
        {
            // Rebuilds the rows from the current item's Attributes for Create or Update; any other
            // action leaves the rows as they are. CurrentItem is expected to be a CreateEntity or
            // UpdateEntity to match the action, and every row shares the same attribute choices.
            switch (_crmWizardDefinition.SelectedAction)
            {
                case ActionTypes.Create:
                    CreateEntity ci = _crmWizardDefinition.CurrentItem as CreateEntity;
                    _propertyDisplayValues.Clear();
                    // Each stored value is cast to SolriVo, so any other value type in the
                    // attribute dictionary throws here.
                    foreach (var pair in ci.Attributes.Cast<PersistableObjectDictionaryEntry>())
                    {
                        _propertyDisplayValues.Add(new AdditionalPropertyDisplayValue(pair.Key, (SolriVo)pair.Value, _availableAttributes));
                    }
                    break;
                case ActionTypes.Update:
                    UpdateEntity ui = _crmWizardDefinition.CurrentItem as UpdateEntity;
                    _propertyDisplayValues.Clear();
                    foreach (var pair in ui.Attributes.Cast<PersistableObjectDictionaryEntry>())
                    {
                        _propertyDisplayValues.Add(new AdditionalPropertyDisplayValue(pair.Key, (SolriVo)pair.Value, _availableAttributes));
                    }
                    break;
            }
        }

        private void SaveData()
        {
            // The dictionary is cleared and rewritten so that removed rows disappear from the
            // item. Rows with an empty or null key are skipped.
            switch (_crmWizardDefinition.SelectedAction)
            {
                case ActionTypes.Create:
                    CreateEntity ci = _crmWizardDefinition.CurrentItem as CreateEntity;
                    ci.Attributes.Clear();
                    foreach (var pair in _propertyDisplayValues)
                    {
                        if (!string.IsNullOrEmpty(pair.Key))
                        {
                            ci.Attributes.Add(pair.Key, pair.Value);
                        }
                    }
                    break;
                case ActionTypes.Update:
                    UpdateEntity ui = _crmWizardDefinition.CurrentItem as UpdateEntity;
                    ui.Attributes.Clear();
                    foreach (var pair in (_propertyDisplayValues))
                    {
                        if (!string.IsNullOrEmpty(pair.Key))
                        {
                            ui.Attributes.Add(pair.Key, pair.Value);
                        }
                    }
                    break;
            }
        }

        private class AttributeMetadataComparer : IComparer<AttributeMetadata>
        {
            /// <summary>
            /// Compares with string.Compare, which is culture-sensitive and sorts null first. An
            /// attribute without a user label sorts by its logical name, so "accountid" is compared
            /// directly against another attribute's label, such as "Account Name".
            /// </summary>
            public int Compare(AttributeMetadata x, AttributeMetadata y)
            {
                return string.Compare(x.DisplayName != null && x.DisplayName.UserLocLabel != null ? x.DisplayName.UserLocLabel.Label : x.LogicalName, 
                    y.DisplayName != null && y.DisplayName.UserLocLabel != null ? y.DisplayName.UserLocLabel.Label : y.LogicalName);
            }
        }
    }
}
