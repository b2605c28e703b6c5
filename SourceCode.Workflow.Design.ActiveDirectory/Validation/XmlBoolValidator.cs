/*
 * Accepts null or empty text, anything bool.TryParse reads as true or false, and exactly "1" or
 * "0"; other text fails with a message listing the accepted values.
 */
namespace SourceCode.Workflow.Design.ActiveDirectory.Validation
{
    public class XmlBoolValidator : IValidator
    {
        public ValidationResult Validate(string value)
        {
            if (!string.IsNullOrEmpty(value))
            { 
                bool test;

                if (bool.TryParse(value, out test) || value == "1" || value == "0")
                { 
                    return new ValidationResult();
                }

                return new ValidationResult(string.Format("The value '{0}' is not valid. Valid values are; 'true', 'false', 0, 1", value));
            }

            return new ValidationResult();
        }
    }
}
