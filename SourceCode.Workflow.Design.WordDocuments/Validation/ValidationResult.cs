/*
 * Holds the outcome of one validation. The message constructor always marks failure, and the
 * parameterless one marks success with a null Message. The Prepend and Append methods wrap the
 * text, and a null Message formats as empty.
 */
namespace SourceCode.Workflow.Design.WordDocuments.Validation
{
    public class ValidationResult
    {
        public bool Succeeded
        {
            get;
            private set;
        }

        public string Message
        {
            get;
            private set;
        }

        public ValidationResult( string message )
        {
            Succeeded = false;
            Message = message;
        }

        public ValidationResult()
        {
            Succeeded = true;
        }

        public void PrependMessage( string prefix )
        {
            Message = string.Format( "{0}{1}", prefix, Message );
        }

        public void AppendMessage( string postfix )
        {
            Message = string.Format( "{0}{1}", Message, postfix );
        }        
    }//Class:End
}
