/*
 * Splits a string on one delimiter and fails on the first item an optional item validator rejects,
 * or on any empty item.
 */
using System.Linq;

namespace SourceCode.Workflow.Design.ActiveDirectory.Validation
{
    public class DelimitedValuesValidator : IValidator
    {
        private readonly char _delimiter;
        private readonly IValidator _itemValidator;
        private string _invalidValue;

        public DelimitedValuesValidator(char delimiter)
        {
            _delimiter = delimiter;
        }

        public DelimitedValuesValidator(char delimiter, IValidator validator)
            : this(delimiter)
        {
            _itemValidator = validator;
        }

        public ValidationResult Validate(string value)
        {
            _invalidValue = string.Empty;

            // value must not be null; items are not trimmed, so spaces stay part of each item.
            var values = value.Split(_delimiter);

            if (_itemValidator != null)
            {
                foreach (var v in values)
                {
                    var result = _itemValidator.Validate(v);

                    if (!result.Succeeded)
                    {
                        _invalidValue = v;

                        return new ValidationResult(result.Message);
                    }
                }
            }

            // Empty items come from doubled, leading or trailing delimiters or an empty input:
            // with ';' the text "a;;b" gives "a", "", "b" and fails here even when the item
            // validator accepted the empty string.
            if (values.Count(v => v == string.Empty) > 0)
            {
                return new ValidationResult(string.Format("List of values should be separated by '{0}'", _delimiter));
            }

            return new ValidationResult();
        }
    }
}
