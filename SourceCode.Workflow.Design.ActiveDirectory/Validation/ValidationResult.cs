/*
 * Outcome of one validation: the parameterless constructor means success, the message constructor
 * means failure. Prepending and appending change only the message, never Succeeded; on a success
 * the null message formats as empty.
 */
namespace SourceCode.Workflow.Design.ActiveDirectory.Validation
{
    public class ValidationResult
    {
        public bool Succeeded { get; private set; }
        public string Message { get; private set; }

        public ValidationResult(string message)
        {
            Succeeded = false;
            Message = message;
        }

        public ValidationResult()
        {
            Succeeded = true;
        }

        public void PrependMessage(string prefix)
        {
            Message = string.Format("{0}{1}", prefix, Message);
        }

        public void AppendMessage(string postfix)
        {
            Message = string.Format("{0}{1}", Message, postfix);
        }
    }
}
