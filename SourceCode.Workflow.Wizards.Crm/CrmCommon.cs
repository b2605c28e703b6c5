/*
 * Builds and steers the pages of a CRM event property wizard. It creates the pages, adds them to
 * the wizard in a fixed order, picks the startup page, and enables and shows pages according to
 * the wizard mode and the selected action. NavPages handles page navigation: Next and Back skip
 * disabled pages, and direct jumps to disabled pages are refused. StoreItem writes the item being
 * edited back into the event's create, update or delete collection. Pages must be created through
 * InitializePages or InstantiatePages before the display, toggle or navigation methods run,
 * because those methods read the page fields and the wizard's page list.
 */
namespace SourceCode.Workflow.Wizards.Crm {
	#region Using Directives

	using System;
	using SourceCode.Workflow.Design.Crm;
	using SourceCode.Workflow.Design.Crm.Common;
	using SourceCode.Workflow.Design;
	using SourceCode.Workflow.WizardFramework;
	using SourceCode.Framework;
	using SourceCode.Workflow.Authoring;
	using SourceCode.Workflow.Common;
	using SourceCode.Workflow.Wizards.SharePoint.Common;
	using Crm = SourceCode.Workflow.Design.Crm;

	#endregion
	public class CrmCommon : IDisposable {
		#region Private Members

		private CrmEvent _event;
		private CrmEventItem _eventItem;
		private CrmPropertyWizardDefinition _propertyWizardDefintion;
		private PropertyWizard _propertyWizard;
		private WizardData _wizardData;
		private WelcomePage _welcomePage;
		private ActionSelectionPage _actionSelectionPage;
		private ManagePage _managePage;
		private SetAttributesPage _attributesPage;
		private SettingsPage _settingsPage;
		private FinishedPage _finishedPage;
		private ProcessFieldPage _processFieldPage;
		private bool _isDisposed;

		#endregion

		#region Constructors

		/// <summary>
		/// Pages are not created here. The event's EventItem reference is cached once, and
		/// InitializePagesForDisplay later reads the collections through that cached reference.
		/// </summary>
		public CrmCommon(CrmEvent evnt, CrmPropertyWizardDefinition propertyWizardDefinition, PropertyWizard wizard, WizardData wizardData) {
			_event = evnt;
			_eventItem = _event.EventItem;
			_propertyWizardDefintion = propertyWizardDefinition;
			_propertyWizard = wizard;
			_wizardData = wizardData;
		}

		#endregion

		#region Destructors

		/// <summary>
		/// Runs Dispose(false), which only clears the page fields and does not dispose the pages.
		/// </summary>
		~CrmCommon() {
			Dispose(false);
			_isDisposed = true;
		}

		#endregion

		#region Public Methods
		
