/*
 * Validates a string entered for a SmartObject property by combining a type-specific check with a
 * validator named in the property's service metadata. Date and boolean values are checked first
 * and stop on failure; a metadata validator, created by class name through ValidatorFactory, then
 * runs when the validationClass element exists. Multi-value properties instead go through a
 * ';'-separated list check, with the metadata validator applied to each item. A FormatValidator
 * named in metadata takes its pattern from the regularExpression element.
 */
using SourceCode.SmartObjects.Client;
using SourceCode.Workflow.Design.Common.Extensions;

namespace SourceCode.Workflow.Design.ActiveDirectory.Validation
{
    public class SmartPropertyValidator : IValidator
    {
        private const string ValidationClass = "validationClass";
        private const string RegularExpression = "regularExpression";

        private SmartProperty _smartProperty;

        public SmartPropertyValidator(SmartProperty smartProperty)
        {
            _smartProperty = smartProperty;

            // Read once here; metadata changes after construction are not seen.
            HasValidationMetaData = _smartProperty.Metadata.ServiceElements.ContainsKey(ValidationClass);
        }

        public bool HasValidationMetaData { get; private set; }

        public ValidationResult Validate(string value)
        {
            var result = new ValidationResult();

            // Types other than these three skip the type check and count as succeeded so far.
            switch (_smartProperty.Type)
            {
                case SourceCode.SmartObjects.Client.PropertyType.DateTime:
                    result = new DateValidator().Validate(value);
                    break;
                case SourceCode.SmartObjects.Client.PropertyType.Bool:
                    result = new XmlBoolValidator().Validate(value);
                    break;
                case SourceCode.SmartObjects.Client.PropertyType.MultiValue:
                    // Returns directly because MultivalueValidation applies the metadata validator
                    // itself, per item.
                    return MultivalueValidation(value);
            }

            if (!result.Succeeded)
            {
                return result;
            }

            if (HasValidationMetaData)
            {
                return MetaDataValidation(value);
            }

            return result;
        }

        private ValidationResult MetaDataValidation(string value)
        {
            var validator = ValidatorFactory.MakeValidator(_smartProperty.Metadata.ServiceElements[ValidationClass].Value);

            // The comparison is on the exact type, so only FormatValidator itself gets the
            // regularExpression element; subclasses such as AdIdentitiyValidator keep their own
            // pattern.
            if (validator.GetType() == typeof(FormatValidator))
            {
                if (_smartProperty.Metadata.ServiceElements.ContainsKey(RegularExpression))
                {
                    ((FormatValidator)validator).RegularExpression = _smartProperty.Metadata.ServiceElements[RegularExpression].Value;
                }
                else
                { 
                    return new ValidationResult(string.Format("SmartObject property '{0}' does not have a regular expression specified.", _smartProperty.Name));
                }
            }

            return validator.Validate(value);
        }

        private ValidationResult MultivalueValidation(string value)
        {
            if (HasValidationMetaData)
            {
                var validator = ValidatorFactory.MakeValidator(_smartProperty.Metadata.ServiceElements[ValidationClass].Value);

                if (validator.GetType() == typeof(FormatValidator))
                {
                    if (_smartProperty.Metadata.ServiceElements.ContainsKey(RegularExpression))
                    {
                        ((FormatValidator)validator).RegularExpression = _smartProperty.Metadata.ServiceElements[RegularExpression].Value;
                    }
                    else
                    {
                        return new ValidationResult(string.Format("SmartObject property '{0}' does not have a regular expression specified.", _smartProperty.Name));
                    }
                }

                return new DelimitedValuesValidator(';', validator).Validate(value);
            }
            
            // Without metadata only empty items are rejected, e.g. "a;;b" fails while "a;b"
            // passes.
            return new DelimitedValuesValidator(';').Validate(value);
        }
    }
}
