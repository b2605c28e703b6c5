/*
 * Validates text against a regular expression given to the constructor or set later through
 * RegularExpression, which is how parameterless instances get their pattern.
 */
using System.Text.RegularExpressions;

namespace SourceCode.Workflow.Design.ActiveDirectory.Validation
{
    public class FormatValidator : IValidator
    {
        private Regex _regex;

        public FormatValidator(string regex)
        {
            _regex = new Regex(regex);
        }

        public FormatValidator() { }

        public string RegularExpression
        {
            get { return _regex.ToString(); }
            set { _regex = new Regex(value); }
        }

        public ValidationResult Validate(string value)
        {
            if (_regex == null)
            {
                return new ValidationResult("The RegularExpression property is not set.");
            }

            // Null or empty text always passes, leaving presence checks to RequiredFieldValidator;
            // IsMatch succeeds on a match anywhere unless the pattern is anchored.
            if (string.IsNullOrEmpty(value) || _regex.IsMatch(value))
            { 
                return new ValidationResult();
            }

            return new ValidationResult(string.Format("The value '{0}' is not in the valid format.", value));
        }
    }
}