		/// <summary>
		/// A SelectedItemID of -1 marks a new item, which is appended by copying its fields into
		/// Add whether or not the modal was cancelled. Any other ID replaces the item at that
		/// index, but only if the modal was not cancelled. For example, with Update selected, ID 0
		/// and modalCanceled false, UpdateColl[0] becomes CurrentItem. An action other than these
		/// three changes nothing.
		/// </summary>
		public static void StoreItem(CrmEvent liEvent, bool modalCanceled) {
			CrmWizardDefinition crmWizard = liEvent.WizardDefinition as CrmWizardDefinition;

			switch (crmWizard.SelectedAction) {
				case ActionTypes.Create:
					if (crmWizard.SelectedItemID.Equals(-1)) {
						CreateEntity newCreateItem = crmWizard.CurrentItem as CreateEntity;
						liEvent.EventItem.CreateColl.Add(newCreateItem.CrmServerUrl, newCreateItem.OrganizationName, newCreateItem.EntityType, newCreateItem.SaveItemReference, newCreateItem.ItemReference, newCreateItem.Attributes);
					} else if (modalCanceled == false) {
						liEvent.EventItem.CreateColl[crmWizard.SelectedItemID] = crmWizard.CurrentItem as CreateEntity;
					}
					break;
				case ActionTypes.Update:
					if (crmWizard.SelectedItemID.Equals(-1)) {
						UpdateEntity newUpdateItem = crmWizard.CurrentItem as UpdateEntity;
						liEvent.EventItem.UpdateColl.Add(newUpdateItem.CrmServerUrl, newUpdateItem.OrganizationName, newUpdateItem.EntityType, newUpdateItem.EntityId, newUpdateItem.UseItemReference, newUpdateItem.ItemReference, newUpdateItem.Attributes);
					} else if (modalCanceled == false) {
						liEvent.EventItem.UpdateColl[crmWizard.SelectedItemID] = crmWizard.CurrentItem as UpdateEntity;
					}
					break;
				case ActionTypes.Delete:
					if (crmWizard.SelectedItemID.Equals(-1)) {
						DeleteEntity newDeleteItem = crmWizard.CurrentItem as DeleteEntity;
						liEvent.EventItem.DeleteColl.Add(newDeleteItem.CrmServerUrl, newDeleteItem.OrganizationName, newDeleteItem.EntityType, newDeleteItem.EntityId, newDeleteItem.UseItemReference, newDeleteItem.ItemReference);
					} else if (modalCanceled == false) {
						liEvent.EventItem.DeleteColl[crmWizard.SelectedItemID] = crmWizard.CurrentItem as DeleteEntity;
					}
					break;
			}
		}

		/// <summary>
		/// In Manage mode the wizard starts on the manage page, and otherwise on the action
		/// selection page. Each call creates new page objects and adds them to the wizard's page
		/// list again.
		/// </summary>
		public void InitializePages(bool setStartupPage) {
			InstantiatePages();
			AddPagesToWizard();
			if (setStartupPage) {
				if (_propertyWizard.WizardMode == WizardModes.Manage) {
					_propertyWizard.StartupPage = _managePage;
				} else {
					_propertyWizard.StartupPage = _actionSelectionPage;
				}
			}
		}

		public void InstantiatePages() {
			_actionSelectionPage = new ActionSelectionPage(_event, _wizardData);
			// Gives the action selection page a reference back to this object; the welcome page
			// gets the same reference below.
			_actionSelectionPage.ListItemsCommon = this;
			_managePage = new ManagePage(_event, _wizardData);
			_settingsPage = new SettingsPage(_event, _wizardData);
			_attributesPage = new SetAttributesPage(_event, _wizardData);
			_processFieldPage = new ProcessFieldPage(_event, _wizardData);
			_finishedPage = new FinishedPage();
			_welcomePage = new WelcomePage(_event, _wizardData);
			_welcomePage.ListItemsCommon = this;
		}
		
		/// <summary>
		/// The add order fixes the indexes: welcome is 0, action selection is 1, and manage,
		/// settings, process field, attributes and finished follow. DisableAndHideAllPages starts
		/// at index 2, and NavPages walks pages by index, so both depend on this order.
		/// </summary>
		private void AddPagesToWizard() {
			_propertyWizard.Pages.Add(_welcomePage);
			//-- Event Wizard Pages
			_propertyWizard.Pages.Add(_actionSelectionPage);
			_propertyWizard.Pages.Add(_managePage);
			_propertyWizard.Pages.Add(_settingsPage);
			_propertyWizard.Pages.Add(_processFieldPage);
			_propertyWizard.Pages.Add(_attributesPage);
			_propertyWizard.Pages.Add(_finishedPage);
		}

