using System;
using SourceCode.Workflow.Wizards.Validation;
using SourceCode.Workflow.WizardFramework.Localization;
using SourceCode.Framework;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.Authoring;
using System.Windows;
using SourceCode.Workflow.WizardFramework;

namespace SourceCode.Workflow.Wizards.Common
{
	using SmartObjects = global::SourceCode.SmartObjects;

	/// <summary>
    /// Base wizardpage for validation, default setup etc.
    /// </summary>
    public partial class BasePage : WizardPage
	{
		#region Predicates

		/// <summary>
		/// Shared across all pages as a static field. It reads IsEmpty only, so whitespace content
		/// depends on the K2TextBox definition.
		/// </summary>
		public static Predicate<K2TextBox> TextBoxIsNotEmpty = new Predicate<K2TextBox>(txt => !txt.IsEmpty);

		#endregion

		public Boolean IsValid { get; set; }

		public ResManager ResManager { get; protected set; }

		public BasePage() : base() { }

		public BasePage(PersistableContainerObject dataObject) : base(dataObject) { }

		protected override void OnInitialized(EventArgs e)
		{
			base.OnInitialized(e);

			// Load up the localized resources for the current wizard page
			this.InitializeResources();

			// Data is loaded only when a data object was supplied; pages built with the
			// parameterless constructor skip InitializeData.
			if (this.DataObject != null)
				this.InitializeData();
		}

		/// <summary>
		/// Validate the wizard page
		/// </summary>
		/// <returns>True if the page is ok to continue, otherwise false</returns>
		protected override bool OnValidate()
		{
			// Reset before every validation run, so a failure from an earlier attempt does not
			// persist. Subclasses clear it through ValidateControl or Validate.
			IsValid = true;

			// Delegate to validation to subclasses
			this.DoValidation();

			// Base validation still runs only when the page-specific checks passed, because &&
			// short-circuits.
			return IsValid && base.OnValidate();
		}

		protected override bool OnDeactivate()
		{
			// Manditory save just incase this is not the last page (cancel btn also saves current settings) 
			// this is however not true for all wizards, for example the log wizard that has actions on page 2
			// and the actions cannot wait 'till the wizard is finished (since wizard 1 control needs not to be saved!)

			SaveData();

			// Data is saved before deactivation is allowed, even when the base call then refuses
			// to leave the page.
			return base.OnDeactivate();
		}

		#region Nice-to-have methods

		protected virtual void InitializeResources() { }

		/// <summary>
        /// Tests a SolriVoPart if it is a valid datetime parameter
        /// </summary>
        /// <param name="part">SolriVoPart</param>
        /// <returns>If the SolriVoPart is a valid datetime parameter</returns>
        protected bool IsValidDatePart(SolriVoPart part)
        {
            // Text-typed data fields are accepted, leaving parsing to run time.
            if (part is Design.DataFieldPart && (((Design.DataFieldPart)part).Type != Authoring.DataTypes.Date && ((Design.DataFieldPart)part).Type != Authoring.DataTypes.Text))
                return false;

            if (part is Design.SmartObjectFieldPart)
            {
                foreach (var returnType in ((Design.SmartObjectFieldPart)part).GetSelectedReturn)
                {
                    // Enum.Parse throws when a return type name does not match a PropertyType
                    // member, so an unknown type raises an exception instead of returning false.
                    var propertyType = (SmartObjects.Client.PropertyType)Enum.Parse(typeof(SmartObjects.Client.PropertyType), returnType.Type);

                    if (propertyType != SmartObjects.Client.PropertyType.DateTime && propertyType != SmartObjects.Client.PropertyType.Text)
                        return false;
                }
            }

            // Only literal values are parsed here; field references are judged by their declared
            // type alone.
            if (part is Design.ValueTypePart)
                return Validation.StandardValidation.IsDate(part.Text);

            return true;
        }

