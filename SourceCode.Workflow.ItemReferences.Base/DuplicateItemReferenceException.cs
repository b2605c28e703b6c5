namespace SourceCode.Workflow.ItemReferences.Base
{
  using System;
  using System.Runtime.Serialization;

  /// <summary>
  /// Serializable so the exception can cross application domain boundaries; a serialization
  /// constructor is declared here.
  /// </summary>
  [Serializable]
  public class DuplicateItemReferenceException : Exception
  {
    public DuplicateItemReferenceException(string message)
      : base(message)
    {
    }

    protected DuplicateItemReferenceException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
    }
  }
}
