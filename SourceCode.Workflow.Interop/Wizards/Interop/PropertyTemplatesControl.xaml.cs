/*
 * A WPF control that lists the property-template pages of one workflow data object and opens the
 * selected page for editing. Initialize stores the object and the wizard host, builds one
 * PropertyTemplateObjectHost for each available template, and binds them to the list. Every host
 * shares the single _ptParent, whose Save and Close run OnParentSave and OnParentClose.
 * Double-clicking an item or choosing the Edit ribbon item opens a modal PropertyTemplateHostForm
 * for the selection. Saving validates every host before any is saved, and closing shuts the open
 * form first and then the wizard host.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using SourceCode.Framework;
using SourceCode.K2PTI;
using SourceCode.Workflow.Design.Interop;
using MelneLin;

namespace SourceCode.Workflow.Wizards.Interop
{
	/// <summary>
	/// Interaction logic for PropertyTemplatesControl.xaml
	/// </summary>
	public partial class PropertyTemplatesControl : UserControl
	{
		/// <summary>
		/// The object whose templates are listed; its runtime type decides which branch of
		/// GetPropertyTemplates runs.
		/// </summary>
		PersistableContainerObject _dataObject = null;
		PropertyTemplateObjectHost _pageHost = null;
		PropertyTemplateParent _ptParent = null;
		/// <summary>
		/// Set only while the modal form is open, so that OnParentClose can close it; null at all
		/// other times.
		/// </summary>
		PropertyTemplateHostForm _hostForm = null;
		/// <summary>
		/// Null until Initialize runs; each call to Initialize replaces it with freshly built
		/// hosts.
		/// </summary>
		PropertyTemplateObjectHost[] _propertyTemplates = null;
		/// <summary>
		/// Can be null, as when WelcomePage creates the control; OnParentClose then closes only the
		/// form.
		/// </summary>
		IWizardHostService _wizardHost = null;

		#region Constructor(s)

		public PropertyTemplatesControl()
		{
			InitializeComponent();

			// The parent is created here, before Initialize, so every host that
			// GetPropertyTemplates builds receives a non-null parent.
			_ptParent = new PropertyTemplateParent(new Save(OnParentSave), new Close(OnParentClose));
		}

		public PropertyTemplatesControl(PersistableContainerObject dataObject, IWizardHostService wizardHost)
			: this()
		{
			// Chaining to this() makes sure the XAML elements and _ptParent exist before
			// Initialize uses them.
			Initialize(dataObject, wizardHost);
		}

		#endregion Constructor(s)

		#region Initialize()

		/// <summary>
		/// The hosts are built before LoadPropertyTemplates binds them. Each call builds new hosts
		/// for the object it is given, replacing those from any earlier call.
		/// </summary>
		public void Initialize(PersistableContainerObject dataObject, IWizardHostService wizardHost)
		{
			_dataObject = dataObject;
			this._wizardHost = wizardHost;
			_propertyTemplates = GetPropertyTemplates();

			InitializeResources();

			ToggleRibbonButtons();

			LoadPropertyTemplates();
		}

		#endregion Initialize()

		#region DataObject

		PersistableContainerObject DataObject
		{
			get { return _dataObject; }
		}

		#endregion DataObject

		#region PageHost

		PropertyTemplateObjectHost PageHost
		{
			get { return _pageHost; }
			set { _pageHost = value; }
		}

		#endregion PageHost

		#region WizardHost

		/// <summary>
		/// Settable so that a host can be supplied after construction; WelcomePage does this once
		/// its page is shown.
		/// </summary>
		public IWizardHostService WizardHost
		{
			get { return _wizardHost; }
			set { _wizardHost = value; }
		}
		#endregion WizardHost

		#region Event Handlers

		/// <summary>
		/// Double-clicking and the Edit ribbon item both take the same path.
		/// </summary>
		private void lvPropertyTemplates_DoubleClick(object sender, RoutedEventArgs e)
		{
			StartPropertyWizardConfiguration();
		}

		private void lvPropertyTemplates_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			ToggleRibbonButtons();
		}

		#endregion Event Handlers

		#region Ribbon Event Handlers

		private void ribItemEdit_Click(object sender, RoutedEventArgs e)
		{
			StartPropertyWizardConfiguration();
		}

		#endregion Ribbon Event Handlers

		#region StartPropertyWizardConfiguration()

		/// <summary>
		/// Resets the selected host and opens it in a modal PropertyTemplateHostForm. With no
		/// selection nothing happens, and an item that is not a PropertyTemplateObjectHost is
		/// ignored.
		/// </summary>
		private void StartPropertyWizardConfiguration()
		{
			if (lvPropertyTemplates.SelectedIndex < 0)
				return;

			try
			{
				PropertyTemplateObjectHost ptHost = lvPropertyTemplates.SelectedItem as PropertyTemplateObjectHost;

				if (ptHost != null)
				{
					try
					{
						ptHost.Reset();

						_hostForm = new PropertyTemplateHostForm(ptHost);
						// ShowDialog blocks until the form closes; OnParentClose can close the
						// form during that time through _hostForm.
						_hostForm.ShowDialog();
					}
					finally
					{
						// Cleared in finally so that a later OnParentClose never tries to close a
						// form that is already gone, even after an exception.
						_hostForm = null;
					}
				}
			}
			catch (Exception ex)
			{
				// Any error, including one raised by the form, is shown in a message box instead
				// of reaching the WPF event.
				System.Windows.Forms.MessageBox.Show(ex.ToString());
			}
		}

		#endregion StartPropertyWizardConfiguration()

		#region Event Handlers

		/// <summary>
		/// Runs when the shared parent is asked to save. Every host is validated first; if any one
		/// fails, the method returns and no host is saved. Otherwise the hosts save in list order,
		/// and an exception from one stops the rest, leaves the earlier ones saved, and is shown in
		/// a message box.
		/// </summary>
		void OnParentSave()
		{
			try
			{
				foreach (PropertyTemplateObjectHost propertyTemplate in _propertyTemplates)
				{
					if (!propertyTemplate.Validate())
						return;
				}

				foreach (PropertyTemplateObjectHost propertyTemplate in _propertyTemplates)
				{
					propertyTemplate.Save();
				}
			}
			catch (Exception ex)
			{
				System.Windows.MessageBox.Show(ex.ToString());
			}
		}

		/// <summary>
		/// Closes the open form first, then the wizard host if one has been set; each step is
		/// skipped when its reference is null.
		/// </summary>
		void OnParentClose()
		{
			if (_hostForm != null)
			{
				_hostForm.Close();
				_hostForm = null;
			}

			if (_wizardHost != null)
				_wizardHost.Close();
		}

		#endregion Event Handlers

		#region GetPropertyTemplates()

		/// <summary>
		/// Builds the hosts from the runtime type of DataObject, checked in this order:
		/// InteropProcess, Event, Activity, Line, InteropEscalation. Each host pairs a localized
		/// title with a template, the data object and the shared _ptParent. The array order is the
		/// order shown in the list, and a null or unmatched object gives an empty array.
		/// </summary>
		private PropertyTemplateObjectHost[] GetPropertyTemplates()
		{
			System.Collections.Generic.List<PropertyTemplateObjectHost> templates = new System.Collections.Generic.List<PropertyTemplateObjectHost>();

			#region Process

			if (DataObject is InteropProcess)
			{
				InteropProcess process = DataObject as InteropProcess;

				// Process General
				if (process.PropertyTemplate != null)
				{
					// A page is added only when the template, or the object that owns it, is
					// non-null.
					PropertyTemplateObjectHost ptHost = new PropertyTemplateObjectHost(SourceCode.Workflow.Interop.Wizards.Interop.Resources.ProcessGeneral, process.PropertyTemplate, DataObject, _ptParent);
					templates.Add(ptHost);
				}

				// Working Hours
				if (process.WorkingHoursPropertyTemplate != null)
				{
					PropertyTemplateObjectHost ptHost = new PropertyTemplateObjectHost(SourceCode.Workflow.Interop.Wizards.Interop.Resources.WorkingHours, process.WorkingHoursPropertyTemplate, DataObject, _ptParent);
					templates.Add(ptHost);
				}

				// Data Fields
				if (process.DataFieldsPropertyTemplate != null)
				{
					PropertyTemplateObjectHost ptHost = new PropertyTemplateObjectHost(SourceCode.Workflow.Interop.Wizards.Interop.Resources.DataFields, process.DataFieldsPropertyTemplate, DataObject, _ptParent);
					templates.Add(ptHost);
				}

				// Xml Fields
				if (process.XmlFieldsPropertyTemplate != null)
				{
					PropertyTemplateObjectHost ptHost = new PropertyTemplateObjectHost(SourceCode.Workflow.Interop.Wizards.Interop.Resources.XmlFields, process.XmlFieldsPropertyTemplate, DataObject, _ptParent);
					templates.Add(ptHost);
				}

				// Exceptions
				if (process.Exception != null && process.Exception != null)
				{
					PropertyTemplateObjectHost ptHost = new PropertyTemplateObjectHost(SourceCode.Workflow.Interop.Wizards.Interop.Resources.Exceptions, process.Exception.PropertyTemplate, DataObject, _ptParent);
					templates.Add(ptHost);
				}
			}
			#endregion Process

			#region Event

			else if (DataObject is SourceCode.Workflow.Authoring.Event)
			{
				// A plain Event still matches the outer branch and ends the chain, so it yields no
				// hosts.
				if (DataObject is InteropEvent)
				{
					InteropEvent interopEvent = DataObject as InteropEvent;

					// Event General
					if (interopEvent.PropertyTemplate != null)
					{
						PropertyTemplateObjectHost ptHost = new PropertyTemplateObjectHost(SourceCode.Workflow.Interop.Wizards.Interop.Resources.EventGeneral, interopEvent.PropertyTemplate, DataObject, _ptParent);
						templates.Add(ptHost);
					}

					// Event Item
					if (interopEvent.EventItem != null && interopEvent.EventItem != null)
					{
						PropertyTemplateObjectHost ptHost = new PropertyTemplateObjectHost(SourceCode.Workflow.Interop.Wizards.Interop.Resources.EventItem, interopEvent.EventItem.PropertyTemplate, DataObject, _ptParent);
						templates.Add(ptHost);
					}

					// Exceptions
					if (interopEvent.Exception != null && interopEvent.Exception != null)
					{
						PropertyTemplateObjectHost ptHost = new PropertyTemplateObjectHost(SourceCode.Workflow.Interop.Wizards.Interop.Resources.Exceptions, interopEvent.Exception.PropertyTemplate, DataObject, _ptParent);
						templates.Add(ptHost);
					}
				}
			}
			#endregion Event

			#region Activity

			else if (DataObject is Authoring.Activity)
			{
				// As with events, an Activity that is not an InteropActivity yields no hosts.
				if (DataObject is InteropActivity)
				{
					InteropActivity activity = DataObject as InteropActivity;

					// Activity General
					if (activity.PropertyTemplate != null)
					{
						PropertyTemplateObjectHost ptHost = new PropertyTemplateObjectHost(SourceCode.Workflow.Interop.Wizards.Interop.Resources.ActivityGeneral, activity.PropertyTemplate, DataObject, _ptParent);
						templates.Add(ptHost);
					}

					// Working Hours
					if (activity.WorkingHoursPropertyTemplate != null)
					{
						PropertyTemplateObjectHost ptHost = new PropertyTemplateObjectHost(SourceCode.Workflow.Interop.Wizards.Interop.Resources.WorkingHours, activity.WorkingHoursPropertyTemplate, DataObject, _ptParent);
						templates.Add(ptHost);
					}

					// Data Fields
					if (activity.DataFieldsPropertyTemplate != null)
					{
						PropertyTemplateObjectHost ptHost = new PropertyTemplateObjectHost(SourceCode.Workflow.Interop.Wizards.Interop.Resources.DataFields, activity.DataFieldsPropertyTemplate, DataObject, _ptParent);
						templates.Add(ptHost);
					}

					// Xml Fields
					if (activity.XmlFieldsPropertyTemplate != null)
					{
						PropertyTemplateObjectHost ptHost = new PropertyTemplateObjectHost(SourceCode.Workflow.Interop.Wizards.Interop.Resources.XmlFields, activity.XmlFieldsPropertyTemplate, DataObject, _ptParent);
						templates.Add(ptHost);
					}

					// Preceding Rule
					if (activity.PrecedingRule != null && activity.PrecedingRule != null)
					{
						PropertyTemplateObjectHost ptHost = new PropertyTemplateObjectHost(SourceCode.Workflow.Interop.Wizards.Interop.Resources.PrecedingRule, activity.PrecedingRule.PropertyTemplate, DataObject, _ptParent);
						templates.Add(ptHost);
					}

					// Start Rule
					if (activity.StartRule != null && activity.StartRule != null)
					{
						PropertyTemplateObjectHost ptHost = new PropertyTemplateObjectHost(SourceCode.Workflow.Interop.Wizards.Interop.Resources.StartRule, activity.StartRule.PropertyTemplate, DataObject, _ptParent);
						templates.Add(ptHost);
					}

					// Destination Rule
					if (activity.DestinationRule != null && activity.DestinationRule != null)
					{
						PropertyTemplateObjectHost ptHost = new PropertyTemplateObjectHost(SourceCode.Workflow.Interop.Wizards.Interop.Resources.DestinationRule, activity.DestinationRule.PropertyTemplate, DataObject, _ptParent);
						templates.Add(ptHost);
					}
					
					// Succeeding Rule
					if (activity.SucceedingRule != null && activity.SucceedingRule != null)
					{
						PropertyTemplateObjectHost ptHost = new PropertyTemplateObjectHost(SourceCode.Workflow.Interop.Wizards.Interop.Resources.SucceedingRule, activity.SucceedingRule.PropertyTemplate, DataObject, _ptParent);
						templates.Add(ptHost);
					}

					// Exceptions
					if (activity.Exception != null && activity.Exception != null)
					{
						PropertyTemplateObjectHost ptHost = new PropertyTemplateObjectHost(SourceCode.Workflow.Interop.Wizards.Interop.Resources.Exceptions, activity.Exception.PropertyTemplate, DataObject, _ptParent);
						templates.Add(ptHost);
					}
				}
			}
			#endregion Activity

			#region Line
			
			else if (DataObject is Authoring.Line)
			{
				// A Line that is not an InteropLine yields no hosts.
				if (DataObject is SourceCode.Workflow.Design.Interop.InteropLine)
				{
					SourceCode.Workflow.Design.Interop.InteropLine interopLine = DataObject as SourceCode.Workflow.Design.Interop.InteropLine;

					// Line General
					if (interopLine.PropertyTemplate != null)
					{
						PropertyTemplateObjectHost ptHost = new PropertyTemplateObjectHost(SourceCode.Workflow.Interop.Wizards.Interop.Resources.LineGeneral, interopLine.PropertyTemplate, DataObject, _ptParent);
						templates.Add(ptHost);
					}

					// Line Rule
					if (interopLine.LineRule != null && interopLine.LineRule != null)
					{
						PropertyTemplateObjectHost ptHost = new PropertyTemplateObjectHost(SourceCode.Workflow.Interop.Wizards.Interop.Resources.LineRule, interopLine.LineRule.PropertyTemplate, DataObject, _ptParent);
						templates.Add(ptHost);
					}

				}
			}
			#endregion Line

			#region Escalation

			else if (DataObject is InteropEscalation)
			{
				// Escalations are matched by their interop type directly, with no base-type
				// branch.
				InteropEscalation escalation = DataObject as InteropEscalation;

				// Escalation General
				if (escalation.PropertyTemplate != null)
				{
					PropertyTemplateObjectHost ptHost = new PropertyTemplateObjectHost(SourceCode.Workflow.Interop.Wizards.Interop.Resources.EscalationGeneral, escalation.PropertyTemplate, DataObject, _ptParent);
					templates.Add(ptHost);
				}

				// Escalation Rule
				if (escalation.Rule != null)
				{
					PropertyTemplateObjectHost ptHost = new PropertyTemplateObjectHost(SourceCode.Workflow.Interop.Wizards.Interop.Resources.EscalationRule, escalation.Rule.PropertyTemplate, DataObject, _ptParent);
					templates.Add(ptHost);
				}

				// Escalation Action
				if (escalation.Action != null)
				{
					PropertyTemplateObjectHost ptHost = new PropertyTemplateObjectHost(SourceCode.Workflow.Interop.Wizards.Interop.Resources.EscalationAction, escalation.Action.PropertyTemplate, DataObject, _ptParent);
					templates.Add(ptHost);
				}

			}
			#endregion Escalation

			// Never null, so binding it and iterating it in OnParentSave need no null check; when
			// empty, saving does nothing.
			return templates.ToArray();
		}

		#endregion GetPropertyTemplates()

		#region LoadPropertyTemplates()

		private void LoadPropertyTemplates()
		{
			// Shows the same _propertyTemplates array that OnParentSave validates and saves.
			PropertyTemplateObjectHost[] zones = _propertyTemplates;

			// The list shows the array given here; a rebuilt set of hosts appears only when this
			// assignment runs again.
			this.lvPropertyTemplates.ItemsSource = zones;
		}

		#endregion LoadPropertyTemplates()

		#region ToggleRibbonButtons()

		/// <summary>
		/// Edit is enabled only while an item is selected, matching the guard in
		/// StartPropertyWizardConfiguration.
		/// </summary>
		private void ToggleRibbonButtons()
		{
			this.ribItemEdit.IsEnabled = (this.lvPropertyTemplates.SelectedIndex >= 0);
		}

		#endregion ToggleRibbonButtons()

		#region InitializeResources()

		/// <summary>
		/// Sets the Edit ribbon header and the list column header from localized resources; it
		/// needs InitializeComponent to have run.
		/// </summary>
		private void InitializeResources()
		{
			this.ribItemEdit.SetHeader(SourceCode.Workflow.Interop.Wizards.Interop.Resources.PropertyTemplatesControl_ActionEdit);
			this.propertyTemplateColumn.Header = SourceCode.Workflow.Interop.Wizards.Interop.Resources.PropertyTemplatesControl_PropertyTemplateColumn;
		}

		#endregion InitializeResources()
	}
}
