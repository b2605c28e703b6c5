/*
 * Passes any string DateTime.TryParse accepts under the current culture; null, empty or unparsable
 * text fails with a message quoting it.
 */
using System;

namespace SourceCode.Workflow.Design.ActiveDirectory.Validation
{
    public class DateValidator : IValidator
    {
        public ValidationResult Validate(string value)
        {
            DateTime date;

            if (DateTime.TryParse(value, out date))
            {
                return new ValidationResult();
            }

            return new ValidationResult(string.Format("The value '{0}' is not a valid date.", value));
        }
    }
}
