using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using SourceCode.Framework;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Workflow.WizardFramework.Localization;

namespace SourceCode.Workflow.Wizards.SharePoint15.ProcessWizard
{
	public partial class ConnectionSettingsPage : WizardPage
	{
		public bool IsDocumentLibraryEvent;

		private Pages.SharePointContextData _sharePointContextData;

		private Dictionary<int, global::SourceCode.SharePoint15.WorkflowIntegration.Objects.ConditionalStartRules.ConditionalStartRule> _conditionalStartRules;

		private ResManager _resourceManager;

		private WizardStatus _wizardStatus;

		private Dictionary<int, string> _eventNames = new Dictionary<int, string>();

		private string _oldReferenceName = string.Empty;

		/// <summary>
		/// Uses the page DataContext as the backing store and creates it on first read.
		/// InitConstructor clears it, so each page starts with an empty collection.
		/// </summary>
		public ObservableCollection<StartEventsInfo> StartEvents
		{
			get
			{
				ObservableCollection<StartEventsInfo> observableCollection = base.DataContext as ObservableCollection<StartEventsInfo>;
				if (observableCollection == null)
				{
					observableCollection = new ObservableCollection<StartEventsInfo>();
					base.DataContext = observableCollection;
					return observableCollection;
				}
				return observableCollection;
			}
		}

		private global::SourceCode.Workflow.Design.SharePoint15.ProcessDefinition.SPProcessPropertyWizardDefinition PropertyWizardDefinition => base.DataObject as global::SourceCode.Workflow.Design.SharePoint15.ProcessDefinition.SPProcessPropertyWizardDefinition;

		public ResManager ResourceManager
		{
			get
			{
				if (_resourceManager == null)
				{
					_resourceManager = new ResManager("SourceCode.Workflow.Wizards.SharePoint15.ProcessWizard.Resource");
				}
				return _resourceManager;
			}
		}

		/// <summary>
		/// Returns null when the page is hosted by any wizard other than the two SharePoint 15
		/// wizards.
		/// </summary>
		public global::SourceCode.Workflow.Wizards.SharePoint.Common.WizardData WizardData
		{
			get
			{
				if (base.Wizard is SP15ProcessWizard)
				{
					return (base.Wizard as SP15ProcessWizard).WizardData;
				}
				if (base.Wizard is SP15ProcessPropertyWizard)
				{
					return (base.Wizard as SP15ProcessPropertyWizard).WizardData;
				}
				return null;
			}
		}

		public WizardStatus WizardStatus
		{
			get
			{
				return _wizardStatus;
			}
			set
			{
				_wizardStatus = value;
			}
		}

		public ConnectionSettingsPage(global::SourceCode.Framework.PersistableContainerObject obj)
			: base(obj)
		{
			InitConstructor();
		}

		private void InitConstructor()
		{
			InitializeComponent();
			_conditionalStartRules = new Dictionary<int, global::SourceCode.SharePoint15.WorkflowIntegration.Objects.ConditionalStartRules.ConditionalStartRule>();
			cboSPSites.SelectionChanged += cboSPSites_SelectionChanged;
			base.PageHelpIndex = "90000";
			base.DataContext = null;
		}

		protected override void OnSetPluginContext()
		{
			base.OnSetPluginContext();
			InitializePage();
			if (base.Wizard != null && base.Wizard.Host != null)
			{
				_ = base.Wizard.Host.CurrentWizard;
				txtFolio.PluginContext = base.Wizard.Host.ServiceProvider;
				if (txtFolio.ParentWindow == null)
				{
					txtFolio.ParentWindowHandle = base.Wizard.Host.WindowHandle;
				}
			}
			txtFolio.ContextBrowserButton = btnFolioContext;
			txtFolio.FieldPartFilter = new Type[1] { typeof(global::SourceCode.Workflow.Design.ItemReferenceFieldPart) };
		}

		protected override bool OnDeactivate()
		{
			return true;
		}

		private void btnFolioContext_Click(object sender, RoutedEventArgs e)
		{
		}

