/*
 * Edits a single Mapping held in InternalMapping on a wizard page. Activation loads the page
 * strings, attaches context services to the source and destination boxes, and copies the mapping
 * into the controls. Each deactivation runs Save, which writes the controls back and, when a
 * stylesheet path is given, reads that file. OnValidate flags empty or incompatible fields. The
 * AddingFieldPart handlers decide which parts each box accepts, and the destination handler also
 * shows or hides the nil options. InternalMapping must be assigned before the page is activated,
 * because LoadData and Save dereference it without a null check.
 */
using System;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Windows;
using Microsoft.Win32;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.DataEvent;
using SourceCode.Workflow.WizardFramework.Localization;
using SourceCode.Workflow.Wizards.DataEvent.Pages.XmlMappingsPages;
using SourceCode.Workflow.Wizards.DataEvent.Xml.XPath;
using SourceCode.Workflow.Wizards.SharePoint.Common;
using SourceCode.Workflow.WizardFramework;

namespace SourceCode.Workflow.Wizards.DataEvent.Pages.MappingsPages
{
	/// <summary>
	/// Wizard page that maps a source field onto a destination field, optionally through an XSLT file.
	/// </summary>
	public partial class StandardMapping
	{
		#region Variables

		/// <summary>
		/// This is the Resource manager that is used to return the strings on the page.
		/// </summary>
		private ResManager _resourceManager;

		/// <summary>
		/// Context service used for the source and destination boxes when Wizard is null.
		/// </summary>
		private IWizardHostService _wizardHost;

		/// <summary>
		/// The event passed to the constructor. Its Action decides the infobar text, the help
		/// index, and whether the stylesheet location controls are shown.
		/// </summary>
		private DataEventItem _item;

		#endregion

		#region Properties

		/// <summary>
		/// The resource manager used to return the strings on the page.
		/// </summary>
		public ResManager ResourceManager
		{
			// Created lazily on first access. Dispose releases it and sets the field back to null.
			get
			{
				if (_resourceManager == null)
				{
					_resourceManager = new ResManager("SourceCode.Workflow.Wizards.DataEvent.NewResources");
				}

				return _resourceManager;
			}
		}


		/// <summary>
		/// This is the current IWizardHostService for this page.
		/// This instance is used to access the Context service from any page.
		/// </summary>
		public IWizardHostService WizardHost
		{
			get
			{
				return _wizardHost;
			}
			set
			{
				_wizardHost = value;
			}
		}

		/// <summary>
		/// The as cast yields null when the item's event is not a DataEvent.
		/// </summary>
		private SourceCode.Workflow.Design.DataEvent.DataEvent Event
		{
			get
			{
				return EventItem.Event as SourceCode.Workflow.Design.DataEvent.DataEvent;
			}
		}

		private DataEventItem EventItem
		{
			get
			{
				return _item;
			}
		}

		/// <summary>
		/// internal mapping
		/// </summary>
		public Mapping InternalMapping
		{
			// Read and written by LoadData and Save with no null check, so it must be set before
			// activation. Dispose sets it to null.
			get;

			// ReSharper disable UnusedMember.Global
			set;
			// ReSharper restore UnusedMember.Global
		}
		#endregion

		#region Constructor

		/// <summary>
		/// The cast throws InvalidCastException if the container is not a DataEventItem.
		/// </summary>
		public StandardMapping(PersistableContainerObject theEvent)
			: base(theEvent)
		{
			_item = (DataEventItem)theEvent;
			InitializeComponent();
		}

		#endregion

		#region Methods

		/// <summary>
		/// Order matters: strings are applied first, then context services, and LoadData runs last
		/// so the controls it fills are already wired up. The infobar uses the stylesheet variant
		/// only for UpdateORSetAWorkflowField.
		/// </summary>
		protected override bool OnActivate()
		{
			InitializeResources();
			InitializeK2();
			LoadData();

			// Fill the infobar content.
			InfoBarContent = ResourceManager.GetString(EventItem.Action == DataEventItem.eAction.UpdateORSetAWorkflowField ? "standardMappingPage_InfoBarContentXSLT" : "standardMappingPage_InfoBarContent");

			return true;
		}

		/// <summary>
		/// Makes the CALRELIO Controls environment aware
		/// </summary>
		private void InitializeK2()
		{
			// Each box prefers the Wizard as its context service and falls back to WizardHost.
			// Each box is then bound to its own browse button.
			if (Wizard != null)
			{
				standardMappingPage_sourceTextBox.AddContextService(Wizard);
			}
			else
			{
				standardMappingPage_sourceTextBox.AddContextService(WizardHost);
			}
			standardMappingPage_sourceTextBox.ContextBrowserButton = standardMappingPage_sourceContextBrowser;

			if (Wizard != null)
			{
				standardMappingPage_destinationTextBox.AddContextService(Wizard);
			}
			else
			{
				standardMappingPage_destinationTextBox.AddContextService(WizardHost);
			}
			standardMappingPage_destinationTextBox.ContextBrowserButton = standardMappingPage_destinationContextBrowser;
		}

