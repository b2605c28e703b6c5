/*
 * Fails only on null or empty text with a prompt to enter a value; text of only spaces passes.
 */
namespace SourceCode.Workflow.Design.ActiveDirectory.Validation
{
    public class RequiredFieldValidator : IValidator
    {
        public ValidationResult Validate(string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                return new ValidationResult();
            }

            return new ValidationResult(string.Format("Please enter a value."));
        }
    }
}