		protected override bool OnValidate()
		{
			// Every check runs, so all invalid fields are reported together. Data is saved only
			// when every check passes.
			bool result = true;
			if (cboSPSites.SelectedIndex <= -1)
			{
				base.Wizard.Host.ShowK2Error(cboSPSites, Resource.errorInvalidSiteURL);
				result = false;
			}
			if (cboList.SelectedIndex <= -1)
			{
				base.Wizard.Host.ShowK2Error(cboList, Resource.errorInvalidList);
				result = false;
			}
			bool anyEventSelected = false;
			foreach (StartEventsInfo item in (ObservableCollection<StartEventsInfo>)lsbStartEvents.ItemsSource)
			{
				if (item.IsSelected)
				{
					anyEventSelected = true;
					break;
				}
			}
			if (!anyEventSelected)
			{
				base.Wizard.Host.ShowK2Error(lsbStartEvents, Resource.errorInvalidStartEvent);
				result = false;
			}
			if (result)
			{
				SaveData();
			}
			return result;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (_resourceManager != null)
				{
					_resourceManager.Dispose();
				}
				_resourceManager = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Loading runs in a chain: start events, then sites (OnStartEventsLoaded), then the lists
		/// of the selected site, then the conditional start rules. After a reset only the events
		/// are reloaded, because the site is already chosen.
		/// </summary>
		private void LoadStartEvents(bool resetCalled)
		{
			Action action = LoadStartEventsInternal();
			if (resetCalled)
			{
				action.BeginInvoke(null, null);
				base.Wizard.Host.ResetMouseCursor();
			}
			else
			{
				action.BeginInvoke(OnStartEventsLoaded, null);
			}
		}

		/// <summary>
		/// The server call runs on a thread-pool thread through Action.BeginInvoke. Every change to
		/// controls is sent back to the UI thread through the Dispatcher.
		/// </summary>
		private Action LoadStartEventsInternal()
		{
			base.Wizard.Host.ChangeMouseCursorToWaiting();
			base.Dispatcher.BeginInvoke((Action)delegate
			{
				lsbStartEvents.ItemsSource = null;
			});
			Action action = delegate
			{
				global::SourceCode.SmartObjects.Client.SmartObjectClientServer smartObjectClientServer = new global::SourceCode.SmartObjects.Client.SmartObjectClientServer();
				smartObjectClientServer.CreateConnection();
				string smartObjectServerConnectionString = global::SourceCode.Workflow.Design.DesignHelper.GetSmartObjectServerConnectionString();
				smartObjectClientServer.Connection.Open(smartObjectServerConnectionString);
				using (smartObjectClientServer.Connection)
				{
					using global::SourceCode.SmartObjects.Client.SmartObject smartObject = smartObjectClientServer.GetSmartObject("SharePointIntegrationEvent_SharePoint_Integration");
					smartObject.MethodToExecute = "GetList";
					global::SourceCode.SmartObjects.Client.SmartObjectList events = smartObjectClientServer.ExecuteList(smartObject);
					base.Dispatcher.BeginInvoke((Action)delegate
					{
						new List<StartEventsInfo>();
						string manualStartSuffix = "";
						// The inverse of SaveData: a start type that includes manual start adds
						// ";1111" to the stored event ids, so the 1111 entry comes back ticked.
						// For example, "1;2" with "EventAndManual" becomes "1;2;1111".
						if (PropertyWizardDefinition.WorkflowStartType == "EventAndManual" || PropertyWizardDefinition.WorkflowStartType == "Manual")
						{
							manualStartSuffix = ";1111";
						}
						// With no stored event ids, the array holds the single entry "1111", so a
						// new definition starts with only the 1111 entry selected.
						string[] array = (string.IsNullOrEmpty(PropertyWizardDefinition.SharePointEventTypes) ? new string[1] { (manualStartSuffix != null) ? "1111" : "" } : (PropertyWizardDefinition.SharePointEventTypes + manualStartSuffix).Split(';'));
						foreach (global::SourceCode.SmartObjects.Client.SmartObject item in events.SmartObjectsList)
						{
							int id = int.Parse(item.Properties["Id"].Value, CultureInfo.CurrentCulture);
							string value = item.Properties["Description"].Value;
							// TryAdd keeps the first description seen for an id; PopUpButton_Open
							// reads this map to build the filter window title.
							_eventNames.TryAdd(id, value);
							StartEventsInfo startEventsInfo = new StartEventsInfo(id, item.Properties["Name"].Value, value);
							foreach (string storedEventId in array)
							{
								// Ids are compared as strings, so each stored entry has to match
								// the id's CurrentCulture text exactly.
								if (storedEventId == startEventsInfo.EventId.ToString(CultureInfo.CurrentCulture))
								{
									startEventsInfo.IsSelected = true;
									break;
								}
							}
							// Keeps StartEvents free of duplicate ids, because the list can be
							// loaded more than once and Reset clears it only before a reload.
							if (StartEvents.FirstOrDefault((StartEventsInfo x) => x.EventId == startEventsInfo.EventId) == null)
							{
								StartEvents.Add(startEventsInfo);
							}
						}
						lsbStartEvents.ItemsSource = StartEvents;
					});
				}
			};
			return action;
		}

		private ObservableCollection<StartEventsInfo> SortStartEventsInfo(ObservableCollection<StartEventsInfo> target)
		{
			target.OrderBy((StartEventsInfo x) => x.Description);
			StartEventsInfo startEventsInfo = target.FirstOrDefault((StartEventsInfo x) => x.EventId == 1111);
			if (startEventsInfo != null)
			{
				target.Remove(startEventsInfo);
				target.Insert(0, startEventsInfo);
			}
			return target;
		}

		private void GetSPexecutionContext()
		{
			if (cboList.SelectedItem != null)
			{
				string siteUrl = (string)cboSPSites.SelectedItem;
				// Uses the same comma-separated Tag as SaveData: index 0 is the settings id and
				// index 1 is the list id.
				string[] array = ((ListBoxItem)cboList.SelectedItem).Tag.ToString().Split(',');
				Guid settingsId = new Guid(array[0]);
				Guid listId = new Guid(array[1]);
				_sharePointContextData = new Pages.SharePointContextData(siteUrl, listId);
				ServerCalls serverCalls = new ServerCalls();
				_sharePointContextData.IsDocumentLibraryEvent = serverCalls.IsDocumentLibrary(settingsId);
				_sharePointContextData.SettingId = settingsId;
				List<GeneralSetting> source = cboSPSites.Tag as List<GeneralSetting>;
				// The root and relative URLs come from the settings cached in cboSPSites.Tag by
				// LoadAndPopulateSPSites. The relative URL is read only when a root URL entry
				// exists for the site.
				GeneralSetting generalSetting = source.FirstOrDefault((GeneralSetting x) => x.SiteUrl.Equals(siteUrl, StringComparison.OrdinalIgnoreCase) && x.Type.Equals("RootSiteUrl", StringComparison.OrdinalIgnoreCase));
				if (generalSetting != null)
				{
					_sharePointContextData.RootSiteUrl = generalSetting.Value;
					generalSetting = source.FirstOrDefault((GeneralSetting x) => x.SiteUrl.Equals(siteUrl, StringComparison.OrdinalIgnoreCase) && x.Type.Equals("SiteRelativeUrl", StringComparison.OrdinalIgnoreCase));
					if (generalSetting != null)
					{
						_sharePointContextData.SiteRelativeUrl = generalSetting.Value;
					}
				}
			}
		}

		private void LoadConditionalStartRules()
		{
			base.Wizard.Host.ChangeMouseCursorToWaiting();
			base.Dispatcher.BeginInvoke((Action)delegate
			{
				if (cboList.SelectedItem != null)
				{
					GetSPexecutionContext();
					foreach (StartEventsInfo startEvent in StartEvents)
					{
						// Every button is reset to the default filter title first, so an event
						// with no rule never keeps a title from an earlier site or list.
						startEvent.CsrHyperLinkTitle = Resource.FilterTitleDefault;
					}
					ServerCalls serverCalls = new ServerCalls();
					global::SourceCode.SharePoint15.WorkflowIntegration.Objects.WorkflowData workflowData = serverCalls.GetWorkflowData(PropertyWizardDefinition.ProcessName);
					if (workflowData != null)
					{
						foreach (global::SourceCode.SharePoint15.WorkflowIntegration.Objects.WorkflowEventData workflowEventData2 in serverCalls.GetWorkflowEvents(_sharePointContextData.SettingId, workflowData.Id).WorkflowEventDataCollection)
						{
							if (workflowEventData2.ConditionalStartRule != null)
							{
								global::SourceCode.SharePoint15.WorkflowIntegration.Objects.ConditionalStartRules.ConditionalStartRule conditionalStartRule = global::SourceCode.SharePoint15.WorkflowIntegration.Objects.ConditionalStartRules.ConditionalStartRule.Parse(workflowEventData2.ConditionalStartRule);
								conditionalStartRule.Name = conditionalStartRule.GenerateTitle(Resource.FilterBeforePropertyDisplayText);
								if (conditionalStartRule.RequiresSync)
								{
									StartEventsInfo startEventsInfo = StartEvents.FirstOrDefault((StartEventsInfo x) => x.EventId == conditionalStartRule.EventType);
									if (startEventsInfo != null)
									{
										startEventsInfo.CsrHyperLinkTitle = conditionalStartRule.Name;
									}
									_conditionalStartRules.TryAdd(workflowEventData2.EventType, conditionalStartRule);
								}
							}
						}
					}
					// Rules fetched from the server that are marked RequiresSync are merged into
					// the stored XML. A stored rule for the same event type is replaced, unless it
					// has OverrideRequiresSync set to true, in which case the stored rule is kept.
					if (_conditionalStartRules.Count != 0)
					{
						XElement xElement = null;
						xElement = ((!string.IsNullOrWhiteSpace(PropertyWizardDefinition.SharePointEventConditionalStartRules)) ? XElement.Parse(PropertyWizardDefinition.SharePointEventConditionalStartRules) : new XElement("ConditionalStartRules"));
						foreach (KeyValuePair<int, global::SourceCode.SharePoint15.WorkflowIntegration.Objects.ConditionalStartRules.ConditionalStartRule> item in from x in _conditionalStartRules
							where x.Value.RequiresSync
							select x)
						{
							// EventType is parsed with int.Parse, so a stored rule without that
							// attribute, or with a value that is not a number, throws here.
							XElement xElement2 = xElement.Elements("ConditionalStartRule").FirstOrDefault((XElement x) => int.Parse(x.Attribute("EventType").Value).Equals(item.Key));
							if (xElement2 != null)
							{
								if (xElement2.Attribute("OverrideRequiresSync") != null && bool.Parse(xElement2.Attribute("OverrideRequiresSync").Value))
								{
									continue;
								}
								xElement2.Remove();
							}
							xElement.Add(item.Value.ToXElement());
						}
						PropertyWizardDefinition.SharePointEventConditionalStartRules = xElement.ToString();
					}
					// The stored XML is applied last, and TryAddUpdate lets it overwrite the
					// server rules collected above. The definition's rules therefore set both the
					// dictionary entries and the button titles.
					if (PropertyWizardDefinition != null && !string.IsNullOrWhiteSpace(PropertyWizardDefinition.SharePointEventConditionalStartRules))
					{
						foreach (XElement ruleElement in XElement.Parse(PropertyWizardDefinition.SharePointEventConditionalStartRules).Elements("ConditionalStartRule"))
						{
							global::SourceCode.SharePoint15.WorkflowIntegration.Objects.ConditionalStartRules.ConditionalStartRule cs = global::SourceCode.SharePoint15.WorkflowIntegration.Objects.ConditionalStartRules.ConditionalStartRule.Parse(ruleElement);
							cs.Name = cs.GenerateTitle(Resource.FilterBeforePropertyDisplayText);
							StartEventsInfo startEventsInfo2 = StartEvents.FirstOrDefault((StartEventsInfo x) => x.EventId == cs.EventType);
							if (startEventsInfo2 != null)
							{
								startEventsInfo2.CsrHyperLinkTitle = cs.Name;
							}
							_conditionalStartRules.TryAddUpdate(cs.EventType, cs);
						}
					}
				}
			});
			base.Wizard.Host.ResetMouseCursor();
		}

		private void OnStartEventsLoaded(IAsyncResult result)
		{
			base.Dispatcher.BeginInvoke((Action)delegate
			{
				base.Wizard.Host.ResetMouseCursor();
				LoadAndPopulateSPSites();
			});
		}

		private void LoadAndPopulateSPSites()
		{
			base.Wizard.Host.ChangeMouseCursorToWaiting();
			new Action(delegate
			{
				global::SourceCode.SmartObjects.Client.SmartObjectClientServer smartObjectClientServer = new global::SourceCode.SmartObjects.Client.SmartObjectClientServer();
				smartObjectClientServer.CreateConnection();
				string smartObjectServerConnectionString = global::SourceCode.Workflow.Design.DesignHelper.GetSmartObjectServerConnectionString();
				smartObjectClientServer.Connection.Open(smartObjectServerConnectionString);
				using (smartObjectClientServer.Connection)
				{
					using global::SourceCode.SmartObjects.Client.SmartObject smartObject = smartObjectClientServer.GetSmartObject("SharePoint_Integration_Workflow_Helper_Methods");
					smartObject.MethodToExecute = "ListGeneralSettings";
					global::SourceCode.SmartObjects.Client.SmartObjectList result = smartObjectClientServer.ExecuteList(smartObject);
					base.Dispatcher.BeginInvoke((Action)delegate
					{
						cboSPSites.Items.Clear();
						List<GeneralSetting> list = new List<GeneralSetting>();
						foreach (global::SourceCode.SmartObjects.Client.SmartObject smartObjectsList in result.SmartObjectsList)
						{
							GeneralSetting item = new GeneralSetting
							{
								SiteUrl = smartObjectsList.Properties["SiteUrl"].Value,
								Value = smartObjectsList.Properties["Value"].Value,
								Type = smartObjectsList.Properties["Type"].Value
							};
							list.Add(item);
						}
						// Only RootSiteUrl entries become sites, one combo entry per such row. The
						// full settings list is kept in Tag for GetSPexecutionContext.
						foreach (string siteUrl in from x in list
							where x.Type.Equals("RootSiteUrl", StringComparison.OrdinalIgnoreCase)
							select x.SiteUrl)
						{
							int index = cboSPSites.Items.Add(siteUrl);
							if (!string.IsNullOrEmpty(PropertyWizardDefinition.SharePointSiteURL) && PropertyWizardDefinition.SharePointSiteURL.Equals(siteUrl, StringComparison.OrdinalIgnoreCase))
							{
								cboSPSites.SelectedIndex = index;
							}
						}
						cboSPSites.Tag = list;
					});
				}
			}).BeginInvoke(OnSPSitesLoaded, null);
		}

		private void OnSPSitesLoaded(IAsyncResult result)
		{
			base.Dispatcher.BeginInvoke((Action)delegate
			{
				// When no site has a RootSiteUrl setting, the wizard shows a message and is
				// cancelled, because the page cannot be completed.
				if (cboSPSites.Items.Count == 0)
				{
					global::SourceCode.Workflow.VisualDesigners.WizardHost.ModalWindow.ShowMessage(base.Wizard.Host.WindowHandle, Resource.errorWindowTitle, Resource.NoSPSitesWithK2Apps, global::SourceCode.Framework.ModalWindowButtonTypes.OK);
					base.Wizard.Host.CancelWizard();
				}
				else
				{
					base.Wizard.Host.ResetMouseCursor();
				}
			});
		}

		private void ClearListsList()
		{
			base.Dispatcher.BeginInvoke((Action)delegate
			{
				cboList.Items.Clear();
			});
		}

		private void cboSPSites_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			ClearListsList();
			// Changing from one site to another clears the start events and reloads them. The
			// first selection, with nothing removed, does not.
			if (e.RemovedItems.Count > 0)
			{
				Reset();
			}
			if (cboSPSites.SelectedIndex > -1)
			{
				base.Wizard.Host.ChangeMouseCursorToWaiting();
				new Action<string>(delegate(string spSiteUrl)
				{
					if (!string.IsNullOrEmpty(spSiteUrl))
					{
						global::SourceCode.SmartObjects.Client.SmartObjectClientServer smartObjectClientServer = new global::SourceCode.SmartObjects.Client.SmartObjectClientServer();
						smartObjectClientServer.CreateConnection();
						string smartObjectServerConnectionString = global::SourceCode.Workflow.Design.DesignHelper.GetSmartObjectServerConnectionString();
						smartObjectClientServer.Connection.Open(smartObjectServerConnectionString);
						using (smartObjectClientServer.Connection)
						{
							using global::SourceCode.SmartObjects.Client.SmartObject smartObject = smartObjectClientServer.GetSmartObject("SharePointIntegrationSetting_SharePoint_Integration");
							smartObject.MethodToExecute = "GetList";
							smartObject.ListMethods[smartObject.MethodToExecute].InputProperties["SiteURL"].Value = spSiteUrl;
							global::SourceCode.SmartObjects.Client.SmartObjectList result = smartObjectClientServer.ExecuteList(smartObject);
							PopulateLists(result);
						}
					}
				}).BeginInvoke((string)cboSPSites.SelectedItem, OnSPSiteListsLoaded, null);
			}
		}

