using System;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Windows.Controls;
using SourceCode.Workflow.WizardFramework;
using ReferencesDesign = SourceCode.Workflow.Design.References;
using SourceCode.Framework.Design;
using SourceCode.Framework;
using System.Windows;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Wizards.References.Event.Resources;
using SourceCode.Workflow.Wizards.References.Event.Shared;

namespace SourceCode.Workflow.Wizards.References.Event.Pages
{
	public partial class AssignEditPropertyPage : WizardPage
	{
		#region fields
		/// <summary>
		/// True when the page edits properties for a constructor call; the Before options are then
		/// disabled.
		/// </summary>
		private bool _isctor;		//Setting AssignBefore to true when  "UseClassInstances" is inactive
		private ObservableProperty _mapping;
		private IWizardHostService _wizardHostService;
		private bool _hasInitialized;
		#endregion

		#region constructors
		/// <summary>
		/// The constructor for the <see cref="AssignEditPropertyPage"/>.
		/// </summary>
		/// <param name="observableProperty"></param>
		public AssignEditPropertyPage(ObservableProperty observableProperty, bool IsCtor) : base(null)
		{
			_isctor = IsCtor;
			_mapping = observableProperty;
			InitializeComponent();
			// Help topic identifier used by the wizard host for this page.
			PageHelpIndex = "57006";
		}
		#endregion

		#region properties
		public ObservableProperty Mapping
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
				cbAssignEditPropertyPage_AssignAfter.Content = global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.lblAfter;
				cbAssignEditPropertyPage_RetrieveAfter.Content = global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.lblAfter;
				cbAssignEditPropertyPage_AssignBefore.Content = global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.lblBefore;
				cbAssignEditPropertyPage_RetrieveBefore.Content = global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.lblBefore;

