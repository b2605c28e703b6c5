namespace SourceCode.Workflow.Design.WordDocuments.Validation
{
    public class RequiredFieldValidator : IValidator
    {
        #region IValidator members

        /// <summary>
        /// Validates the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        public ValidationResult Validate( string value )
        {
            // Whitespace-only text such as " " counts as a value and passes.
            if ( !string.IsNullOrEmpty( value ) )
                return new ValidationResult();

            return new ValidationResult( string.Format( "Please enter a value." ) );
        }
        #endregion
    }//Class: End
}