		/// <summary>
		/// This event is raised when a User is deactivating the Wizard Page.
		/// The page content is saved so that the User content is not lost.
		/// </summary>
		protected override bool OnDeactivate()
		{
			// Saves on every deactivation, whether or not the page is valid.
			Save();

			return true;
		}

		/// <summary>
		/// Runs every check instead of stopping at the first failure, so each box shows its own
		/// error. Old errors are hidden first.
		/// </summary>
		protected override bool OnValidate()
		{
			bool result = true;

			// destinationDataType stays null when the destination is empty, which skips the Guid
			// compatibility check below.
			Type destinationDataType = null, sourceDataType;

			HideK2Error(standardMappingPage_destinationTextBox);
			HideK2Error(standardMappingPage_sourceTextBox);
			HideK2Error(standardMappingPage_locationTextBox);

			if (standardMappingPage_destinationTextBox.IsEmpty)
			{
				ShowK2Error(standardMappingPage_destinationTextBox, ResourceManager.GetString("standardMappingPage_destinationTextBoxEmpty"));
				result = false;
			}
			else
			{
				// ResolveType reports object and Uri as string, reduces arrays other than byte[]
				// to their element type, and returns string for an empty field.
				destinationDataType = Helpers.ResolveType(standardMappingPage_destinationTextBox.SolriVo);
			}

			if (standardMappingPage_sourceTextBox.IsEmpty)
			{
				ShowK2Error(standardMappingPage_sourceTextBox, ResourceManager.GetString("standardMappingPage_sourceTextBoxEmpty"));
				result = false;
			}
			else
			{
				sourceDataType = Helpers.ResolveType(standardMappingPage_sourceTextBox.SolriVo);

				if (sourceDataType == typeof(object))
				{
					ShowK2Error(standardMappingPage_sourceTextBox, ResourceManager.GetString("standardMappingPage_sourceTextBoxObject"));
					result = false;
				}

				if (destinationDataType != null)
				{
					// A Guid source may only go to a Guid or string destination. For example, Guid
					// to Int32 shows GuidToNonString with the destination type name, while Guid to
					// String passes.
					if ((sourceDataType == typeof(Guid) && destinationDataType != typeof(Guid)) && destinationDataType != typeof(string))
					{
						ShowK2Error(standardMappingPage_destinationTextBox, string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("GuidToNonString"), destinationDataType));
						result = false;
					}
				}
			}

			// The location is required only for UpdateORSetAWorkflowField, the only action for
			// which LoadData shows the location controls.
			if (standardMappingPage_locationTextBox.IsEmpty && EventItem.Action == DataEventItem.eAction.UpdateORSetAWorkflowField)
			{
				ShowK2Error(standardMappingPage_locationTextBox, ResourceManager.GetString("standardMappingPage_locationTextBoxEmpty"));
				result = false;
			}

			return result;
		}

		protected override void OnSetPluginContext()
		{
			base.OnSetPluginContext();
		}

		/// <summary>
		/// Initializes the resources.
		/// </summary>
		private void InitializeResources()
		{
			ResourceManager.InitializeResources(this);
		}

		/// <summary>
		/// Loads the mapping, and populates the fields on this page.
		/// </summary>
		private void LoadData()
		{
			standardMappingPage_sourceTextBox.SolriVo = InternalMapping.Source;
			standardMappingPage_destinationTextBox.SolriVo = InternalMapping.Destination;
			// Only the design-time value of the stored location is restored, wrapped in a new
			// single-part field.
			if (InternalMapping.XslLocation != null && InternalMapping.XslLocation.DesignTimeValue != null)
			{
				standardMappingPage_locationTextBox.SolriVo = new SolriVo(new ValueTypePart(InternalMapping.XslLocation.DesignTimeValue));
			}

			standardMappingPage_locationButton.Visibility = standardMappingPage_locationTextBox.Visibility = standardMappingPage_locationLabel.Visibility = EventItem.Action == DataEventItem.eAction.UpdateORSetAWorkflowField ? Visibility.Visible : Visibility.Collapsed;

			// Actions other than these two leave PageHelpIndex unchanged.
			switch (EventItem.Action)
			{
				case DataEventItem.eAction.CreateAWorkflow:
					PageHelpIndex = "53003";
					break;
				case DataEventItem.eAction.UpdateORSetAWorkflowField:
					PageHelpIndex = "53009";
					break;
			}

			// Any other mode leaves both checkboxes in their current state.
			switch (InternalMapping.MappingMode)
			{
				case MappingMode.StandardsAndNil:
					standardMappingPage_standardNilCheckBox.IsChecked = true;
					break;
				case MappingMode.SenseAndNil:
					standardMappingPage_senseNilCheckBox.IsChecked = true;
					break;
			}

			standardMappingPage_senseTextBox.SolriVo = InternalMapping.Sense;
			// With no destination parts, passing null hides and unchecks the nil options.
			if (InternalMapping.Destination != null && InternalMapping.Destination.Parts.Count > 0)
			{
				ShowOrHideCheckboxes(InternalMapping.Destination.Parts[0]);
			}
			else
			{
				ShowOrHideCheckboxes(null);
			}
		}

