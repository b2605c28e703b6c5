/*
 * Validates a text box against a regular expression supplied when the validator is created. Empty
 * or null text always passes, so a separate required check is needed to reject blanks.
 */
using System.Text.RegularExpressions;
using SourceCode.Workflow.WizardFramework.Controls;

namespace SourceCode.Workflow.Wizards.Validation
{
    /// <summary>
    /// Validation class for fields that should be in a certain string format.
    /// </summary>
    public class K2TextBoxFormatValidator : K2TextBoxValidator
    {
        private string _regex;
        
        public K2TextBoxFormatValidator(K2TextBox control, string regex)
            : base (control)
        {
            _regex = regex;
        }

        protected override ValueValidator CreateValidator()
        {
            return new FormatValidator(_regex);
        }
    }

    public class FormatValidator : ValueValidator
    {
        private readonly Regex _regex;

        public FormatValidator(string regex)
        {
            // An invalid pattern throws ArgumentException here, which happens when the base class
            // first builds its validator, not when this wrapper is constructed.
            _regex = new Regex(regex);
        }

        public override bool Validate(string value)
        {
            // IsMatch finds a match anywhere in the text unless the pattern is anchored; for
            // example, \d+ accepts "ab1".
            return string.IsNullOrEmpty(value) || _regex.IsMatch(value);
        }

        public override string ErrorMessage(string fieldName)
        {
            return string.Format("{0} is not in the valid format.", fieldName);
        }
    }
}
