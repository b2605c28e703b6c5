/*
 * One check over a string, reporting success or a failure message.
 */
namespace SourceCode.Workflow.Design.ActiveDirectory.Validation
{
    public interface IValidator
    {
        ValidationResult Validate(string value);
    }
}
