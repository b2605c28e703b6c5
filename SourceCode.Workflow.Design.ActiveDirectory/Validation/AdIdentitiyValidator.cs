/*
 * Accepts an optional lowercase domain with backslash, then a name free of reserved characters.
 */
namespace SourceCode.Workflow.Design.ActiveDirectory.Validation
{
    public class AdIdentitiyValidator : FormatValidator
    {
        private const string IdRegex = @"^(([a-z][a-z0-9.-]+)\\)?(?!\x20+)([^\\/""[\]:|<>+=;,?*@]+)$";

        public AdIdentitiyValidator() : base(IdRegex) { }
    }
}