        /// <summary>
        /// Tests a SolriVoPart if it is a valid integer parameter
        /// </summary>
        /// <param name="part">SolriVoPart</param>
        /// <returns>If the SolriVoPart is a valid integer parameter</returns>
        protected bool IsValidIntegerPart(SolriVoPart part)
        {
            if (part is Design.DataFieldPart && (((Design.DataFieldPart)part).Type != Authoring.DataTypes.Integer && ((Design.DataFieldPart)part).Type != Authoring.DataTypes.Text))
                return false;

            if (part is Design.SmartObjectFieldPart)
            {
                foreach (var returnType in ((Design.SmartObjectFieldPart)part).GetSelectedReturn)
                {
                    var propertyType = (SmartObjects.Client.PropertyType)Enum.Parse(typeof(SmartObjects.Client.PropertyType), returnType.Type);

                    if (propertyType != SmartObjects.Client.PropertyType.Number && propertyType != SmartObjects.Client.PropertyType.Text)
                        return false;
                }
            }

            if (part is Design.ValueTypePart)
                return Validation.StandardValidation.IsNumber(part.Text);

            return true;
        }

        /// <summary>
        /// Tests a SolriVoPart if it is a valid number parameter
        /// </summary>
        /// <param name="part">SolriVoPart</param>
        /// <returns>If the SolriVoPart is a valid number parameter</returns>
        protected bool IsValidAnyNumberPart(SolriVoPart part)
        {
            if (part is Design.DataFieldPart && (((Design.DataFieldPart)part).Type != Authoring.DataTypes.Decimal
                                                    && ((Design.DataFieldPart)part).Type != Authoring.DataTypes.Float
                                                    && ((Design.DataFieldPart)part).Type != Authoring.DataTypes.Integer
                                                    && ((Design.DataFieldPart)part).Type != Authoring.DataTypes.Text))
                return false;

            // No literal check is made here, so a ValueTypePart with any text passes; this differs
            // from the date and integer checks.
            if (part is Design.SmartObjectFieldPart)
            {
                foreach (var returnType in ((Design.SmartObjectFieldPart)part).GetSelectedReturn)
                {
                    var propertyType = (SmartObjects.Client.PropertyType)Enum.Parse(typeof(SmartObjects.Client.PropertyType), returnType.Type);

                    if (propertyType != SmartObjects.Client.PropertyType.Decimal
                        && propertyType != SmartObjects.Client.PropertyType.Number
                        && propertyType != SmartObjects.Client.PropertyType.Text)
                        return false;
                }
            }
            
            return true;
        }

