using System;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.WizardFramework.Controls;
using Microsoft.Crm.Sdk.Metadata;

namespace SourceCode.Workflow.Wizards.Validation
{
    /// <summary>
    /// Abstract base class for all validators for K2 Text Box fields.
    /// </summary>
    public abstract class K2TextBoxValidator 
    {
        /// <summary>
        /// Created lazily on first use and then reused, so per-validation state such as a failing
        /// item persists between calls.
        /// </summary>
        private ValueValidator _validator;

        /// <summary>
        /// Creates the custom <see cref="ValueValidator"/> instance for
        /// this K2 Text Box
        /// </summary>
        /// <returns></returns>
        protected abstract ValueValidator CreateValidator();

        protected K2TextBoxValidator(K2TextBox control)
        {
            Control = control;
        }

        public K2TextBox Control
        {
            get;
            private set;
        }

        public ValueValidator Validator
        {
            get
            {
                if (_validator == null)
                {
                    _validator = CreateValidator();
                }
                return _validator;
            }
        }

        /// <summary>
        /// Validates the <see cref="K2TextBox.DesignTimeValue"/> based on the Validator class.
        /// </summary>
        /// <returns>True if validation succeeds, otherwise false</returns>
        public virtual bool Validate()
        {
            // Without a control there is nothing to read, so validation fails rather than
            // throwing.
            return (Control == null) 
                ? false
                : Validator.Validate(Control.DesignTimeValue);
        }

        /// <summary>
        /// Returns the error message of the Validator for the given field.
        /// </summary>
        /// <returns>Error message as a string</returns>
        public virtual string ErrorMessage(string fieldName)
        {
            return Validator.ErrorMessage(fieldName);
        }

        /// <summary>
        /// Only Boolean and DateTime attributes get a typed check; every other CRM attribute type
        /// just has to be non-empty.
        /// </summary>
        public static K2TextBoxValidator FromAttributeMetadata(K2TextBox control, AttributeMetadata metadata)
        {
            // AttributeType.Value is read directly, so the metadata must have its attribute type
            // set.
            switch (metadata.AttributeType.Value)
            {
                case AttributeType.Boolean:
                    return new K2TextBoxXmlBoolValidator(control);
                case AttributeType.DateTime:
                    return new K2TextBoxDateValidator(control);
                default:
                    return new K2TextBoxRequiredFieldValidator(control);
            }
        }
    }

    /// <summary>
    /// Encapsulates the validation functionality for TextBox fields
    /// </summary>
    public abstract class ValueValidator
    {
        public abstract bool Validate(string value);
        public abstract string ErrorMessage(string fieldName);
    }
}