		/// <summary>
		/// Saves this instance.
		/// </summary>
		private void Save()
		{
			// When the source has exactly one part with a known type, that type is copied to the
			// whole field so the saved source carries it.
			if (standardMappingPage_sourceTextBox.SolriVo != null && standardMappingPage_sourceTextBox.SolriVo.Parts.Count == 1 && standardMappingPage_sourceTextBox.SolriVo.Parts[0].ValueType != null)
			{
				standardMappingPage_sourceTextBox.SolriVo.ValueType = standardMappingPage_sourceTextBox.SolriVo.Parts[0].ValueType;
			}
			InternalMapping.Source = standardMappingPage_sourceTextBox.SolriVo;
			InternalMapping.Destination = standardMappingPage_destinationTextBox.SolriVo;
			InternalMapping.Sense = standardMappingPage_senseTextBox.SolriVo;

			// The sense option wins if both are checked, although the Checked handlers keep the
			// two exclusive.
			if (standardMappingPage_senseNilCheckBox.IsChecked.Value)
			{
				InternalMapping.MappingMode = MappingMode.SenseAndNil;
			}
			else if (standardMappingPage_standardNilCheckBox.IsChecked.Value)
			{
				InternalMapping.MappingMode = MappingMode.StandardsAndNil;
			}
			else
			{
				InternalMapping.MappingMode = MappingMode.NoNil;
			}

			// Visibility stands in for the action here: the location is visible only for
			// UpdateORSetAWorkflowField.
			if (standardMappingPage_locationTextBox.Visibility == Visibility.Visible)
			{
				if (!standardMappingPage_locationTextBox.IsEmpty)
				{
					// The path is stored as text. The file's bytes are then read and kept
					// Base64-encoded in Xsl.
					InternalMapping.XslLocation = new SolriVo(new ValueTypePart(standardMappingPage_locationTextBox.SolriVo.DesignTimeValue.ToString()));
					try
					{
						using (Stream source = new FileStream(standardMappingPage_locationTextBox.SolriVo.DesignTimeValue.ToString(), FileMode.Open, FileAccess.Read))
						{
							byte[] content = new byte[source.Length];
							source.Read(content, 0, content.Length);
							InternalMapping.Xsl = new SolriVo(new ValueTypePart(System.Convert.ToBase64String(content)));
						}
					}
					catch (FileNotFoundException)
					{
						// A missing XSLT file is ignored; only the location is kept.
					}
				}
			}
			else
			{
				// Hidden location controls mean no stylesheet location is saved.
				InternalMapping.XslLocation = null;
			}
		}

		/// <summary>
		/// Puts the chosen file path into the location box only when the dialog returns true.
		/// </summary>
		private void standardMappingPage_locationButton_Click(object sender, RoutedEventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Title = ResourceManager.GetString("OpenXSLT");
			dialog.Filter = ResourceManager.GetString("OpenXSLTFilter");
			dialog.Multiselect = false;
			if (dialog.ShowDialog().Value)
			{
				standardMappingPage_locationTextBox.SolriVo = new SolriVo(new ValueTypePart(dialog.FileName));
			}
		}

