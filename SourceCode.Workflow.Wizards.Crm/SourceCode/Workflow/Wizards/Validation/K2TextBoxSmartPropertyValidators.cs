using System;
using SourceCode.Workflow.WizardFramework.Controls;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.SmartObjects.Client;

namespace SourceCode.Workflow.Wizards.Validation
{
    /// <summary>
    /// Provides validation metadata for a <see cref="SmartProperty"/>
    /// </summary>
    public class SmartPropertyValidationMetadata
    {
        #region Fields

        private SmartProperty _smartProperty;

        #endregion 

        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="SmartPropertyValidationMetadata"/> class.
        /// </summary>
        /// <param name="smartProperty">The smart property.</param>
        public SmartPropertyValidationMetadata(SmartProperty smartProperty)
        {
            _smartProperty = smartProperty;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets a value indicating whether the field has validation metadata.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance has validation meta data; otherwise, <c>false</c>.
        /// </value>
        public bool HasValidationMetaData
        {
            get
            {
                // More than one service element is taken to mean validation metadata is present.
                return _smartProperty.Metadata.ServiceElements.Count > 1;
            }
        }

        #endregion
    }

public class K2TextBoxXmlBoolValidator : K2TextBoxValidator
{
    /// <summary>
    /// Initializes a new instance of the <see cref="K2TextBoxXmlBoolValidator"/> class.
    /// </summary>
    /// <param name="txtBox">The text box.</param>
  public K2TextBoxXmlBoolValidator(K2TextBox txtBox)
    : base(txtBox)
  { 
  }

    /// <summary>
    /// Creates the validator.
    /// </summary>
    /// <returns></returns>
  protected override ValueValidator CreateValidator()
  {
      return new XmlBoolValidator();
  }

  /// <summary>
  /// Validates this instance.
  /// </summary>
  /// <returns></returns>
  public override bool Validate()
  {
      // Only a value that passes the bool check is written back to the control's field.
      bool valid = base.Validate();
      
      if (valid)
      {
          // The value is lower-cased so "True" and "False" are stored as "true" and "false"; "1"
          // and "0" are unchanged.
          Control.SolriVo = new SolriVo(
              new ValueTypePart(Control.DesignTimeValue.ToLower())
              );
      }

      return valid;
  }
}

public class XmlBoolValidator : ValueValidator
{
    /// <summary>
    /// Determines whether the specified value is an XML valid bool.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns>
    /// 	<c>true</c> if the specified value is an XML valid bool; otherwise, <c>false</c>.
    /// </returns>
    /// <remarks>String values are: True, true, False, false </remarks>
    /// <remarks>Numeric values are: 1, 0</remarks>
    public override bool Validate(string value)
    {
        // An empty value counts as valid, so this does not make the field required.
        if (string.IsNullOrEmpty(value))
            return true;

        bool result;
        if (bool.TryParse(value, out result))
            return true;

        // Besides what bool.TryParse accepts, only the exact strings "1" and "0" are allowed.
        return (value == "1" || value == "0");
    }

    /// <summary>
    /// Errors the message.
    /// </summary>
    /// <param name="fieldName">Name of the field.</param>
    /// <returns></returns>
    public override string ErrorMessage(string fieldName)
    {
        return string.Format("{0} is not valid. Valid values are; 'true', 'false', 0, 1", fieldName);
    }
    
}
}
