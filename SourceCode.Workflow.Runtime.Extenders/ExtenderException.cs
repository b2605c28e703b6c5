using System;
using System.Runtime.Serialization;

namespace SourceCode.Workflow.Runtime.Extenders
{
  /// <summary>
  /// Extender extension rule exception class.
  /// </summary>
  [Serializable]
  public class ExtenderException : System.ApplicationException
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="ExtenderException"/> class.
    /// </summary>
    public ExtenderException() : base()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ExtenderException"/> class.
    /// </summary>
    public ExtenderException(string message) : base(message)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ExtenderException"/> class.
    /// </summary>
    public ExtenderException(string message, Exception innerException) : base(message, innerException)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ExtenderException"/> class.
    /// </summary>
    public ExtenderException(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }   
  }
}
