/*
 * Edits one additional property value in a modal window. Show creates the modal through
 * IWizardService, hooks its OK button, fills labels, loads the item's current value into the text
 * box, and then shows the window. On OK, the text box is checked against the property; if that
 * passes, the handler is removed and the built value is written back to the item, and otherwise
 * closing is cancelled. The property type decides which extra inputs appear: a yes/no combo, or a
 * date picker with a today's-date checkbox. GetValue builds the result from whichever input
 * applies.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using SourceCode.Framework;
using SourceCode.SmartObjects.Client;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.ActiveDirectory.Extensions;
using SourceCode.Workflow.Design.ActiveDirectory.Validation;
using SourceCode.Workflow.Functions.Design;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.Wizards.ActiveDirectory.Resources;
using SourceCode.Workflow.Wizards.Common.Controls;
using SourceCode.Workflow.Wizards.Common.Extensions;
using SourceCode.Workflow.Wizards.Validation;

namespace SourceCode.Workflow.Wizards.ActiveDirectory.Controls
{
	/// <summary>
	/// Interaction logic for AdditionalPropertyValueControl.xaml
	/// </summary>
	public partial class AdditionalPropertyValueControl : Canvas, IDataControl
	{
		private IModalWindow _modal;
		/// <summary>
		/// Item whose Value is loaded in InitializeData and replaced in SaveData; its SmoProperty
		/// type chooses the extra rows and how GetValue builds the value.
		/// </summary>
		private readonly AdditionalPropertyItem _item;

		public AdditionalPropertyValueControl(AdditionalPropertyItem item)
		{
			//Load Data
			_item = item;

			//Initializes the Control
			InitializeComponent();

			//Setups special controls
			ToggleSpecialControls();

			//Setup K2TextBox context browser
			txtValue.ContextBrowserButton = btnValueContextBrowser;
			txtValue.FieldPartFilter = new Type[]
			                           {
			                           	typeof (ValueTypePart),
			                           	typeof (DataFieldPart),
			                           	typeof (XmlFieldPart),
			                           	typeof (FunctionFieldPart),
			                           	typeof (SmartObjectFieldPart),
			                           	typeof (WorkflowContextFieldPart)
			                           };
			// The filter for the item's own property is added on top of the fixed list above.
			txtValue.AddFieldPartFilter(item.SmoProperty);

			//Initialize Yes No Combo
			comboYesNo.Items.Add(ActiveDirectoryWizardResources.labelYes);
			comboYesNo.Items.Add(ActiveDirectoryWizardResources.labelNo);
		}

		/// <summary>
		/// Only YesNo and DateTime open extra rows, and Height grows by their sum so the canvas
		/// fits them: 24 + 6 = 30 for YesNo, and 24 + 6 + 22 = 52 for DateTime.
		/// </summary>
		private void ToggleSpecialControls()
		{
			switch (_item.SmoProperty.Type)
			{
				case PropertyType.YesNo:
					rowYesNo.Height = new GridLength(24d);
					rowSplitter2.Height = new GridLength(6d);
					Height += 30d;
					break;
				case PropertyType.DateTime:
					rowDateTime.Height = new GridLength(24d);
					rowSplitter1.Height = new GridLength(6d);
					rowToday.Height = new GridLength(22d);
					Height += 52d;
					break;
			}
		}

		public Canvas ResourceCanvas
		{
			get { return this; }
		}

		public void Show(IntPtr parentHandle, IServiceProvider serviceProvider)
		{
			var wizardService = serviceProvider.GetService(typeof (IWizardService)) as IWizardService;
			// _modal must be set before InitializeResources runs, since that method sets the
			// modal's title.
			_modal = wizardService.CreateModalWindow(parentHandle, this);
			_modal.OKClicked += modal_OKClicked;
			InitializeResources();
			InitializeData();

			txtValue.PluginContext = serviceProvider;
			txtValue.ParentWindowHandle = parentHandle;
			_modal.Show();
		}

		public void InitializeResources()
		{
			_modal.SetTitle(ActiveDirectoryWizardResources.lblAssignValue);
			lblFieldName.Text = String.Format("{0}:", _item.DisplayName);
			chkTodaysDate.Content = ActiveDirectoryWizardResources.lblTodaysDate;
		}

		public void SaveData()
		{
			_item.Value = GetValue();
		}

		private SolriVo GetValue()
		{
			switch (_item.SmoProperty.Type)
			{
				case PropertyType.YesNo:
					if (comboYesNo.SelectedItem != null)
					{
						// Any selection other than the Yes label counts as false; with no
						// selection, the text box value is used instead.
						var value = comboYesNo.SelectedItem.ToString() == ActiveDirectoryWizardResources.labelYes ? true : false;
						return new SolriVo(new ValueTypePart(value));
					}
					else
						return txtValue.SolriVo;
				case PropertyType.DateTime:
					var handler = new FunctionFieldPart();
					var field = new SolriVo();
					// The today checkbox wins first; the picker date is used only while the text
					// box is empty, and otherwise the text box value is taken.
					if (chkTodaysDate.IsChecked.Value)
						field.AddFunctionFieldPart("SourceCode.Workflow.Functions", "DateAndTime", "Today");
					else if (txtValue.IsEmpty && datePicker.Value.HasValue)
						field.Parts.Add(new ValueTypePart(datePicker.Value.Value));
					else
						field = txtValue.SolriVo;

					// The date result is wrapped as a single nested part of a new SolriVo.
					return new SolriVo(new[] {field});
			}

			return txtValue.SolriVo;
		}

		public void InitializeData()
		{
			txtValue.SolriVo = _item.Value;
		}

		private bool Validate()
		{
			var result = new K2TextBoxSmartPropertyValidator(txtValue, _item.SmoProperty).Validate();
			if (!result.Succeeded)
			{
				_modal.ShowK2Error(txtValue, result.Message);
				return false;
			}

			return true;
		}

		public void DoValidation()
		{
		}

		private void modal_OKClicked(object sender, ModalWindowButtonClickEventArgs e)
		{
			if (Validate())
			{
				// The handler is detached only on success, so a cancelled OK still reaches this
				// method on the next click.
				_modal.OKClicked -= modal_OKClicked;
				SaveData();
			}
			else
				e.Cancelled = true;
		}

		private void datePicker_ValueChanged(object sender, RoutedPropertyChangedEventArgs<DateTime?> e)
		{
			// Clearing the text box makes txtValue.IsEmpty true, which lets GetValue use the
			// picked date.
			txtValue.SolriVo.Parts.Clear();
			txtValue.Clear();
		}

		private void chkTodaysDate_ValueChanged(object sender, RoutedEventArgs e)
		{
			//Update the state of the controls
			txtValue.IsEnabled = datePicker.IsEnabled = !chkTodaysDate.IsChecked.Value;
		}

		private void comboYesNo_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// For YesNo, a selection replaces any typed value, so the text box is emptied to
			// match.
			txtValue.SolriVo.Parts.Clear();
			txtValue.Clear();
		}
	}
}