		private void PopulateLists(global::SourceCode.SmartObjects.Client.SmartObjectList result)
		{
			base.Dispatcher.BeginInvoke((Action)delegate
			{
				cboList.Items.Clear();
				foreach (global::SourceCode.SmartObjects.Client.SmartObject smartObjectsList in result.SmartObjectsList)
				{
					// Lists without a SmartObject name are left out, because SaveData needs that
					// name to build the item reference.
					if (!string.IsNullOrEmpty(smartObjectsList.Properties["SmartObjectName"].Value))
					{
						int index = cboList.Items.Add(new ComboBoxItem
						{
							Content = smartObjectsList.Properties["ListDisplayName"].Value,
							Tag = smartObjectsList.Properties["Id"].Value + "," + smartObjectsList.Properties["ListId"].Value + "," + smartObjectsList.Properties["DocumentLibrary"].Value + "," + smartObjectsList.Properties["SmartObjectName"].Value
						});
						_ = PropertyWizardDefinition.SharePointListId;
						// Reselects the list stored in the definition by comparing its Guid text
						// with the ListId text in ordinal, case-sensitive form.
						if (PropertyWizardDefinition.SharePointListId.ToString().Equals(smartObjectsList.Properties["ListId"].Value, StringComparison.Ordinal))
						{
							cboList.SelectedIndex = index;
						}
					}
				}
			});
		}

