/*
 * Checks a string against a regular expression that is set in the constructor or through
 * RegularExpression. Null or empty input passes, so this validator only judges values that were
 * actually entered.
 */
using System.Text.RegularExpressions;

namespace SourceCode.Workflow.Design.WordDocuments.Validation
{
    public class FormatValidator : IValidator
    {
        private Regex _regex;
        public FormatValidator( string regex )
        {
            _regex = new Regex( regex );
        }

        /// <summary>
        /// Leaves _regex null, so Validate reports that no expression is set until
        /// RegularExpression is assigned.
        /// </summary>
        public FormatValidator()
        {

        }

        public string RegularExpression
        {
            get { return _regex.ToString(); }
            set { _regex = new Regex( value ); }
        }

        #region IValidator members

        public ValidationResult Validate( string value )
        {
            if ( _regex == null )
                return new ValidationResult( "The RegularExpression property is not set." );

            // IsMatch searches anywhere in the value unless the pattern is anchored, so the
            // pattern \d+ accepts "a1".
            if ( string.IsNullOrEmpty( value ) || _regex.IsMatch( value ) )
                return new ValidationResult();

            return new ValidationResult( string.Format( "The value '{0}' is not in the valid format.", value ) );
        }

        #endregion
    }//class:End
}