				if (_isctor)		//	Setting AssignBefore to true when  "UseClassInstances" is inactive
  				{
					// For a constructor there is no instance before the call, so assigning or
					// retrieving before it is not offered.
					cbAssignEditPropertyPage_AssignBefore.IsEnabled = false;
					cbAssignEditPropertyPage_RetrieveBefore.IsEnabled = false;
				}
				else
				{
					cbAssignEditPropertyPage_AssignBefore.IsEnabled = true;
					cbAssignEditPropertyPage_RetrieveBefore.IsEnabled = true;
				}
                txtAssignEditPropertyPage_AssignValue.ContextBrowserButton = btnAssignEditPropertyPage_AssignValue;
                // Requires WizardHostService to be set before first activation; a null host throws
                // and is rethrown by the catch below.
                txtAssignEditPropertyPage_AssignValue.PluginContext = WizardHostService.ServiceProvider;
                // Retrieved values are written into process data, so only data or XML fields are
                // accepted and free text is blocked.
                txtAssignEditPropertyPage_RetrieveValue.FieldPartFilter = new Type[] { typeof(DataFieldPart), typeof(XmlFieldPart) };
                txtAssignEditPropertyPage_RetrieveValue.AllowUserInput = false;
                txtAssignEditPropertyPage_RetrieveValue.PluginContext = WizardHostService.ServiceProvider;
                txtAssignEditPropertyPage_RetrieveValue.ContextBrowserButton = btnAssignEditPropertyPage_RetrieveValue;
            }
			catch (Exception ex)
			{
				// Rethrowing with throw ex resets the stack trace to this method.
				throw ex;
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
				gridMain = null;
				btnAssignEditPropertyPage_AssignValue = null;
				btnAssignEditPropertyPage_RetrieveValue = null;
				cbAssignEditPropertyPage_AssignAfter = null;
				cbAssignEditPropertyPage_AssignBefore = null;
				cbAssignEditPropertyPage_RetrieveAfter = null;
				cbAssignEditPropertyPage_RetrieveBefore = null;
				lblAssignEditPropertyPage_AssignValue = null;
				lblAssignEditPropertyPage_AssignWhen = null;
				lblAssignEditPropertyPage_RetrieveValue = null;
				lblAssignEditPropertyPage_RetrieveWhen = null;
				txtAssignEditPropertyPage_AssignValue = null;
				txtAssignEditPropertyPage_RetrieveValue = null;
			}
			_mapping = null;
			assignEditPropertyPage = null;
            _wizardHostService = null;
			base.Dispose(disposing);
		}
		#endregion

		#region Wizard Overrides

		/// <summary>
		/// This method is called when the wizard page is being set as the active page.  Here the author can add code to
		/// set focus to a control on the page, populate controls, reset the state of UI elements to allow user input.
		/// </summary>
		/// <returns>True if all Processing is completed.  False is something must change before the user can process. Most common case
		/// is when editing methods within the informationCollection, the Next button needs to be disabled until the user selects a choice.</returns>
		protected override bool OnActivate()
		{
			// _hasInitialized is never set true, so the setup runs on every activation and
			// re-enables the Before boxes as well.
			if (!_hasInitialized)
			{
				InitializeResources();
			}

			if (_mapping != null)
			{
				// Read-only and write-only properties disable the side that cannot apply, which
				// also changes what OnValidate requires.
				if (!_mapping.OriginalProperty.CanRead)
				{
					btnAssignEditPropertyPage_RetrieveValue.IsEnabled = false;
					txtAssignEditPropertyPage_RetrieveValue.IsEnabled = false;
					cbAssignEditPropertyPage_RetrieveBefore.IsEnabled = false;
					cbAssignEditPropertyPage_RetrieveAfter.IsEnabled = false;
				}
				if (!_mapping.OriginalProperty.CanWrite)
				{
					btnAssignEditPropertyPage_AssignValue.IsEnabled = false;
					txtAssignEditPropertyPage_AssignValue.IsEnabled = false;
					// Disabling here runs after InitializeResources, so property access limits
					// override the constructor-based enabling.
					cbAssignEditPropertyPage_AssignBefore.IsEnabled = false;
					cbAssignEditPropertyPage_AssignAfter.IsEnabled = false;
				}

				txtAssignEditPropertyPage_AssignValue.SolriVo = _mapping.Assign;
				cbAssignEditPropertyPage_AssignBefore.IsChecked = _mapping.AssignBefore;
				cbAssignEditPropertyPage_AssignAfter.IsChecked = _mapping.AssignAfter;

				txtAssignEditPropertyPage_RetrieveValue.SolriVo = _mapping.Retrieve;
				cbAssignEditPropertyPage_RetrieveBefore.IsChecked = _mapping.RetrieveBefore;
				cbAssignEditPropertyPage_RetrieveAfter.IsChecked = _mapping.RetrieveAfter;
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
				_mapping.Assign = txtAssignEditPropertyPage_AssignValue.SolriVo;
				// Unchecked or indeterminate checkboxes are stored as false.
				_mapping.AssignBefore = cbAssignEditPropertyPage_AssignBefore.IsChecked.GetValueOrDefault();
				_mapping.AssignAfter = cbAssignEditPropertyPage_AssignAfter.IsChecked.GetValueOrDefault();

				_mapping.Retrieve = txtAssignEditPropertyPage_RetrieveValue.SolriVo;
				_mapping.RetrieveBefore = cbAssignEditPropertyPage_RetrieveBefore.IsChecked.GetValueOrDefault();
				_mapping.RetrieveAfter = cbAssignEditPropertyPage_RetrieveAfter.IsChecked.GetValueOrDefault();

                // Marks the mapping configured on every deactivation regardless of whether any
                // value was entered.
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
			// Enabled state comes from OnActivate: a disabled side means the property cannot be
			// read or written there.
			bool assignEnabled = txtAssignEditPropertyPage_AssignValue.IsEnabled;
			bool assignIsEmpty = txtAssignEditPropertyPage_AssignValue.IsEmpty;
			bool retrieveEnabled = txtAssignEditPropertyPage_RetrieveValue.IsEnabled;
			bool retrieveIsEmpty = txtAssignEditPropertyPage_RetrieveValue.IsEmpty;

			// When both sides are available at least one must be filled; the error is placed on
			// the assign box.
			if (assignEnabled && assignIsEmpty && retrieveEnabled && retrieveIsEmpty)
			{
				ShowK2Error(txtAssignEditPropertyPage_AssignValue, global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.errorFieldTypeValue);
				return false;
			}
			else
			{
				HideK2Error(txtAssignEditPropertyPage_AssignValue);
			}

			// A write-only property must have an assign value.
			if (assignEnabled && assignIsEmpty && !retrieveEnabled)
			{
				ShowK2Error(txtAssignEditPropertyPage_AssignValue, global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.errorFieldTypeValue);
				return false;
			}
			else
			{
				HideK2Error(txtAssignEditPropertyPage_AssignValue);
			}

			// A read-only property must have a retrieve target.
			if (!assignEnabled && retrieveEnabled && retrieveIsEmpty)
			{
				ShowK2Error(txtAssignEditPropertyPage_RetrieveValue, global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.errorAtLeastOneField);
				return false;
			}
			else
			{
				HideK2Error(txtAssignEditPropertyPage_RetrieveValue);
			}

			if (retrieveEnabled)
			{
				// A retrieve target that is not exactly one field part is accepted only when it is
				// empty and a non-empty assign value exists; for example an empty
				// retrieve with a filled assign passes.
				if (txtAssignEditPropertyPage_RetrieveValue.SolriVo.Parts.Count != 1)
				{
					if (!assignEnabled || (assignEnabled && assignIsEmpty) || !retrieveIsEmpty)
					{
						ShowK2Error(txtAssignEditPropertyPage_RetrieveValue, global::SourceCode.Workflow.Wizards.References.Event.Resources.Resources.errorFieldTypeValue);
						return false;
					}
					else if (assignEnabled && !assignIsEmpty)
					{
						HideK2Error(txtAssignEditPropertyPage_RetrieveValue);
					}
				}
				else
				{
					HideK2Error(txtAssignEditPropertyPage_RetrieveValue);
				}
			}
			else
			{
				HideK2Error(txtAssignEditPropertyPage_RetrieveValue);
			}

			return true;
		}

		#endregion
	}
}
