namespace SourceCode.Workflow.ItemReferences.Base
{
  using System;

  /// <summary>
  /// Serializable so the exception can cross application domain boundaries; no serialization
  /// constructor is declared here.
  /// </summary>
  [Serializable]
  public class DuplicateItemReferenceException : Exception
  {
    public DuplicateItemReferenceException(string message)
      : base(message)
    {
    }
  }
}