        /// <summary>
        /// Tests a SolriVoPart if it is a valid string parameter
        /// </summary>
        /// <param name="part">SolriVoPart</param>
        /// <returns>If the SolriVoPart is a valid string parameter</returns>
        protected bool IsValidStringPart(SolriVoPart part)
        {
            if (part is Design.DataFieldPart && ((Design.DataFieldPart)part).Type != Authoring.DataTypes.Text)
                return false;

            if (part is Design.SmartObjectFieldPart)
            {
                foreach (var returnType in ((Design.SmartObjectFieldPart)part).GetSelectedReturn)
                {
                    var propertyType = (SmartObjects.Client.PropertyType)Enum.Parse(typeof(SmartObjects.Client.PropertyType), returnType.Type);

                    // Memo counts as a string for SmartObject returns, but data fields must be
                    // exactly Text.
                    if (propertyType != SmartObjects.Client.PropertyType.Text && propertyType != SmartObjects.Client.PropertyType.Memo)
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Tests a SolriVoPart if it is a valid user or string parameter
        /// </summary>
        /// <param name="part">SolriVoPart</param>
        /// <returns>If the SolriVoPart is a valid user or string parameter</returns>
        protected bool IsValidUserOrStringPart(SolriVoPart part)
        {
            if (part is Design.UserFieldPart)
                return true;

            return this.IsValidStringPart(part);
        }

		#endregion

		#region Validation

		/// <summary>
		/// Validates that the textbox contains integer fields or is not visible
		/// </summary>
		/// <param name="txtBox">TextBox to validate</param>
		/// <param name="message">Message to display</param>
		/// <returns>If the input validates</returns>
		protected bool ValidateTextBoxHasIntegerTypeField(K2TextBox txtBox, String message)
		{
			// Exactly one part is required, so a literal mixed with a field, or an empty field,
			// fails.
			return this.ValidateControl(txt => txt.SolriVo.Parts.Count == 1
				&& this.IsValidIntegerPart(txt.SolriVo.Parts[0]),
				txtBox, message);
		}

		/// <summary>
		/// Validates that the textbox contains a date field or is not visible
		/// </summary>
		/// <param name="txtBox">TextBox to validate</param>
		/// <param name="message">Message to display</param>
		/// <returns>If the input validates</returns>
		protected bool ValidateTextBoxIsDate(K2TextBox txtBox, String message)
		{
			return this.ValidateControl(txt => txt.SolriVo.Parts.Count == 1
				&& this.IsValidDatePart(txt.SolriVo.Parts[0]),
				txtBox, message);
		}

		/// <summary>
		/// Validates that the textbox has multiple email fields or is not visible
		/// </summary>
		/// <param name="txtBox">TextBox to validate</param>
		/// <param name="message">Message to display</param>
		/// <returns>If the input validates</returns>
		protected bool ValidateTextBoxHasMultipleEmailTypeFields(K2TextBox txtBox, String message)
		{
			// Unlike the other checks, this one accepts any number of parts, so the whole field is
			// passed to IsEmail.
			return this.ValidateControl(txt => Validation.StandardValidation.IsEmail(txt.SolriVo),
				txtBox, message);
		}

		/// <summary>
		/// Validates that the textbox is not empty it is not visible
		/// </summary>
		/// <param name="txtBox">TextBox to validate</param>
		/// <param name="message">Message to display</param>
		/// <returns>If the input validates</returns>
		protected bool ValidateTextBoxIsNotEmpty(K2TextBox txtBox, String message)
		{
			return this.ValidateControl(TextBoxIsNotEmpty, txtBox, message);
		}

		/// <summary>
		/// Validates that the combobox is not empty it is not visible
		/// </summary>
		/// <param name="cmbBox">ComboBox to validate</param>
		/// <param name="message">Message to display</param>
		/// <returns>If the input validates</returns>
		protected bool ValidateComboBoxIsNotEmpty(K2ComboBox cmbBox, String message)
		{
			return this.ValidateControl(cmb => !String.IsNullOrEmpty(cmb.SolriVo.Text), cmbBox, message);
		}
		
		/// <summary>
        /// Validates a visible control, shows the message and marks the page invalid if the validation fails
        /// </summary>
        /// <returns>If the control is valid or not visible</returns>
        protected bool ValidateControl<T>(Predicate<T> validation, T control, String message) where T : FrameworkElement
        {
            // Hidden controls always pass, so a field hidden by the page's current mode cannot
            // block the wizard.
            if (!control.IsVisible || validation(control))
				return true;

			// Every failing control shows its own error; validation does not stop at the first
			// failure.
			this.ShowK2Error(control, message);
			this.IsValid = false;

			return false;
        }

		/// <summary>
		/// Marks the page as invalid if the result has not validated
		/// </summary>
		/// <param name="result">The validation result</param>
		protected void Validate(Boolean result)
		{
			// Only clears the flag, never sets it, so one failure keeps the page invalid for the
			// rest of the run.
			if (result)
				return;

			this.IsValid = false;
		}

		#endregion

		#region Methods that need to be overridden

		/// <summary>
		/// Is ran on deactivate, saves the values of the UI components
		/// </summary>
		public virtual void SaveData()
		{
		}

		/// <summary>
		/// Is ran on initialization when data is available, retrieves the data and sets it to the UI component
		/// </summary>
		public virtual void InitializeData()
		{
		}

		/// <summary>
		/// Performs wizard page specific validation to be implemented in decendant classes
		/// </summary>
		public virtual void DoValidation()
		{
		}

		/// <summary>
		/// Wrapper for protected on set plugin context.
		/// </summary>
		public void SetContext()
		{
			// Exposed so WizardPageManager can set context on pages it inserts at run time.
			this.OnSetPluginContext();
		}
		#endregion
	}
}
