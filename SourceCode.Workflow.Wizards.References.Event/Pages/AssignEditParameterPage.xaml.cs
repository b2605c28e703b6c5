using System;
using System.Security.Permissions;
using System.Windows.Controls;
using SourceCode.Workflow.WizardFramework;
using SourceCode.Framework.Design;
using SourceCode.Framework;
using SourceCode.Workflow.Wizards.References.Event.Resources;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Wizards.References.Event.Shared;

namespace SourceCode.Workflow.Wizards.References.Event.Pages
{
	public partial class AssignEditParameterPage : WizardPage
	{
		#region fields
		private bool _hasInitialized;
		private ObservableParameter _mapping;
		private IWizardHostService _wizardHostService;
		#endregion

		#region constructors
		/// <summary>
		/// The constructor for the <see cref="AssignEditParameterPage"/>.
		/// </summary>
		/// <param name="observableParameter"></param>
		public AssignEditParameterPage(ObservableParameter observableParameter):base(null)
		{
			_mapping = observableParameter;
			InitializeComponent();
			// Help topic identifier used by the wizard host for this page.
			PageHelpIndex = "57007";
		}
		#endregion

		#region properties
		/// <summary>
		/// Returns the parameter mapping being edited
		/// </summary>
		public ObservableParameter Mapping
		{
			get { return _mapping; }
		}

		public IWizardHostService WizardHostService
		{
			get { return _wizardHostService; }
			set { _wizardHostService = value; }
		}
		#endregion

		/// <summary>
		/// Localize the user interface elements
		/// </summary>
		private void InitializeResources()
		{
			try
			{
				using (WizardFramework.Localization.ResManager rmgr = new WizardFramework.Localization.ResManager("SourceCode.Workflow.Wizards.References.Event.Resources.Resources"))
				{
					rmgr.InitializeResources(this);
				}
				// The host service must be assigned before the first activation; a null host
				// throws here and is reported by the catch below, whose own use of the host would
				// then fail too.
				txtAssignEditParameterPage_AssignValue.PluginContext = WizardHostService.ServiceProvider;

				// A return value is written back into process data, so the target must be exactly
				// one data or XML field with no literal text allowed.
				if (_mapping.Direction == "Returns")
				{
					txtAssignEditParameterPage_AssignValue.SingleField = true;
					txtAssignEditParameterPage_AssignValue.AllowUserInput = false;
					txtAssignEditParameterPage_AssignValue.FieldPartFilter = new Type[] { typeof(DataFieldPart), typeof(XmlFieldPart) };
				}
				// Links the browse button so it opens the field context browser for this textbox.
				txtAssignEditParameterPage_AssignValue.ContextBrowserButton = btnAssignEditParameterPage_AssignValue;
			}
			catch (Exception ex)
			{
				// Initialization errors are shown to the user instead of propagating, so the page
				// still activates with partial setup.
				VisualDesigners.WizardHost.ModalWindow.ShowMessage(WizardHostService.WindowHandle, ModalWindowIconTypes.Error, global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.MessageBoxTitle_Exception, ex.Message.ToString(), ModalWindowButtonTypes.OK);
			}
		}

		#region Dispose
		/// <summary>
		/// Releases the references held by the page.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				btnAssignEditParameterPage_AssignValue = null;
				gridMain = null;
				lblAssignEditParameterPage_AssignValue = null;
				txtAssignEditParameterPage_AssignValue = null;
			}
			assignEditParameterPage = null;
			_mapping = null;
			_wizardHostService = null;
			base.Dispose(disposing);
		}
		#endregion

		#region Wizard Overridden Methods

		/// <summary>
		/// This method is called when the wizard page is being set as the active page.  Here the author can add code to
		/// set focus to a control on the page, populate controls, reset the state of UI elements to allow user input.
		/// </summary>
		/// <returns>True if all Processing is completed.  False is something must change before the user can process. Most common case
		/// is when editing methods within the informationCollection, the Next button needs to be disabled until the user selects a choice.</returns>
		protected override bool OnActivate()
		{
			// _hasInitialized is never set true here, so InitializeResources runs on every
			// activation.
			if (!_hasInitialized)
			{
				InitializeResources();
			}

			if (_mapping != null)
			{
				// Reloads the saved mapping each time the page is shown so edits from earlier
				// visits are displayed.
				txtAssignEditParameterPage_AssignValue.SolriVo = _mapping.MapTo;
			}

			return true;
		}

		/// <summary>
		/// This method is called when someone clicks on the Next, Previous, or Scroll to a page using the IWizardHostService interface
		/// methods.  This gives the page a chance to prepare for a lose of focus.
		/// </summary>
		/// <returns>True if the page is ready to become deactivate. False will not allow the page to deactivate.</returns>
		protected override bool OnDeactivate()
		{
			if (_mapping != null)
			{
				// Copies the textbox back into the mapping and marks it configured on every
				// deactivation, even if the value was unchanged.
				_mapping.MapTo = txtAssignEditParameterPage_AssignValue.SolriVo;
				_mapping.Configured = true;
			}


			return true;
		}

		/// <summary>
		/// This method is called before the wizard is deactivated (i.e. tab will not change and before page.OnDeactivate is called).
		/// Ideally, the standard page will validate the page contents before allowing the page to be deactivated.  If OnDeactivate
		///  returns false for any page, then the Wizard user interface will not allow the user to deactivate the wizard and the
		/// Wizard Host will not attempt to deactivate.
		/// </summary>
		/// <returns>True if the page passes validation checks.</returns>
		protected override bool OnValidate()
		{
			// Every parameter mapping needs a value; an empty box blocks leaving the page.
			if (txtAssignEditParameterPage_AssignValue.IsEmpty)
			{
				ShowK2Error(txtAssignEditParameterPage_AssignValue, global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.errorFieldTypeValue);
				return false;
			}
			else
			{
				HideK2Error(txtAssignEditParameterPage_AssignValue);
			}

			if (_mapping.Direction == "Returns")
			{
				// Enforces the single-field rule for return values again in case the textbox held
				// more than one part, such as a loaded mapping.
				if (txtAssignEditParameterPage_AssignValue.SolriVo.Parts.Count != 1)
				{
					ShowK2Error(txtAssignEditParameterPage_AssignValue, global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.errorOneField);
					return false;
				}
			}
			else
			{
				HideK2Error(txtAssignEditParameterPage_AssignValue);
			}

			return true;
		}
		#endregion
	}
}