		private void OnSPSiteListsLoaded(IAsyncResult result)
		{
			base.Dispatcher.BeginInvoke((Action)delegate
			{
				base.Wizard.Host.ResetMouseCursor();
				LoadConditionalStartRules();
			});
		}

		internal void LoadData()
		{
			base.PageHelpIndex = "90000";
			LoadStartEvents(resetCalled: false);
			if (PropertyWizardDefinition != null)
			{
				// The folio is cloned both here and in SaveData, so edits in the text box reach
				// the definition only when the page is saved.
				txtFolio.SolriVo = PropertyWizardDefinition.Folio.Clone<global::SourceCode.Workflow.Authoring.SolriVo>();
			}
		}

		private void SaveData()
		{
			PropertyWizardDefinition.SharePointSiteURL = (string)cboSPSites.SelectedItem;
			PropertyWizardDefinition.SharePointEventReceiverURL = "";
			// The list item Tag holds "settingsId,listId,isDocumentLibrary,smartObjectName", as
			// built in PopulateLists. Index 2 must parse as a bool and indexes 0 and 1 must parse
			// as Guids.
			string[] array = ((ListBoxItem)cboList.SelectedItem).Tag.ToString().Split(',');
			PropertyWizardDefinition.SharePointWorkflowSettingsId = new Guid(array[0]);
			PropertyWizardDefinition.SharePointListId = new Guid(array[1]);
			PropertyWizardDefinition.IsO365 = false;
			PropertyWizardDefinition.IsDocLib = bool.Parse(array[2]);
			PropertyWizardDefinition.SmartFormsURL = "http://forms.example";
			PropertyWizardDefinition.EditFormURL = "http://forms.example";
			PropertyWizardDefinition.ListSmartObjectSystemName = array[3];
			string eventIds = string.Empty;
			bool otherEventSelected = false;
			bool manualStartSelected = false;
			foreach (StartEventsInfo item in (ObservableCollection<StartEventsInfo>)lsbStartEvents.ItemsSource)
			{
				if (item.EventId == 1111 && item.IsSelected)
				{
					manualStartSelected = true;
				}
				if (item.EventId != 1111 && item.IsSelected)
				{
					otherEventSelected = true;
					eventIds = eventIds + item.EventId + ";";
				}
			}
			// Drops the trailing separator, so selected ids 1, 2 and 5 are stored as "1;2;5"; with
			// no non-1111 event selected the stored value is empty.
			PropertyWizardDefinition.SharePointEventTypes = ((eventIds.Length > 0) ? eventIds.Substring(0, eventIds.Length - 1) : string.Empty);
			// Event 1111 is kept out of SharePointEventTypes and is recorded only through
			// WorkflowStartType: 1111 plus any other event gives "EventAndManual", other events
			// alone give "Events", and 1111 alone gives "Manual".
			if (manualStartSelected & otherEventSelected)
			{
				PropertyWizardDefinition.WorkflowStartType = "EventAndManual";
			}
			else if (otherEventSelected)
			{
				PropertyWizardDefinition.WorkflowStartType = "Events";
			}
			else
			{
				PropertyWizardDefinition.WorkflowStartType = "Manual";
			}
			PropertyWizardDefinition.Folio = txtFolio.SolriVo.Clone<global::SourceCode.Workflow.Authoring.SolriVo>();
			EnsureItemReference(array[3], PropertyWizardDefinition.IsDocLib);
			AddConditionalStartRulesToProcessDefinition();
		}

