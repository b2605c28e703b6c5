/*
 * Shows a page in a CRM create or update wizard where the user picks values for an entity's
 * attributes, using attribute metadata read from a CRM metadata web service. On activation,
 * InitScreen adds the attributes view when a host exists and calls BuildDataSet. BuildDataSet
 * works out the effective server URL, organization and entity type, and LoadAvailableAttributes
 * fetches and orders the attributes only when those three values differ from the cached ones. On
 * Next or Finish, OnValidate either uses the view's own validity or runs DoInactiveValidation,
 * which checks required attributes against the saved ones. Accepted values reach the current
 * CreateEntity or UpdateEntity through PersistAttributes.
 */
namespace SourceCode.Workflow.Wizards.Crm
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Net;
	using System.Windows;
	using System.Windows.Input;
	using Microsoft.Crm.Sdk;
	using Microsoft.Crm.Sdk.Metadata;
	using Microsoft.Crm.SdkTypeProxy.Metadata;
	using SourceCode.Framework;
	using SourceCode.Workflow.Authoring;
	using SourceCode.Workflow.Design;
	using SourceCode.Workflow.Design.Crm;
	using SourceCode.Workflow.Design.Crm.Common;
	using SourceCode.Workflow.Common;
	using SourceCode.Workflow.Common.ItemReference;
	using SourceCode.Workflow.Wizards.Crm.Common;
	using SourceCode.Workflow.VisualDesigners;
	using SourceCode.Workflow.VisualDesigners.WizardHost;
	using SourceCode.Workflow.WizardFramework;
	using SourceCode.Workflow.WizardFramework.Localization;
	using SourceCode.Workflow.Wizards.SharePoint.Common;

	/// <summary>
	/// Interaction logic for SetAttributesPage.xaml
	/// </summary>
	public partial class SetAttributesPage : WizardPage
	{
		#region Private Properties

		/// <summary>
		/// Orders attributes by their user-localized display label, falling back to the logical
		/// name when the display name or its user label is missing; it sorts the required group and
		/// the optional group separately.
		/// </summary>
		private class AttributeMetadataComparer : IComparer<AttributeMetadata>
		{
			#region IComparer<AttributeMetadata> Members

			public Int32 Compare(AttributeMetadata x, AttributeMetadata y)
			{
				// Uses the two-argument String.Compare, so the order follows the current culture
				// and is case-sensitive; a label on one side can be compared with a logical name
				// on the other.
				return String.Compare((x.DisplayName != null && x.DisplayName.UserLocLabel != null) ? x.DisplayName.UserLocLabel.Label : x.LogicalName, (y.DisplayName != null && y.DisplayName.UserLocLabel != null) ? y.DisplayName.UserLocLabel.Label : y.LogicalName);
			}

			#endregion
		}

		private SourceCode.Workflow.WizardFramework.PropertyWizard _propertyWizard;

		private ResManager _resMngr;

		private WizardData _wizardData;

		private CrmValidation _crmValidation;

		private bool _isValidated = false;

		/// <summary>
		/// Holds the fetched metadata, with required attributes first and optional ones after. It
		/// is null before the first load and after DoInactiveValidation drops it, and an empty list
		/// after a failed or skipped fetch.
		/// </summary>
		private List<AttributeMetadata> _availableAttributes = null;

		private CrmWizardDefinition _crmWizardDefinition = null;

		private Wizards.Crm.Controls.CrmAttributesView _metaDataListView = null;
		private bool _showDesignTimeValues = false;
		/// <summary>
		/// These temporary design-time values are recreated by InitScreen, filled by
		/// GetDesignTimeValues or by the design-time dialog, and disposed in Dispose.
		/// </summary>
		private SolriVo _tmpDesignCrmServerUrl = null;
		private SolriVo _tmpDesignOrganizationName = null;
        private SolriVo _tmpDesignEntityType = null;
		private CreateEntity _currentCreateItem = null;
		private UpdateEntity _currentUpdateItem = null;
		/// <summary>
		/// Set by LoadAvailableAttributes only when it replaced the cached list; BuildDataSet
		/// refills the view only then.
		/// </summary>
		private Boolean _hasLoadedNewSetOfAttributes = false;
		/// <summary>
		/// True when the server, organization or entity type moved away from an earlier fully
		/// filled set. DoInactiveValidation then ignores the saved attributes, and OnValidate
		/// clears the cache keys if validation fails.
		/// </summary>
		private Boolean _hasChangedCrmDetails = false;
		/// <summary>
		/// These three values are the key for the cached attribute list; empty strings mean no set
		/// has been recorded.
		/// </summary>
		private String _currentCrmServerUrl = String.Empty;
		private String _currentOrganizationName = String.Empty;
		private String _currentEntityType = String.Empty;

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets the property wizard that encapsulates this task.
		/// </summary>
		/// <exception cref="NullReferenceException">Thrown if the 'Wizard' property and the '_propertyWizard' field are both null.</exception>
		public SourceCode.Workflow.WizardFramework.PropertyWizard PropertyWizard
		{
			get
			{
				// The base Wizard wins whenever it is non-null and is cached, so a later null
				// Wizard still returns the last one seen; it throws only when both are null.
				if (_propertyWizard == null && Wizard == null)
				{
					throw new NullReferenceException("PropertyWizard cannot be null.");
				}
				else if (Wizard != null)
				{
					_propertyWizard = Wizard;
				}

				return _propertyWizard;
			}
			set
			{
				_propertyWizard = value;
			}
		}

		/// <summary>
		/// Gets the Event.
		/// </summary>
		public CrmEvent Event
		{
			get
			{
				return DataObject as CrmEvent;
			}
		}

		/// <summary>
		/// Gets the EventItem of the Event.
		/// </summary>
		public CrmEventItem EventItem
		{
			get
			{
				// A DataObject that is not a CrmEvent makes this getter throw a
				// NullReferenceException.
				return (DataObject as CrmEvent).EventItem;
			}
		}

		/// <summary>
		/// Gets the ResMngr for this page.
		/// </summary>
		public ResManager ResMngr
		{
			get
			{
				if (_resMngr == null)
				{
					// Created lazily on first use; Dispose disposes it and clears the field.
					_resMngr = new ResManager("SourceCode.Workflow.Wizards.Crm.Resources.Resource");
				}
				return _resMngr;
			}
		}

		/// <summary>
		/// Gets the Culture Info.
		/// </summary>
		public CultureInfo CI
		{
			get
			{
				return CultureInfo.CurrentUICulture;
			}
		}

		/// <summary>
		/// The WizardData of the Wizard.
		/// </summary>
		public WizardData WizardData
		{
			get
			{
				return _wizardData;
			}
			set
			{
				_wizardData = value;
			}
		}

		/// <summary>
		/// Gets or sets a private CrmValidation object
		/// </summary>
		public CrmValidation CrmValidation
		{
			get
			{
				// The flag starts true, so the first access builds an instance. While the last
				// instance was built without a host it is rebuilt on every access, so one bound to
				// a real host is created once the host appears, and that one is then kept.
				if (_crmValidation == null || _isCrmValidationHostNull)
				{
					_isCrmValidationHostNull = PropertyWizard.Host == null;
					_crmValidation = new CrmValidation(PropertyWizard.Host, DataObject);
				}
				return _crmValidation;
			}

			set
			{
				_crmValidation = value;
			}
		}

		private bool _isCrmValidationHostNull = true;

		#endregion

		#region Constructor / Initializer / Deconstructor

		/// <summary>
		/// Initializes a new instance of the <see cref="T:SetAttributesPage"/> class.
		/// </summary>
		/// <param name="obj">The obj.</param>
		/// <param name="wizardData">The wizard data.</param>
		public SetAttributesPage(PersistableContainerObject obj, WizardData wizardData)
			: base(obj)
		{
			InitializeComponent();

			this._wizardData = wizardData;
			// The definition must be set before SetHelpIndex, which switches on its
			// SelectedAction; the event item's parent has to be a CrmEvent.
			this._crmWizardDefinition = ((EventItem.Parent as CrmEvent).WizardDefinition as CrmWizardDefinition);

			SetHelpIndex();
			this.lblSetupDesignTimeValues.MouseDown += new MouseButtonEventHandler(lblSetupDesignTimeValues_MouseDown);
		}

		/// <summary>
		/// Is called when [set plugin context].
		/// </summary>
		protected override void OnSetPluginContext()
		{
			base.OnSetPluginContext();
			InitializeResources();
		}

		#region OnActivate method

		/// <summary>
		/// Methods that gets called when the page is loaded.
		/// </summary>
		/// <returns></returns>
		protected override bool OnActivate()
		{
			// Clears the previous result on every activation; InitializePageContent then rebuilds
			// the screen and may fetch metadata again.
			_isValidated = false;
			SetHelpIndex();
			InitializePageContent();

			return true;
		}
		#endregion

		/// <summary>
		/// Persists the attributes.
		/// </summary>
		/// <returns></returns>
		private bool PersistAttributes()
		{
			try
			{
				// Copies the view's result set into the current item only when metadata is loaded.
				// Actions other than Create and Update change nothing, and the method returns true
				// or throws an exception carrying the original message.
				switch (_crmWizardDefinition.SelectedAction)
				{
					case ActionTypes.Create:
						_currentCreateItem = (_crmWizardDefinition.CurrentItem as CreateEntity);
						if (_availableAttributes != null && _availableAttributes.Count > 0)
						{
							_currentCreateItem.Attributes = _metaDataListView.ResultSet;
						}
						break;
					case ActionTypes.Update:
						_currentUpdateItem = (_crmWizardDefinition.CurrentItem as UpdateEntity);
						if (_availableAttributes != null && _availableAttributes.Count > 0)
						{
							_currentUpdateItem.Attributes = _metaDataListView.ResultSet;
						}
						break;
				}

				return true;
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}

		/// <summary>
		/// Does inactive validation.
		/// </summary>
		/// <returns></returns>
		private bool DoInactiveValidation()
		{
			// A true flag loads metadata without filling the view or moving back a page; a failed
			// load still shows a message box.
			BuildDataSet(true);

			AttributesProperty ap = new AttributesProperty();
			switch (_crmWizardDefinition.SelectedAction)
			{
				case ActionTypes.Create:
					_currentCreateItem = (_crmWizardDefinition.CurrentItem as CreateEntity);
					// After a change of server, organization or entity type, the saved attributes
					// belong to another entity, so they count as none and the check below fails.
					ap = (_hasChangedCrmDetails ? null : _currentCreateItem.Attributes);
					break;
				case ActionTypes.Update:
					_currentUpdateItem = (_crmWizardDefinition.CurrentItem as UpdateEntity);
					ap = (_hasChangedCrmDetails ? null : _currentUpdateItem.Attributes);
					break;
			}

			// Returns false when no metadata loaded or nothing has been saved, so a page whose
			// view never ran needs saved values to pass.
			if (_availableAttributes != null && _availableAttributes.Count > 0 && ap != null && ap.Count > 0)
			{
				// Each required attribute must be present in the persisted attributes.
				bool isValid = true;
				int currentCount = 0;
				foreach (AttributeMetadata attribute in _availableAttributes)
				{
					// Only attribute types the view can edit are checked, so an unsupported
					// required attribute never blocks validation.
					if (Controls.CrmAttributesView.IsSupportedType(attribute))
					{
						if (attribute.RequiredLevel.Value == AttributeRequiredLevel.Required
							|| attribute.RequiredLevel.Value == AttributeRequiredLevel.SystemRequired)
						{
							// The first required attribute missing from the saved set ends the
							// loop with a failure.
							if (!ap.ContainsKey(attribute.LogicalName))
							{
								isValid = false;
								break;
							}

							if (ap.ContainsKey(attribute.LogicalName))
							{
								currentCount = currentCount + 1;
							}
						}
					}
				}

				// Dropping the list makes the next BuildDataSet or CrmDetailsChanged treat the
				// cache as empty and fetch again.
				_availableAttributes.Clear();
				_availableAttributes = null;

				// Saved values may also include optional attributes; for example 3 required
				// attributes with 4 saved values gives 3 against 4 and passes.
				if (isValid && currentCount <= ap.Count)
				{
					ap = null;
					// View values are written back only when the view has run; otherwise the saved
					// attributes stay as they were.
					if (_metaDataListView != null && _metaDataListView.HasExecuted)
					{
						PersistAttributes();
					}
					return true;
				}

				ap = null;
				return false;
			}

			return false;
		}

		/// <summary>
		/// Is called when the the user clicks on either 'Next or Finish' and the page gets validated.
		/// </summary>
		/// <returns></returns>
		protected override bool OnValidate()
		{
			if (_metaDataListView != null)
			{
				// A view that never ran has no values of its own, so the saved attributes are
				// checked against freshly fetched metadata.
				if (!_metaDataListView.HasExecuted)
				{
					_isValidated = DoInactiveValidation();
				}
				else
				{
					// A view that ran may still hold attributes of an older server, organization
					// or entity, so a change forces the fetch-based check instead of the view's
					// state.
					if (CrmDetailsChanged())
					{
						_isValidated = DoInactiveValidation();
					}
					else
					{
						_isValidated = _metaDataListView.ControlValid; 
						if (_isValidated) PersistAttributes();
					}
				}
			}
			else
			{
				_isValidated = DoInactiveValidation();
			}

			// Clearing the keys after a failed check following a change forces a refetch, and the
			// next load does not count as a change because every previous key is empty.
			if (!_isValidated && _hasChangedCrmDetails)
			{
				_currentCrmServerUrl = String.Empty;
				_currentOrganizationName = String.Empty;
				_currentEntityType = String.Empty;
			}

			return _isValidated;
		}

		/// <summary>
		/// Works out the three values exactly as BuildDataSet does and compares them with the
		/// cache; both sides must keep the same steps, or every call would report a change.
		/// </summary>
		private bool CrmDetailsChanged()
		{
			ItemBase item = null;
			switch (_crmWizardDefinition.SelectedAction)
			{
				case ActionTypes.Create:
					item = (_crmWizardDefinition.CurrentItem as CreateEntity); break;
				case ActionTypes.Update:
					item = (_crmWizardDefinition.CurrentItem as UpdateEntity); break;
			}

			Authoring.SolriVo tmpCrmServerUrl = CrmValidation.GetCrmServerUrl(item.CrmServerUrl, _crmWizardDefinition.DesignTimeCrmServerUrl);
			// GetFromUrl takes the web service URL's original string when the helper returns one,
			// otherwise the raw design-time value.
			Uri tempUri = CrmEnvironmentSettingsHelper.GetWebServiceUrl(tmpCrmServerUrl.DesignTimeValue);
			String currentUri = GetFromUrl(tempUri, tmpCrmServerUrl.DesignTimeValue);

			Authoring.SolriVo tmpOrganisationName = CrmValidation.GetOrganizationName(item.OrganizationName, _crmWizardDefinition.DesignTimeOrganizationName);
			String currentOrgName = tmpOrganisationName.DesignTimeValue;
			// Keeps only the text before the first slash, for example "orgA/x" becomes "orgA".
			currentOrgName = currentOrgName.Contains("/") ? currentOrgName.Split('/')[0] : currentOrgName;

			Authoring.SolriVo tmpEntityType = CrmValidation.GetEntityType(item.EntityType, _crmWizardDefinition.DesignTimeEntityType);
			String currentEntityType = tmpEntityType.DesignTimeValue;

			if (_availableAttributes == null || _availableAttributes.Count == 0
				|| _currentCrmServerUrl != currentUri
				|| _currentOrganizationName != currentOrgName
				|| _currentEntityType != currentEntityType)
			{
				return true;
			}

			return false;
		}
		#endregion

		#region Dispose

		/// <summary>
		/// Release all the resources and do the required clean up here.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// Disposes the owned design-time values, the view, the validation object and the
			// resource manager, and detaches the label handler attached in the constructor.
			if (disposing)
			{
				if (lblSetupDesignTimeValues != null)
				{
					this.lblSetupDesignTimeValues.MouseDown -= new MouseButtonEventHandler(lblSetupDesignTimeValues_MouseDown);
				}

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

				if (_metaDataListView != null)
				{
					_metaDataListView.Dispose();
					_metaDataListView = null;
				}

				if (_tmpDesignEntityType != null)
				{
					_tmpDesignEntityType.Dispose();
					_tmpDesignEntityType = null;
				}

				if (_crmValidation != null)
				{
					_crmValidation.Dispose();
				}

				if (_resMngr != null)
				{
					_resMngr.Dispose();
				}
			}

			// These references are cleared even when disposing is false.
			_crmValidation = null;
			_resMngr = null;
			_currentCreateItem = null;
			_currentUpdateItem = null;

			base.Dispose(disposing);
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Handles the MouseDown event of the lblSetupDesignTimeValues control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
		private void lblSetupDesignTimeValues_MouseDown(object sender, MouseButtonEventArgs e)
		{
			// The current design-time values are passed by reference to the dialog, and whatever
			// it returns is written back to the definition whatever button was pressed. OK
			// rebuilds the view, fetching again if the values changed, and Apply empties the view.
			_tmpDesignCrmServerUrl = _crmWizardDefinition.DesignTimeCrmServerUrl;
			_tmpDesignOrganizationName = _crmWizardDefinition.DesignTimeOrganizationName;
			_tmpDesignEntityType = _crmWizardDefinition.DesignTimeEntityType;

			ModalWindowButtonTypes result = CrmValidation.QueryEntityType(PropertyWizard.Host, EventItem, ref this._tmpDesignCrmServerUrl, false, ref _tmpDesignOrganizationName, false, ref _tmpDesignEntityType, false, false);

			_crmWizardDefinition.DesignTimeCrmServerUrl = this._tmpDesignCrmServerUrl;
			_crmWizardDefinition.DesignTimeOrganizationName = this._tmpDesignOrganizationName;
			_crmWizardDefinition.DesignTimeEntityType = this._tmpDesignEntityType;

			if (result.Equals(ModalWindowButtonTypes.OK))
			{
				BuildDataSet(false);
			}
			else if (result.Equals(ModalWindowButtonTypes.Apply))
			{
				_metaDataListView.ClearItems();
			}
		}

		/// <summary>
		/// Initializes the page content.
		/// </summary>
		private void InitializePageContent()
		{
			InitializeResources();
			InitScreen();
		}

		/// <summary>
		/// Initializes the resources.
		/// </summary>
		private void InitializeResources()
		{
			// Runs on plugin context and again on each activation, and sets the label's look and
			// text each time.
			ResMngr.InitializeResources(this);
			this.lblSetupDesignTimeValues.Cursor = Cursors.Hand;
			this.lblSetupDesignTimeValues.TextDecorations = TextDecorations.Underline;

			this.lblSetupDesignTimeValues.Text = CrmSharedResources.labelSetupDesignTimeValues;
		}

		/// <summary>
		/// Gets from URL.
		/// </summary>
		/// <param name="uri">The URI.</param>
		/// <param name="default">The @default.</param>
		/// <returns></returns>
		private string GetFromUrl(Uri uri, string @default)
		{
			// A null URI gives back the fallback string unchanged.
			if (uri == null)
			{
				return @default;
			}
			else
			{
				return uri.OriginalString;
			}
		}

		/// <summary>
		/// Builds the data set.
		/// </summary>
		/// <param name="forValidationOnly">if set to <c>true</c> [for validation only].</param>
		private void BuildDataSet(bool forValidationOnly)
		{
			// With forValidationOnly true, only the metadata load runs; the view is left alone and
			// failures never move back a page.
			string organizationName = "";
			SolriVo entityType = null;
			string entityTypeValue = "";
			Uri tempUri = null;
			SolriVo effectiveCrmServerUrl = null;
			string effectiveCrmServerUrlValue = "";
			AttributesProperty attributes = new AttributesProperty();

			// InitScreen creates the view only when the host is set, so it may be missing here.
			if (_metaDataListView != null)
				_metaDataListView.PageHelpIndex = PageHelpIndex;

			try
			{
				switch (_crmWizardDefinition.SelectedAction)
				{
					case ActionTypes.Create:
						_currentCreateItem = (_crmWizardDefinition.CurrentItem as CreateEntity);
						effectiveCrmServerUrl = CrmValidation.GetCrmServerUrl(_currentCreateItem.CrmServerUrl, _crmWizardDefinition.DesignTimeCrmServerUrl);
						tempUri = CrmEnvironmentSettingsHelper.GetWebServiceUrl(effectiveCrmServerUrl.DesignTimeValue);
						effectiveCrmServerUrlValue = GetFromUrl(tempUri, effectiveCrmServerUrl.DesignTimeValue);

						organizationName = CrmValidation.GetOrganizationName(_currentCreateItem.OrganizationName, _crmWizardDefinition.DesignTimeOrganizationName).DesignTimeValue;
						organizationName = organizationName.Contains("/") ? organizationName.Split('/')[0] : organizationName;
						entityType = _currentCreateItem.EntityType;
						entityTypeValue = CrmValidation.GetEntityType(_currentCreateItem.EntityType, this._crmWizardDefinition.DesignTimeEntityType).DesignTimeValue;

						// The item's saved attributes are passed to the view only when the load
						// worked or the cache was still valid; otherwise an empty set is used.
						if (LoadAvailableAttributes(effectiveCrmServerUrlValue, organizationName, entityTypeValue, forValidationOnly))
						{
							attributes = _currentCreateItem.Attributes;
						}
						break;
					case ActionTypes.Update:
						_currentUpdateItem = (_crmWizardDefinition.CurrentItem as UpdateEntity);
						// For an update that gets a record through a reference with parts, the
						// design-time link is shown, and the user is asked for the missing server
						// URL or organization when either is empty.
						if (_crmWizardDefinition.SubActionType.Equals(SubActionTypes.GetRecord))
						{
							if (!_currentUpdateItem.ItemReference.Parts.Count.Equals(0))
							{
								_showDesignTimeValues = true;
								lblSetupDesignTimeValues.Visibility = Visibility.Visible;

								if (_crmWizardDefinition.DesignTimeCrmServerUrl.DesignTimeValue.Equals(String.Empty) || _crmWizardDefinition.DesignTimeOrganizationName.DesignTimeValue.Equals(String.Empty))
								{
									//Temp design time CRM server Url and Organization.
									GetDesignTimeValues(_currentUpdateItem);
								}
							}
						}

						effectiveCrmServerUrl = CrmValidation.GetCrmServerUrl(_currentUpdateItem.CrmServerUrl, _crmWizardDefinition.DesignTimeCrmServerUrl);
						tempUri = CrmEnvironmentSettingsHelper.GetWebServiceUrl(effectiveCrmServerUrl.DesignTimeValue);
						effectiveCrmServerUrlValue = GetFromUrl(tempUri, effectiveCrmServerUrl.DesignTimeValue);

						organizationName = CrmValidation.GetOrganizationName(_currentUpdateItem.OrganizationName, _crmWizardDefinition.DesignTimeOrganizationName).DesignTimeValue;
						organizationName = organizationName.Contains("/") ? organizationName.Split('/')[0] : organizationName;
						entityType = _currentUpdateItem.EntityType;
						entityTypeValue = CrmValidation.GetEntityType(_currentUpdateItem.EntityType, this._crmWizardDefinition.DesignTimeEntityType).DesignTimeValue;

						if (LoadAvailableAttributes(effectiveCrmServerUrlValue, organizationName, entityTypeValue, forValidationOnly))
						{
							attributes = _currentUpdateItem.Attributes;
						}
						break;
				}

				// The view is refilled only for display calls with a non-empty server URL and a
				// freshly loaded attribute set; otherwise it keeps what it shows.
				if (!forValidationOnly
					&& !effectiveCrmServerUrlValue.Equals(String.Empty)
					&& _hasLoadedNewSetOfAttributes)//Controlled by LoadAvailableAttributes.
				{
					switch (_crmWizardDefinition.SelectedAction)
					{
						case ActionTypes.Create:
							_metaDataListView.ShowReadOnlyFields = false;
							_metaDataListView.ShowDefaultValues = true;
							_metaDataListView.ValidateRequiredFields = true;
							break;
						case ActionTypes.Update:
							_metaDataListView.ShowReadOnlyFields = false;
							_metaDataListView.IsUpdateAction = true;
							break;
					}

					_metaDataListView.SelectedContentType = entityType.Clone<SolriVo>();
					_metaDataListView.Show(_availableAttributes, attributes);
				}
			}
			catch (Exception ex)
			{
				// Any failure above is shown as a message inside the view rather than thrown.
				_metaDataListView.ShowError(ex.Message);
			}
		}

		/// <summary>
		/// Loads the available attributes.
		/// </summary>
		/// <param name="crmServerUrl">The CRM server URL.</param>
		/// <param name="organizationName">Name of the organization.</param>
		/// <param name="entityType">Type of the entity.</param>
		/// <param name="forValidationOnly">if set to <c>true</c> [for validation only].</param>
		/// <returns></returns>
		private Boolean LoadAvailableAttributes(String crmServerUrl, String organizationName, String entityType, Boolean forValidationOnly)
		{
			// Returns true when the cache already matches or a fetch succeeds, and false when the
			// inputs are incomplete or the fetch fails.
			bool hasLoaded = false;
			_hasLoadedNewSetOfAttributes = false;
			_hasChangedCrmDetails = false;

			if (_availableAttributes == null || _availableAttributes.Count == 0
				|| _currentCrmServerUrl != crmServerUrl
				|| _currentOrganizationName != organizationName
				|| _currentEntityType != entityType)
			{
				if (_currentCrmServerUrl != crmServerUrl
				|| _currentOrganizationName != organizationName
				|| _currentEntityType != entityType)
				{
					// A change counts only when all three previous values were non-empty, so the
					// first load is not treated as a change; for example, an empty key followed by
					// a new entity type leaves the flag false.
					if (!String.IsNullOrEmpty(_currentCrmServerUrl) && !String.IsNullOrEmpty(_currentOrganizationName) && !String.IsNullOrEmpty(_currentEntityType))
					{
						_hasChangedCrmDetails = true;
					}
				}

				_hasLoadedNewSetOfAttributes = true;
				// The new server, organization and entity type are stored before the fetch and the
				// previous list is dropped, so a failed or skipped fetch leaves no attributes and
				// the next call tries again.
				_currentCrmServerUrl = crmServerUrl;
				_currentOrganizationName = organizationName;
				_currentEntityType = entityType;
				_availableAttributes = new List<AttributeMetadata>();

				// Without all three values nothing is fetched: the list stays empty, false is
				// returned, and display calls move back a page.
				if (!String.IsNullOrEmpty(crmServerUrl)
					&& !String.IsNullOrEmpty(organizationName)
					&& !String.IsNullOrEmpty(entityType))
				{
					try
					{
						MetadataService service = GetMetaDataCrmService(crmServerUrl, organizationName);
						List<AttributeMetadata> tempAttributes = new List<AttributeMetadata>(GetMetaDataOfEntity(entityType, service).Attributes);

						List<AttributeMetadata> mandatoryAttributes = new List<AttributeMetadata>();
						List<AttributeMetadata> optionalAttributes = new List<AttributeMetadata>();

						//Iterate to find area of grouping.	
						foreach (AttributeMetadata attribute in tempAttributes)
						{
							// Attributes with no user-localized label are left out of both groups.
							if (attribute.DisplayName != null && attribute.DisplayName.UserLocLabel != null && !String.IsNullOrEmpty(attribute.DisplayName.UserLocLabel.Label))
							{
								if (attribute.RequiredLevel.Value == AttributeRequiredLevel.Required
									|| attribute.RequiredLevel.Value == AttributeRequiredLevel.SystemRequired)
								{
									mandatoryAttributes.Add(attribute);
								}
								else
								{
									optionalAttributes.Add(attribute);
								}
							}
						}

						// For example, required "Name" and "Account" with optional "City" end up
						// in the order Account, Name, City.
						mandatoryAttributes.Sort(new AttributeMetadataComparer());
						optionalAttributes.Sort(new AttributeMetadataComparer());
						tempAttributes.Clear();
						tempAttributes.AddRange(mandatoryAttributes);
						tempAttributes.AddRange(optionalAttributes);

						mandatoryAttributes.Clear();
						optionalAttributes.Clear();

						_availableAttributes = tempAttributes;
						hasLoaded = true;
					}
					catch (WebException webExp)
					{
						// On failure the list stays empty and false is returned; display calls
						// move back a page before the error message is shown.
						if (!forValidationOnly)
						{
							PropertyWizard.Host.ShowPreviousPage();
						}
						WizardHost.ModalWindow.ShowMessage(Crm.Resources.Resource.Error_UnableToConnectToCrmServer, webExp.Message, ModalWindowButtonTypes.OK);
					}
					catch (Exception)
					{
						if (!forValidationOnly)
						{
							PropertyWizard.Host.ShowPreviousPage();
						}
						WizardHost.ModalWindow.ShowMessage(Crm.Resources.Resource.Error_UnableToConnectToCrmServer, string.Format(Crm.Resources.Resource.Error_UnableToConnectToCrmServerUrl, crmServerUrl), ModalWindowButtonTypes.OK);
					}
				}
				else
				{
					if (!forValidationOnly)
						PropertyWizard.Host.ShowPreviousPage();
				}
			}
			else
			{
				// The cache matches the inputs, so nothing is fetched and
				// _hasLoadedNewSetOfAttributes stays false.
				hasLoaded = true;
			}
			return hasLoaded;
		}

		private void GetDesignTimeValues(UpdateEntity currentItem)
		{
			// Adds a ValueTypePart with a fixed identifier to each temporary value before they are
			// evaluated.
			_tmpDesignCrmServerUrl.Parts.Add(new ValueTypePart("{F80D552A-515D-40de-87EE-3A3BC7087BF0}"));
			_tmpDesignOrganizationName.Parts.Add(new ValueTypePart("{12C29B8E-ABCD-4043-B7F7-7044DCD93B25}"));
			_tmpDesignEntityType.Parts.Add(new ValueTypePart("{CCED894C-0F17-4f35-AD56-F42EBFB3DA69}"));

			// When evaluation returns OK, clones of the temporary values are stored on the
			// definition. Otherwise the added parts are removed, and the wizard moves back a page
			// unless it runs in advanced mode.
			if (CrmValidation.EvaluateDesignTimeEntityType(currentItem.CrmServerUrl, ref _tmpDesignCrmServerUrl, currentItem.OrganizationName, ref _tmpDesignOrganizationName, currentItem.EntityType, ref _tmpDesignEntityType, true, true).Equals(ModalWindowButtonTypes.OK))
			{
				_crmWizardDefinition.DesignTimeCrmServerUrl = this._tmpDesignCrmServerUrl.Clone<SolriVo>();
				_crmWizardDefinition.DesignTimeOrganizationName = this._tmpDesignOrganizationName.Clone<SolriVo>();
				_crmWizardDefinition.DesignTimeEntityType = this._tmpDesignEntityType.Clone<SolriVo>();
			}
			else
			{
				_tmpDesignCrmServerUrl.Parts.Clear();
				_tmpDesignOrganizationName.Parts.Clear();
				_tmpDesignEntityType.Parts.Clear();

				if (!_crmWizardDefinition.RunAdvancedMode)
				{
					PropertyWizard.Host.ShowPreviousPage();
				}
			}
		}

		#region Entity Metadata related methods

		/// <summary>
		/// Gets the meta data CRM service.
		/// </summary>
		/// <param name="crmServerUrl">The CRM server URL.</param>
		/// <param name="organizationName">Name of the organization.</param>
		/// <returns></returns>
		public MetadataService GetMetaDataCrmService(string crmServerUrl, string organizationName)
		{
			// Passes no admin credentials, so the logged-on user's default credentials are used.
			return GetMetaDataCrmService(crmServerUrl, organizationName, null, null, null);
		}

		/// <summary>
		/// Gets the meta data CRM service.
		/// </summary>
		/// <param name="CRMServerUrl">The CRM server URL.</param>
		/// <param name="OrganizationName">Name of the organization.</param>
		/// <param name="crmAdminDomain">The CRM admin domain.</param>
		/// <param name="crmAdminUser">The CRM admin user.</param>
		/// <param name="crmAdminPwd">The CRM admin PWD.</param>
		/// <returns></returns>
		public MetadataService GetMetaDataCrmService(string CRMServerUrl, string OrganizationName, string crmAdminDomain, string crmAdminUser, string crmAdminPwd)
		{
			//Authenticate to Crm
			CrmAuthenticationToken token = new CrmAuthenticationToken();
			token.OrganizationName = OrganizationName;
			// Use Active Directory authentication.
			token.AuthenticationType = 0;

			MetadataService service = new MetadataService();
			//Use CrmServerUrl value is is not Null
			if (CRMServerUrl != null && CRMServerUrl.Length > 0)
			{
				//setup up Metadata Web Service Url
				UriBuilder myUri = new UriBuilder(CRMServerUrl);
				myUri.Path = "//MSCRMServices//2007//MetadataService.asmx";
				service.Url = myUri.Uri.ToString();
			}

			service.PreAuthenticate = true;

			// If admin user is specified then authenticate using this else use logged on user.
			if (crmAdminUser != null && crmAdminUser.Trim().Length > 0)
			{
				// Explicit network credentials are used only when a non-blank admin user name is
				// supplied.
				service.UseDefaultCredentials = false;
				service.Credentials = new NetworkCredential(crmAdminUser, crmAdminPwd, crmAdminDomain);
			}
			else
			{
				service.UseDefaultCredentials = true;
				service.Credentials = CredentialCache.DefaultCredentials;
			}

			service.CrmAuthenticationTokenValue = token;

			return service;
		}

		/// <summary>
		/// Gets the meta data of entity.
		/// </summary>
		/// <param name="EntityType">Type of the entity.</param>
		/// <param name="Service">The service.</param>
		/// <returns></returns>
		private EntityMetadata GetMetaDataOfEntity(string EntityType, MetadataService Service)
		{
			// A single request for one entity by logical name, with all entity items, returns the
			// metadata whose Attributes LoadAvailableAttributes reads.
			RetrieveEntityRequest request = new RetrieveEntityRequest();
			//Retrieve the published metadata only
			request.RetrieveAsIfPublished = false;
			//Define the entity to retrieve
			request.LogicalName = EntityType;
			//Define the type of response information to return
			request.EntityItems = EntityItems.All;

			//Execute the Request and receive the response
			RetrieveEntityResponse response = (RetrieveEntityResponse)Service.Execute(request);

			return response.EntityMetadata;
		}

		#endregion

		/// <summary>
		/// Initializes the screen.
		/// </summary>
		public void InitScreen()
		{
			// Hides the design-time link and recreates the temporary values on each call;
			// BuildDataSet shows the link again for update actions that get a record through a
			// reference.
			this.lblSetupDesignTimeValues.Visibility = Visibility.Hidden;
			this._tmpDesignCrmServerUrl = new SolriVo(this.EventItem);
			this._tmpDesignOrganizationName = new SolriVo(this.EventItem);
			this._tmpDesignEntityType = new SolriVo(this.EventItem);

			// With no host the view is not created or filled, so later code has to allow for a
			// null _metaDataListView.
			if (this.PropertyWizard.Host != null)
			{
				if (this._metaDataListView == null)
				{
					this._metaDataListView = new Wizards.Crm.Controls.CrmAttributesView(EventItem, PropertyWizard.Host, this, _wizardData.CurrentActivity);
					grdMain.Children.Add(_metaDataListView);
				}

				BuildDataSet(false);
			}
		}

		/// <summary>
		/// Sets the help index.
		/// </summary>
		private void SetHelpIndex()
		{

			// Only Create and Update set a help index; any other action keeps the existing one.
			switch (_crmWizardDefinition.SelectedAction)
			{
				case ActionTypes.Create:
					PageHelpIndex = "63005"; //Create Entity
					break;

				case ActionTypes.Update:
					PageHelpIndex = "63015"; //Update Entity
					break;
			}
		}

		#endregion

	}
}