		/// <summary>
		/// Next and Back are recognised when the destination sits just after or just before the
		/// current index. Example: the current page is 1, pages 2 to 4 are disabled and page 5 is
		/// enabled, so Next toward page 2 returns page 5. If the scan finds no enabled page, the
		/// disabled destination is returned as is. Any other jump to a disabled page keeps the
		/// current page. Any exception returns the first page.
		/// </summary>
		public WizardPage NavPages(WizardPage destinationPage, Direction direction) {
			try {
				WizardPage pageToReturn = destinationPage;
				if (direction == Direction.Forward) {
					if ((_propertyWizard.CurrentPageIndex + 1) == GetPageIndex(destinationPage)) {
						if (destinationPage.IsEnabled == false) {
							//-- Skip forward to the next enabled page
							for (int i = _propertyWizard.CurrentPageIndex + 1; i < _propertyWizard.Pages.Count; ++i) {
								if (_propertyWizard.Pages[i].IsEnabled) {
									pageToReturn = _propertyWizard.Pages[i];
									break;
								}
							}
						} else {
							pageToReturn = destinationPage;
						}
					} else {
						//-- Clicking on buttons that are not the "next" button will only go to those pages if they are enabled
						if (destinationPage.IsEnabled) {
							pageToReturn = destinationPage;
						} else {
							pageToReturn = _propertyWizard.CurrentPage;
						}
					}
				} else if (direction == Direction.Backward) {
					// When the back target is enabled, pageToReturn keeps its starting value, the
					// destination.
					if ((_propertyWizard.CurrentPageIndex - 1) == GetPageIndex(destinationPage))//-- if its the back button
					{
						if (destinationPage.IsEnabled == false) {
							//-- Skip back to the previous enabled page
							for (int i = _propertyWizard.CurrentPageIndex - 1; i >= 0; --i) {
								if (_propertyWizard.Pages[i].IsEnabled) {
									pageToReturn = _propertyWizard.Pages[i];
									break;
								}
							}
						}
					} else {
						//-- Clicking on buttons that are not the "back" button will only go to those pages if they are enabled
						if (destinationPage.IsEnabled) {
							pageToReturn = destinationPage;
						} else {
							pageToReturn = _propertyWizard.CurrentPage;
						}
					}
				}
				return pageToReturn;
			} catch {
				return _propertyWizard.Pages[0];
			}
		}

		/// <summary>
		/// Matches by reference and returns -1 when the page is not in the wizard's list.
		/// </summary>
		private int GetPageIndex(WizardPage page) {
			for (int i = 0; i < _propertyWizard.Pages.Count; i++) {
				if (page == _propertyWizard.Pages[i]) {
					return i;
				}
			}
			return -1;
		}

		#region Page Disable/Enable

		/// <summary>
		/// Starts at index 2, so the welcome and action selection pages keep their current state.
		/// </summary>
		private void DisableAndHideAllPages() {
			//-- Do not include pages 1 (Welcome) or 2 (Select Action)
			for (int i = 2; i < _propertyWizard.Pages.Count; ++i) {
				_propertyWizard.Pages[i].Enabled = false;
				_propertyWizard.Pages[i].Visible = false;
			}
		}

