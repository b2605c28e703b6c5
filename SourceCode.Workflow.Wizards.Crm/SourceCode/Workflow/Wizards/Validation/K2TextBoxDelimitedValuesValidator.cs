/*
 * Validates a text box holding values separated by one delimiter character. The text is split,
 * each item is checked by an optional item validator, and the list is rejected if any item is
 * empty. ErrorMessage depends on the most recent Validate call, so it must be called afterwards.
 */
using System;
using System.Linq;
using SourceCode.Workflow.WizardFramework.Controls;

namespace SourceCode.Workflow.Wizards.Validation
{ 
    /// <summary>
    /// Validation class for text box fields containing a delimited list of 
    /// string values. 
    /// </summary>
    public class K2TextBoxDelimitedValuesValidator : K2TextBoxValidator
    {
        private readonly char _delimiter;
        /// <summary>
        /// Set only by the three-argument constructor; when null, items are checked only for being
        /// empty.
        /// </summary>
        public ValueValidator ItemValidator { get; private set; }
        
        public K2TextBoxDelimitedValuesValidator(K2TextBox control, char delimiter)
            : base(control)
        {
            _delimiter = delimiter;
        }

        public K2TextBoxDelimitedValuesValidator(K2TextBox control, char delimiter, ValueValidator itemValidator)
            : this(control, delimiter)
        {
            ItemValidator = itemValidator;
        }

        protected override ValueValidator CreateValidator()
        {
            return (ItemValidator == null)
                ? (ValueValidator)new DelimitedValuesValidator(_delimiter)
                : (ValueValidator)new DelimitedValuesValidator(_delimiter, ItemValidator);
        }
    }

    public class DelimitedValuesValidator : ValueValidator
    {
        private readonly char _delimiter;
        private readonly ValueValidator _itemValidator;
        /// <summary>
        /// Records the first item rejected by the item validator in the latest Validate call, and
        /// is reset at its start.
        /// </summary>
        private string _invalidValue;

        public DelimitedValuesValidator(char delimiter)
        {
            _delimiter = delimiter;
        }

        public DelimitedValuesValidator(char delimiter, ValueValidator validator)
            : this(delimiter)
        {
            _itemValidator = validator;
        }

        public override bool Validate(string value)
        {
            _invalidValue = string.Empty;
            // A null value throws here. With ',' the text "a,,b" splits into "a", "" and "b"; a
            // trailing "a," gives a final empty item.
            string[] items = value.Split(_delimiter);

            // The item validator runs before the empty-item check. If it rejects an empty item,
            // _invalidValue stays empty, so ErrorMessage falls back to the generic list message.
            if (_itemValidator != null)
            {
                foreach (var v in items)
                {
                    if (!_itemValidator.Validate(v))
                    {
                        _invalidValue = v;
                        return false;
                    }
                }
            }

            // Rejects any empty item; an empty input splits into one empty item and so fails.
            return items.Count(v => v == string.Empty) <= 0;
        }

        public override string ErrorMessage(string fieldName)
        {
            // Uses the item validator's wording, with "The value 'x'" as the field name, only when
            // a specific non-empty item failed.
            return (string.IsNullOrEmpty(_invalidValue) == false && _itemValidator != null)
                ? _itemValidator.ErrorMessage(string.Format("The value '{0}'", _invalidValue))
                : string.Format("{0} should be a list of values separated by {1}", fieldName, _delimiter);
        }
    }
}
