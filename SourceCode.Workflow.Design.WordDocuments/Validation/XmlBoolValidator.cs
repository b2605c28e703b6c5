/*
 * Accepts an empty value, any string bool.TryParse understands (case-insensitive true or false),
 * or the digits 1 and 0.
 */
namespace SourceCode.Workflow.Design.WordDocuments.Validation
{
    public class XmlBoolValidator : IValidator
    {
        #region IValidator members

        /// <summary>
        /// Validates the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        public ValidationResult Validate( string value )
        {
            if ( string.IsNullOrEmpty( value ) )
                return new ValidationResult();

            bool boolValue;
            // For "yes" TryParse fails and the value is neither "1" nor "0", so an error is
            // returned; "TRUE" and "0" pass.
            if ( !bool.TryParse( value, out boolValue ) && value != "1" && value != "0" )
                return new ValidationResult( string.Format( "The value '{0}' is not valid. Valid values are; 'true', 'false', 0, 1", value ) );


            return new ValidationResult();
        }
        #endregion
    }
}
