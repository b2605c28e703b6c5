/*
 * Checks one string value and reports the outcome as a ValidationResult.
 */
namespace SourceCode.Workflow.Design.WordDocuments.Validation
{
    public interface IValidator
    {
        ValidationResult Validate(string value);
    }
}
