/*
 * Checks that a string parses as an absolute Uri with an http or https scheme and with no
 * forbidden characters in its query. Each outcome is reported as a ValidationResult.
 */
using System;
using System.Text.RegularExpressions;

namespace SourceCode.Workflow.Design.WordDocuments.Validation
{
    public class UrlValidator : IValidator
    {
        #region IValidator members
        /// <summary>
        /// Validates the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        public ValidationResult Validate( string value )
        {
            // The catch covers everything in the try block, so a null, relative or unparsable
            // value gives the "not a valid url" message.
            try
            {
                Uri uri = new Uri( value );
                if ( !this.EvaluateUrlSchemeExpression( uri.Scheme ) )
                {
                    return new ValidationResult( string.Format( "'{0}' is not a valid scheme.", uri.Scheme ) );
                }
                else if ( this.EvaluateUrlQueryStringExpression( uri.Query ) )
                {
                    return new ValidationResult( string.Format( "'{0}' is not a valid query string.", uri.Query ) );
                }
            }
            catch
            {
                return new ValidationResult( string.Format( "'{0}' is not a valid url.", value ) );
            }

            return new ValidationResult();
        }


        /// <summary>
        /// A length of 4 or 5 together with containing HTTP or HTTPS means the scheme equals http
        /// or https, compared without regard to case.
        /// </summary>
        private bool EvaluateUrlSchemeExpression( string expression )
        {
            // Scheme can only be 'http' (4 chars) or 'https' (5 chars)
            if ( expression.Length == 4 && expression.ToUpper().IndexOf( @"HTTP" ) != -1 )
                return true;
            else if ( expression.Length == 5 && expression.ToUpper().IndexOf( @"HTTPS" ) != -1 )
                return true;
            else
                return false;
        }

        private bool EvaluateUrlQueryStringExpression( string expression )
        {
            string[] characters = { @"\*", @"""", @"<", @">", @"{", @"}" };
            // Uri.Query includes the leading "?" when a query is present. An empty query, or one
            // that starts with an underscore, ends with a dot or contains "..", returns false
            // before the character scan and is accepted.
            if
                (
                    expression.Length == 0 ||
                    expression.StartsWith( "_" ) ||
                    expression.EndsWith( "." ) ||
                    expression.IndexOf( ".." ) != -1
                )
                return false;
            else
            {
                // Each entry is used as a regex pattern, and the backslash in the first entry
                // makes it match a literal asterisk. For "?a=<b" the "<" entry matches and the
                // method returns true.
                foreach ( string x in characters )
                {
                    Regex re = new Regex( x.ToString(), RegexOptions.IgnoreCase );
                    Match m = re.Match( expression );

                    if ( m.Success )
                        return true;
                }
            }
            return false;
        }

        #endregion
    }//Class:End
}