		/// <summary>
		/// The location box accepts null and any part except expression and function parts, which
		/// are matched by type name.
		/// </summary>
		private bool standardMappingPage_locationTextBox_AddingFieldPart(object sender, SolriVoPart part)
		{
			if (part == null)
			{
				return true;
			}

			if (part.GetType().Name == "ExpressionFieldPart" || part.GetType().Name == "FunctionFieldPart")
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Checking the standard nil option clears the sense nil option, keeping at most one
		/// checked.
		/// </summary>
		private void standardMappingPage_standardNilCheckBox_Checked(object sender, RoutedEventArgs e)
		{
			if (standardMappingPage_standardNilCheckBox.IsChecked.Value)
			{
				standardMappingPage_senseNilCheckBox.IsChecked = false;
			}
		}

		private void standardMappingPage_senseNilCheckBox_Checked(object sender, RoutedEventArgs e)
		{
			if (standardMappingPage_senseNilCheckBox.IsChecked.Value)
			{
				standardMappingPage_standardNilCheckBox.IsChecked = false;
			}
			// The sense box is editable only while the sense nil option is checked.
			standardMappingPage_senseTextBox.IsEnabled = standardMappingPage_senseNilCheckBox.IsChecked.Value;
		}

		private void standardMappingPage_senseNilCheckBox_Unchecked(object sender, RoutedEventArgs e)
		{
			standardMappingPage_senseTextBox.IsEnabled = standardMappingPage_senseNilCheckBox.IsChecked.Value;
		}

		/// <summary>
		/// The destination box rejects null and non-writable parts. Accepted parts also update the
		/// nil options for the new destination.
		/// </summary>
		private bool standardMappingPage_destinationTextBox_AddingFieldPart(object sender, SolriVoPart part)
		{
			if (part == null)
			{
				return false;
			}

			bool canRead, canWrite;

			CanReadOrWrite(part, out canRead, out canWrite);

			if (!canWrite)
			{
				return false;
			}

			return ShowOrHideCheckboxes(part);
		}

		/// <summary>
		/// Nil options appear only when the destination is an XmlFieldPart and the action is not
		/// UpdateORSetAWorkflowField. When hidden they are unchecked, so Save then stores NoNil.
		/// Always returns true.
		/// </summary>
		private bool ShowOrHideCheckboxes(SolriVoPart part)
		{
			var isXML = part != null && part is XmlFieldPart;

			if (EventItem.Action == DataEventItem.eAction.UpdateORSetAWorkflowField)
			{
				isXML = false;
			}

			standardMappingPage_standardNilCheckBox.Visibility = standardMappingPage_senseNilCheckBox.Visibility = standardMappingPage_senseTextBox.Visibility = isXML ? Visibility.Visible : Visibility.Collapsed;

			if (!isXML)
			{
				standardMappingPage_standardNilCheckBox.IsChecked = standardMappingPage_senseNilCheckBox.IsChecked = false;
			}

			return true;
		}

		private void CanReadOrWrite(SolriVoPart part, out bool canRead, out bool canWrite)
		{
			canRead = part.CanRead;
			canWrite = part.CanWrite;
		}

		/// <summary>
		/// The source box accepts a part only if it can be read.
		/// </summary>
		private bool standardMappingPage_sourceTextBox_AddingFieldPart(object sender, SolriVoPart part)
		{
			bool canRead, canWrite;

			CanReadOrWrite(part, out canRead, out canWrite);

			return canRead;
		}

		/// <summary>
		/// References are cleared whether or not disposing is set. Only when disposing does it
		/// release the resource manager and detach the handlers from each control before dropping
		/// it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			_item = null;
			gridMain = null;
			_wizardHost = null;
			InternalMapping = null;

			if (disposing)
			{
				if (_resourceManager != null)
				{
					_resourceManager.Dispose();
					_resourceManager = null;
				}

				standardMappingPage = null;
				standardMappingPage_destinationContextBrowser = null;
				standardMappingPage_destinationLabel = null;

				if (standardMappingPage_destinationTextBox != null)
				{
					standardMappingPage_destinationTextBox.AddingFieldPart -= standardMappingPage_destinationTextBox_AddingFieldPart;
					standardMappingPage_destinationTextBox = null;
				}

				if (standardMappingPage_locationButton != null)
				{
					standardMappingPage_locationButton.Click -= standardMappingPage_locationButton_Click;
					standardMappingPage_locationButton = null;
				}

				standardMappingPage_locationLabel = null;

				if (standardMappingPage_locationTextBox != null)
				{
					standardMappingPage_locationTextBox.AddingFieldPart -= standardMappingPage_locationTextBox_AddingFieldPart;
					standardMappingPage_locationTextBox = null;
				}

				if (standardMappingPage_senseNilCheckBox != null)
				{
					standardMappingPage_senseNilCheckBox.Checked -= standardMappingPage_senseNilCheckBox_Checked;
					standardMappingPage_senseNilCheckBox.Unchecked -= standardMappingPage_senseNilCheckBox_Unchecked;
					standardMappingPage_senseNilCheckBox = null;
				}

				standardMappingPage_senseTextBox = null;
				standardMappingPage_sourceContextBrowser = null;
				standardMappingPage_sourceLabel = null;

				if (standardMappingPage_sourceTextBox != null)
				{
					standardMappingPage_sourceTextBox.AddingFieldPart -= standardMappingPage_sourceTextBox_AddingFieldPart;
					standardMappingPage_sourceTextBox = null;
				}

				if (standardMappingPage_standardNilCheckBox != null)
				{
					standardMappingPage_standardNilCheckBox.Checked -= standardMappingPage_standardNilCheckBox_Checked;
					standardMappingPage_standardNilCheckBox = null;
				}
			}

			base.Dispose(disposing);
		}

		#endregion
	}
}