		private void AddConditionalStartRulesToProcessDefinition()
		{
			if (PropertyWizardDefinition != null)
			{
				// The XML is rebuilt from the dictionary alone, so any rule the user removed in
				// the filter dialog is dropped from the definition.
				XElement xElement = new XElement("ConditionalStartRules");
				foreach (KeyValuePair<int, global::SourceCode.SharePoint15.WorkflowIntegration.Objects.ConditionalStartRules.ConditionalStartRule> conditionalStartRule in _conditionalStartRules)
				{
					// Each rule is saved with RequiresSync cleared and OverrideRequiresSync set.
					// The next time the page loads, the merge in LoadConditionalStartRules then
					// keeps the saved rule instead of the server copy.
					conditionalStartRule.Value.RequiresSync = false;
					conditionalStartRule.Value.OverrideRequiresSync = true;
					xElement.Add(conditionalStartRule.Value.ToXElement());
				}
				PropertyWizardDefinition.SharePointEventConditionalStartRules = xElement.ToString();
			}
		}

		private void EnsureItemReference(string smartObjectName, bool isDocLib)
		{
			global::SourceCode.Workflow.Authoring.Process process = PropertyWizardDefinition.FindContainerOfType<global::SourceCode.Workflow.Authoring.Process>();
			if (process == null)
			{
				return;
			}
			// The ItemReferences field is created empty the first time, so the manager below
			// always has an XML value to read.
			if (!process.XmlFields.Contains("ItemReferences"))
			{
				using (global::SourceCode.Workflow.Authoring.XmlField xmlField = new global::SourceCode.Workflow.Authoring.XmlField("ItemReferences", "")
				{
					Category = "None",
					Scope = global::SourceCode.Workflow.Authoring.FieldScope.Local,
					XslDocument = "",
					SchemaURI = "<?xml version=\"1.0\"?><xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\"><xs:element name=\"XmlDocument\"><xs:complexType><xs:sequence /></xs:complexType></xs:element></xs:schema>",
					Value = "<itemReferences></itemReferences>",
					Hidden = false
				})
				{
					process.XmlFields.Add(xmlField.Clone<global::SourceCode.Workflow.Authoring.XmlField>());
				}
			}
			global::SourceCode.Workflow.ItemReferences.SmartObjectItem.SOItemReferenceManager sOItemReferenceManager = new global::SourceCode.Workflow.ItemReferences.SmartObjectItem.SOItemReferenceManager(process.XmlFields["ItemReferences"].Value);
			string referenceName = string.Empty;
			// The first primary reference is removed but its name is kept, so the new primary
			// reference for the chosen list reuses that name.
			foreach (global::SourceCode.Workflow.ItemReferences.Base.ItemReference smartObjectItemReference in sOItemReferenceManager.GetSmartObjectItemReferences())
			{
				if (smartObjectItemReference.Primary)
				{
					sOItemReferenceManager.GetSettings(smartObjectItemReference.Name);
					referenceName = smartObjectItemReference.Name;
					sOItemReferenceManager.DeleteItemReference(smartObjectItemReference.Name);
					break;
				}
			}
			// The reference made by an earlier save on this page is deleted, so saving again after
			// picking a different list leaves only one reference.
			if (!string.IsNullOrEmpty(_oldReferenceName) && sOItemReferenceManager.ItemReferenceExists(_oldReferenceName))
			{
				sOItemReferenceManager.DeleteItemReference(_oldReferenceName);
			}
			global::SourceCode.SmartObjects.Client.SmartObjectClientServer smartObjectClientServer = new global::SourceCode.SmartObjects.Client.SmartObjectClientServer();
			smartObjectClientServer.CreateConnection();
			string smartObjectServerConnectionString = global::SourceCode.Workflow.Design.DesignHelper.GetSmartObjectServerConnectionString();
			smartObjectClientServer.Connection.Open(smartObjectServerConnectionString);
			using (smartObjectClientServer.Connection)
			{
				using global::SourceCode.SmartObjects.Client.SmartObject smartObject = smartObjectClientServer.GetSmartObject(smartObjectName);
				if (smartObject != null)
				{
					// With no earlier primary reference, the list's SmartObject name becomes the
					// reference name, and its display name falls back to that name when empty.
					referenceName = (string.IsNullOrEmpty(referenceName) ? smartObject.Name : referenceName);
					string displayName = smartObject.Metadata.DisplayName;
					if (string.IsNullOrEmpty(displayName))
					{
						displayName = referenceName;
					}
					bool nameTaken = false;
					int num = 1;
					// Adds a number to the display name until it is unique among the remaining
					// references. If "Documents" and "Documents 1" are taken, the result is
					// "Documents 2".
					string baseDisplayName = displayName;
					do
					{
						nameTaken = false;
						foreach (global::SourceCode.Workflow.ItemReferences.Base.ItemReference smartObjectItemReference2 in sOItemReferenceManager.GetSmartObjectItemReferences())
						{
							if (smartObjectItemReference2.DisplayName == displayName)
							{
								displayName = baseDisplayName + " " + num++;
								nameTaken = true;
								break;
							}
						}
					}
					while (nameTaken);
					sOItemReferenceManager.CreateItemReference(referenceName, displayName, primary: true);
					global::SourceCode.Workflow.ItemReferences.SmartObjectItem.SOSettings settings = new global::SourceCode.Workflow.ItemReferences.SmartObjectItem.SOSettings
					{
						Method = new global::SourceCode.Workflow.ItemReferences.SmartObjectItem.SOMethod
						{
							ObjectName = smartObject.Name,
							MethodName = (isDocLib ? "GetDocumentById" : "GetListItem"),
							MethodType = "read",
							ObjectTypes = new XElement("objectTypes", new XElement("type", isDocLib ? "Document" : "List"))
						}
					};
					sOItemReferenceManager.UpdateSettings(referenceName, settings);
					process.XmlFields["ItemReferences"].Value = sOItemReferenceManager.ItemReferencesXml;
					// Remembers the SmartObject name so the next save can delete this reference.
					_oldReferenceName = smartObject.Name;
				}
			}
		}

