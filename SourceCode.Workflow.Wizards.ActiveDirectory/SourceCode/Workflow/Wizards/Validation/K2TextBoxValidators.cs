/*
 * Binds text-box fields to validation rules. The abstract K2TextBoxValidator holds the control and
 * builds its IValidator once through the subclass's CreateValidator. It checks only fields made
 * purely of value parts. Each subclass supplies a different rule, such as email format, required
 * field, delimited list, date or XML boolean. TypedK2TextBoxValidator and
 * K2TextBoxXmlBoolValidator extend Validate with a type check or a normalisation step after the
 * base check.
 */
using System;
using SourceCode.SmartObjects.Client;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.ActiveDirectory.Validation;
using SourceCode.Workflow.Design.Common.Extensions;
using SourceCode.Workflow.Wizards.ActiveDirectory.Resources;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.Wizards.Common.Extensions;

namespace SourceCode.Workflow.Wizards.Validation
{
    public class K2TextBoxAdIdentitiyValidator : K2TextBoxValidator
    {
        public K2TextBoxAdIdentitiyValidator(K2TextBox control)
            : base(control)
        {
        }

        protected override IValidator CreateValidator()
        {
            return new AdIdentitiyValidator();
        }
    }

    public class K2TextBoxEmailValidator : K2TextBoxValidator
    {
        private const string EmailRegex = "^([0-9a-zA-Z]([-.\\w]*[0-9a-zA-Z])*@([0-9a-zA-Z][-\\w]*[0-9a-zA-Z]\\.)+[a-zA-Z]{2,9})$";
        
        public K2TextBoxEmailValidator(K2TextBox control)
            : base(control)
        {
        }

        protected override IValidator CreateValidator()
        {
            return new FormatValidator(EmailRegex);
        }
    }

    public class K2TextBoxSmartPropertyValidator : K2TextBoxValidator
    {
        /// <summary>
        /// The property whose rules SmartPropertyValidator applies; it is passed through unchanged.
        /// </summary>
        private SmartProperty _smartProperty;
        public K2TextBoxSmartPropertyValidator(K2TextBox control, SmartProperty smartProperty)
            : base(control)
        {
            _smartProperty = smartProperty;
        }

        protected override IValidator CreateValidator()
        {
            return new SmartPropertyValidator(_smartProperty);
        }
    }

    public abstract class TypedK2TextBoxValidator : K2TextBoxValidator
    {
        public Type ValidationType { get; private set; }

        protected TypedK2TextBoxValidator(K2TextBox control, Type validationType)
            : base(control)
        {
            ValidationType = validationType;
        }

        /// <summary>
        /// A failed base check is returned as is; otherwise the field must also be of
        /// ValidationType. For the date validator a failure gives, for example, The value 'x' is
        /// not a valid DateTime.
        /// </summary>
        public override ValidationResult Validate()
        {
            var result = base.Validate();
            if (!result.Succeeded)
            {
                return result;
            }
            var retVal = new ValidationResult();
            if (!Control.SolriVo.IsTypeOf(ValidationType))
            {
                retVal = new ValidationResult(string.Format("The value '{0}' is not a valid {1}.", ((SolriVoPart)Control.SolriVo).Text, ValidationType.Name));
            }
            return retVal;
        }
    }

    public class K2TextBoxDelimitedValuesValidator : K2TextBoxValidator
    {
        /// <summary>
        /// Set only by the three-argument constructor; null selects the DelimitedValuesValidator
        /// overload that takes no item validator.
        /// </summary>
        public IValidator ItemValidator { get; private set; }
        readonly char _delimiter;

        public K2TextBoxDelimitedValuesValidator(K2TextBox control, char delimiter)
            : base(control)
        {
            _delimiter = delimiter;
        }

        public K2TextBoxDelimitedValuesValidator(K2TextBox control, char delimiter, IValidator itemValidator)
            : this(control, delimiter)
        {
            ItemValidator = itemValidator;
        }

        protected override IValidator CreateValidator()
        {
            return ItemValidator == null
                ? new DelimitedValuesValidator(_delimiter)
                : new DelimitedValuesValidator(_delimiter, ItemValidator);
        }
    }

    public class K2TextBoxFormatValidator : K2TextBoxValidator
    {
        /// <summary>
        /// The pattern handed to FormatValidator when the validator is first built.
        /// </summary>
        private string _regex;

        public K2TextBoxFormatValidator(K2TextBox control, string regex)
            : base(control)
        {
            _regex = regex;
        }

        protected override IValidator CreateValidator()
        {
            return new FormatValidator(_regex);
        }
    }

    public class K2TextBoxRequiredFieldValidator : K2TextBoxValidator
    {
        public K2TextBoxRequiredFieldValidator(K2TextBox control)
            : base(control)
        {
        }

        protected override IValidator CreateValidator()
        {
            return new RequiredFieldValidator();
        }
    }

    public class K2TextBoxXmlBoolValidator : K2TextBoxValidator
    {
        public K2TextBoxXmlBoolValidator(K2TextBox txtBox)
            : base(txtBox)
        {
        }

        protected override IValidator CreateValidator()
        {
            return new XmlBoolValidator();
        }

        public override ValidationResult Validate()
        {
            // A valid value-only entry is lowercased in place, so for example True becomes true.
            var result =  base.Validate();

            if (result.Succeeded && Control.SolriVo.IsOnlyValueTypes())
            {
                // Rebuilding the field drops any non-value parts. Only value-only fields are
                // rebuilt, so nothing else is lost.
                Control.SolriVo = new SolriVo(new SolriVoPart[] {new ValueTypePart(Control.DesignTimeValue.ToLower())});
            }

            return result;
        }
    }

    public class K2TextBoxDateValidator : TypedK2TextBoxValidator
    {
        /// <summary>
        /// DateValidator checks the text first, then the TypedK2TextBoxValidator step requires the
        /// field to be of type DateTime.
        /// </summary>
        public K2TextBoxDateValidator(K2TextBox control)
            : base(control, typeof(DateTime))
        {
        }

        protected override IValidator CreateValidator()
        {
            return new DateValidator();
        }
    }

    public abstract class K2TextBoxValidator
    {
        private IValidator _validator;

        protected abstract IValidator CreateValidator();

        protected K2TextBoxValidator(K2TextBox control)
        {
            this.Control = control;
        }

        public K2TextBox Control { get; private set; }
        /// <summary>
        /// Created on first access and then cached. CreateValidator therefore runs after the
        /// subclass constructor has stored its arguments, and normally runs just once.
        /// </summary>
        public IValidator Validator
        {
            get
            {
                if (this._validator == null)
                {
                    this._validator = this.CreateValidator();
                }
                return this._validator;
            }
        }

        /// <summary>
        /// A missing control fails with a message. Fields containing anything other than value
        /// parts are not checked and get a default ValidationResult; only pure values have their
        /// text passed to the validator.
        /// </summary>
        public virtual ValidationResult Validate()
        {
            if (Control == null)
            {
                return new ValidationResult("Control is not set.");
            }
            var retVal = new ValidationResult();
            if (Control.SolriVo.IsOnlyValueTypes())
            {
                retVal = Validator.Validate(Control.SolriVo.Text);
            }
            return retVal;
        }
    }
}
