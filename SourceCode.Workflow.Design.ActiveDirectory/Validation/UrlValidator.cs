/*
 * Accepts an absolute http or https URL whose query string has none of a small set of disallowed
 * characters. Any exception while parsing, as with null or relative input, becomes an invalid-url
 * message.
 */
using System.Text.RegularExpressions;
using System;

namespace SourceCode.Workflow.Design.ActiveDirectory.Validation
{
    public class UrlValidator : IValidator
    {
        public ValidationResult Validate(string value)
        {
            try
            {
                Uri uriResult = new Uri(value);

                if (!EvaluateUrlSchemeExpression(uriResult.Scheme))
                {
                    return new ValidationResult(string.Format("'{0}' is not a valid scheme.", uriResult.Scheme));
                }

                // A true result means the query was rejected; Uri.Query includes the leading '?'
                // and is empty when there is no query.
                if (EvaluateUrlQueryStringExpression(uriResult.Query))
                {
                    return new ValidationResult(string.Format("'{0}' is not a valid query string.", uriResult.Query));
                }

            }
            catch
            {
                return new ValidationResult(string.Format("'{0}' is not a valid url.", value));
            }

            return new ValidationResult();
        }

        private bool EvaluateUrlSchemeExpression(string expression)
        {
            // Length plus a case-insensitive search lets only http and https pass, e.g. "HTTPX"
            // has length 5 but lacks "HTTPS".
            if ((expression.Length == 4) && (expression.ToUpper().IndexOf("HTTP") != -1))
            {
                return true;
            }
            else if ((expression.Length == 5) && (expression.ToUpper().IndexOf("HTTPS") != -1))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private bool EvaluateUrlQueryStringExpression(string expression)
        {
            // These are regex patterns, so the asterisk is escaped while the others match
            // literally.
            string[] invalidCharacters = { @"\*", "\"", "<", ">", "{", "}" };

            // An empty query returns false, which Validate treats as acceptable.
            if ((expression.Length == 0) ||
                                (expression.StartsWith("_")) ||
                                (expression.EndsWith(".")) ||
                                (expression.IndexOf("..") != -1))
            {
                return false;
            }

            foreach (var item in invalidCharacters)
            {
                var urlRegEx = new Regex(item.ToString(), RegexOptions.IgnoreCase);

                if (urlRegEx.Match(expression).Success)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