		/// <summary>
		/// Hides all pages after the first two, then enables only the ones this mode or action
		/// needs. In each action branch, an empty collection sets SelectedItemID to -1 and a fresh
		/// entity, so StoreItem will append it.
		/// </summary>
		public void InitializePagesForDisplay() {
			CrmWizardDefinition crmWizard = _event.WizardDefinition as CrmWizardDefinition;
			DisableAndHideAllPages();
			if (_propertyWizard.WizardMode == WizardModes.Manage) {
				_managePage.Enabled = true;
				_managePage.Visible = true;
			} else {
				switch (crmWizard.SelectedAction) {
					case ActionTypes.Create:
						_settingsPage.Enabled = true;
						_settingsPage.Visible = true;
						if (_eventItem.CreateColl.Count.Equals(0)) {
							crmWizard.SelectedItemID = -1;
							crmWizard.CurrentItem = new CreateEntity(_eventItem);
						} else {
							// With items present, a previous ID of -1 still gets a fresh entity
							// but the ID becomes 0. Example: CreateColl holds one item and the ID
							// is -1, so on a save that is not cancelled StoreItem overwrites
							// CreateColl[0] with the new entity. Otherwise the first item is
							// edited.
							if (crmWizard.SelectedItemID == -1) {
								crmWizard.CurrentItem = new CreateEntity(_eventItem);
							} else {
								crmWizard.CurrentItem = _eventItem.CreateColl[0];
							}
							crmWizard.SelectedItemID = 0;
						}
						_attributesPage.Enabled = true;
						_attributesPage.Visible = true;
						break;
					case ActionTypes.Update:
						if (_eventItem.UpdateColl.Count.Equals(0)) {
							crmWizard.SelectedItemID = -1;
							crmWizard.CurrentItem = new UpdateEntity(_eventItem);
						} else {
							if (crmWizard.SelectedItemID == -1) {
								crmWizard.CurrentItem = new UpdateEntity(_eventItem);
							} else {
								crmWizard.CurrentItem = _eventItem.UpdateColl[0];
							}
							crmWizard.SelectedItemID = 0;
						}
						// The UpdateProcessField sub-action shows the process field page in place
						// of the settings page.
						switch (crmWizard.SubActionType) {
							case SubActionTypes.UpdateProcessField:
								_processFieldPage.Enabled = true;
								_processFieldPage.Visible = true;
								break;
							default:
								_settingsPage.Enabled = true;
								_settingsPage.Visible = true;
								break;
						}
						_attributesPage.Enabled = true;
						_attributesPage.Visible = true;
						break;
					// Delete follows the same item selection and sub-action rules as Update but
					// never enables the attributes page.
					case ActionTypes.Delete:
						if (_eventItem.DeleteColl.Count.Equals(0)) {
							crmWizard.SelectedItemID = -1;
							crmWizard.CurrentItem = new DeleteEntity(_eventItem);
						} else {
							if (crmWizard.SelectedItemID == -1) {
								crmWizard.CurrentItem = new DeleteEntity(_eventItem);
							} else {
								crmWizard.CurrentItem = _eventItem.DeleteColl[0];
							}
							crmWizard.SelectedItemID = 0;
						}
						switch (crmWizard.SubActionType) {
							case SubActionTypes.UpdateProcessField:
								_processFieldPage.Enabled = true;
								_processFieldPage.Visible = true;
								break;
							default:
								_settingsPage.Enabled = true;
								_settingsPage.Visible = true;
								break;
						}
						break;
				}
			}
			// The finished page is enabled and shown in every mode and for every action.
			_finishedPage.Enabled = true;
			_finishedPage.Visible = true;
		}

		#endregion

		/// <summary>
		/// Passes the call to the action selection page, so pages must already exist.
		/// </summary>
		public void ToggleActionSelectionPageItems() {
			_actionSelectionPage.ToggleActionSelectorItems();
		}

		/// <summary>
		/// Loads content only into pages that are enabled, so call it after
		/// InitializePagesForDisplay has set which pages are enabled.
		/// </summary>
		public void InitPagesForDisplay() {
			if (_managePage.Enabled) {
				_managePage.InitializePageContent();
			}
			if (_settingsPage.Enabled) {
				_settingsPage.InitScreen();
			}
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// The _isDisposed flag makes repeated calls do nothing. The finalizer is suppressed
		/// because the pages have already been released here.
		/// </summary>
		public void Dispose() {
			if (_isDisposed == false) {
				Dispose(true);
				GC.SuppressFinalize(this);
				_isDisposed = true;
			}
		}

		/// <summary>
		/// When disposing is true, this disposes the welcome, action selection, manage, settings
		/// and finished pages. Both paths then null those same five fields.
		/// </summary>
		protected virtual void Dispose(bool disposing) {
			if (disposing) {
				if (_welcomePage != null) {
					_welcomePage.Dispose();
				}
				if (_actionSelectionPage != null) {
					_actionSelectionPage.Dispose();
				}
				if (_managePage != null) {
					_managePage.Dispose();
				}
				if (_settingsPage != null) {
					_settingsPage.Dispose();
				}
				if (_finishedPage != null) {
					_finishedPage.Dispose();
				}
			}
			_welcomePage = null;
			_actionSelectionPage = null;
			_managePage = null;
			_settingsPage = null;
			_finishedPage = null;
		}

		public bool IsDisposed {
			get { return _isDisposed; }
		}
		#endregion
	}
}
