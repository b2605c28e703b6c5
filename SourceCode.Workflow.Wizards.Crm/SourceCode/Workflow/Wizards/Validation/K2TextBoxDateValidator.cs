/*
 * Validates text box content as a date. K2TextBoxDateValidator supplies a DateValidator through
 * the base class's CreateValidator hook. DateValidator accepts only non-empty text that
 * DateTime.TryParse reads under the current culture.
 */
using System;
using SourceCode.Workflow.WizardFramework.Controls;

namespace SourceCode.Workflow.Wizards.Validation
{
    /// <summary>
    /// Validation class for System.DateTime fields
    /// </summary>
    public class K2TextBoxDateValidator : K2TextBoxValidator
    {
        public K2TextBoxDateValidator(K2TextBox control)
            : base(control)
        {
        }

        protected override ValueValidator CreateValidator()
        {
            return new DateValidator();
        }
    }

    public class DateValidator : ValueValidator
    {
        public override bool Validate(string value)
        {
            DateTime ignored;
            // Null or empty text fails, so this check also makes the field required; text such as
            // "abc" fails the parse.
            return !string.IsNullOrEmpty(value)
                && DateTime.TryParse(value, out ignored);
        }

        public override string ErrorMessage(string fieldName)
        {
            return string.Format("{0} is not a valid date.", fieldName);
        }
    }
}
