using System;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Wizards.Common
{
	/// <summary>
	/// The validations of the base page that 009 and 045 call and 056's <c>WizardPages/BasePage.cs</c> does not hold.
	/// </summary>
	public partial class BasePage
	{
		/// <summary>
		/// Validates that a typed integer lies within min..max; a field part (value known only at
		/// run time) passes.
		/// </summary>
		protected bool ValidateTextBoxHasIntegerInRange(K2TextBox txtBox, String message, int min, int max)
		{
			int value;
			return this.ValidateControl(txt => txt.SolriVo.Parts.Count == 1
				&& (!(txt.SolriVo.Parts[0] is Design.ValueTypePart)
					|| (int.TryParse(txt.SolriVo.Parts[0].Text, out value) && value >= min && value <= max)),
				txtBox, message);
		}

		/// <summary>
		/// Validates the textbox as the two-argument form does; gives back the date the value
		/// holds when it is one literal date, and null otherwise (fields have no date yet).
		/// </summary>
		protected DateTime? ValidateTextBoxIsDate(K2TextBox txtBox, SolriVo value, String message)
		{
			DateTime date;
			if (!this.ValidateTextBoxIsDate(txtBox, message) || value == null || value.Parts.Count != 1 || !(value.Parts[0] is Design.ValueTypePart))
				return null;
			return DateTime.TryParse(value.Parts[0].Text, out date) ? date : (DateTime?)null;
		}
	}
}