		private string GetResString(string field)
		{
			return ResourceManager.GetString(field);
		}

		private void InitializePage()
		{
			InitializeResources();
			LoadData();
		}

		private void InitializeResources()
		{
			ResourceManager.InitializeResources(this);
		}

		private void Reset()
		{
			StartEvents.Clear();
			LoadStartEvents(resetCalled: true);
		}

		private void PopUpButton_Open(object sender, RoutedEventArgs e)
		{
			base.Wizard.Host.ChangeMouseCursorToWaiting();
			// Each event row's DataContext is its StartEventsInfo, which gives the event id whose
			// filter is being edited.
			int eventId = ((sender as Button).DataContext as StartEventsInfo).EventId;
			Pages.ConditionalStartFilterPage conditionalStartFilterPage = null;
			if (cboList.SelectedItem == null)
			{
				base.Wizard.Host.ResetMouseCursor();
				base.Wizard.Host.ShowK2Error(cboList, Resource.errorInvalidList);
				return;
			}
			GetSPexecutionContext();
			_sharePointContextData.RemoteEventType = eventId;
			conditionalStartFilterPage = new Pages.ConditionalStartFilterPage(base.Wizard, _sharePointContextData);
			// An existing rule for the event is handed to the dialog so it opens with the current
			// filters.
			if (_conditionalStartRules.ContainsKey(eventId))
			{
				conditionalStartFilterPage.ConditionalStartRule = _conditionalStartRules[eventId];
			}
			global::SourceCode.Framework.IModalWindow modalWindow = base.Wizard.Host.ShowModalWindow(new global::SourceCode.Framework.IWizardPage[1] { conditionalStartFilterPage }, new global::System.Drawing.Size((int)conditionalStartFilterPage.Width, (int)conditionalStartFilterPage.Height), topMost: false);
			modalWindow.OKClicked += AssignModalPage_OKClicked;
			// _eventNames is filled when start events load, and this lookup throws if the id was
			// never loaded.
			modalWindow.SetTitle(SourceCode.Workflow.Wizards.SharePoint15.ProcessWizard.Resources.Resource.RemoteEventConditionalStartRulePageHeader + " - " + _eventNames[eventId]);
			modalWindow.Show();
		}

