using SourceCode.Workflow.Design.WordDocuments.Validation;

namespace SourceCode.Workflow.Wizards.Validation
{
	using WizardFramework;
    using SourceCode.Workflow.WizardFramework.Controls;

	#region K2TextBoxFormatValidator

	/// <summary>
	/// Validator to make sure the text box containts a string matching the format.
	/// </summary>
	public class K2TextBoxFormatValidator : K2TextBoxValidator
	{
		/// <summary>
		/// The regular expression.
		/// </summary>
		private string _regex;

		/// <summary>
		/// Initializes a new instance of the <see cref="K2TextBoxFormatValidator"/> class.
		/// </summary>
		/// <param name="control">The textbox to validate.</param>
		/// <param name="regex">The format to use.</param>
        public K2TextBoxFormatValidator(K2TextBox control, string regex): base(control)
		{
			// The pattern is stored as given; it is first used when CreateValidator builds the
			// FormatValidator.
			_regex = regex;
		}

		/// <summary>
		/// Creats the validator.
		/// </summary>
		/// <returns>Format validator.</returns>
		protected override IValidator CreateValidator()
		{
			return new FormatValidator(_regex);
		}
	}

	#endregion
}
