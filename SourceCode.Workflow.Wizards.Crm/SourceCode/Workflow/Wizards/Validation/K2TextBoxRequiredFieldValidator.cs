using SourceCode.Workflow.WizardFramework.Controls;

namespace SourceCode.Workflow.Wizards.Validation
{
    /// <summary>
    /// Assert the field is not empty (null or empty string).
    /// </summary>
    public class K2TextBoxRequiredFieldValidator : K2TextBoxValidator
    {
        public K2TextBoxRequiredFieldValidator(K2TextBox control)
            : base(control)
        { }

        protected override ValueValidator CreateValidator()
        {
            return new RequiredFieldValidator();
        }
    }

    /// <summary>
    /// Validation class for required string fields
    /// </summary>
    public class RequiredFieldValidator : ValueValidator
    {
        public override bool Validate(string value)
        {
            // Null and the empty string both fail; whitespace-only text passes.
            return string.IsNullOrEmpty(value) == false;
        }

        public override string ErrorMessage(string fieldName)
        {
            return string.Format("Please enter a value for {0}", fieldName);
        }
    }
}