		private void AssignModalPage_OKClicked(object sender, global::SourceCode.Framework.ModalWindowButtonClickEventArgs e)
		{
			global::SourceCode.Framework.IModalWindow modalWindow = sender as global::SourceCode.Framework.IModalWindow;
			if (modalWindow == null)
			{
				return;
			}
			if (modalWindow.CurrentPage is Pages.ConditionalStartFilterPage filterPage && filterPage.ConditionalStartRule != null)
			{
				// A rule with at least one filter is added or replaced and its title is shown on
				// the event's button. A rule with no filters is treated as removing the filter for
				// that event.
				if (filterPage.ConditionalStartRule.Filters.Count > 0)
				{
					_conditionalStartRules.TryAddUpdate(filterPage.ConditionalStartRule.EventType, filterPage.ConditionalStartRule);
					{
						foreach (StartEventsInfo item in (ObservableCollection<StartEventsInfo>)lsbStartEvents.ItemsSource)
						{
							if (item.EventId != filterPage.ConditionalStartRule.EventType)
							{
								continue;
							}
							item.CsrHyperLinkTitle = filterPage.ConditionalStartRule.Name;
							break;
						}
						return;
					}
				}
				// FirstOrDefault on a dictionary returns a default pair when the key is missing,
				// and comparing against default(...) detects that case before removing anything.
				KeyValuePair<int, global::SourceCode.SharePoint15.WorkflowIntegration.Objects.ConditionalStartRules.ConditionalStartRule> toRemove = _conditionalStartRules.FirstOrDefault((KeyValuePair<int, global::SourceCode.SharePoint15.WorkflowIntegration.Objects.ConditionalStartRules.ConditionalStartRule> x) => x.Key.Equals(filterPage.ConditionalStartRule.EventType));
				if (!toRemove.Equals(default(KeyValuePair<int, global::SourceCode.SharePoint15.WorkflowIntegration.Objects.ConditionalStartRules.ConditionalStartRule>)))
				{
					StartEventsInfo startEventsInfo = StartEvents.FirstOrDefault((StartEventsInfo x) => x.EventId == toRemove.Key);
					if (startEventsInfo != null)
					{
						startEventsInfo.CsrHyperLinkTitle = Resource.FilterTitleDefault;
					}
					_conditionalStartRules.Remove(toRemove.Key);
				}
			}
		}

		public class GeneralSetting
		{
			public string SiteUrl { get; set; }

			public string Value { get; set; }

			public string Type { get; set; }
		}
	}
}
