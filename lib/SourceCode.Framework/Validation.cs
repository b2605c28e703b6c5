using System.Collections.ObjectModel;

namespace SourceCode.Framework
{
    /// <summary>A problem found on a persistable object; an error or, when IsError is false, a warning.</summary>
    public class ValidationError
    {
        public ValidationError(string message, PersistableObject source)
            : this(message, true, source)
        {
        }

        public ValidationError(string message, bool isError, PersistableObject source)
        {
            Message = message;
            IsError = isError;
            Source = source;
        }

        public string Message { get; private set; }
        public bool IsError { get; private set; }
        public PersistableObject Source { get; private set; }

        public override string ToString()
        {
            return Message;
        }
    }
}

namespace SourceCode.Framework.Collections
{
    /// <summary>The problems found by a validation.</summary>
    public class ValidationErrorCollection : Collection<ValidationError>
    {
    }
}
