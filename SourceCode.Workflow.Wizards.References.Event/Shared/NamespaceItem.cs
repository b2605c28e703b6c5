using System;

using SourceCode.ProjectSystem;

namespace SourceCode.Workflow.Wizards.References.Event.Shared
{
  /// <summary>
  /// This is the NamespaceItem class
  /// </summary>
  public class NamespaceItem : IDisposable
  {
    #region variables
    ///<summary>An instance of the type class</summary>
    private Type _currentType;

    ///<summary>An instance of the Reference class</summary>
    private Reference _currentReference;
    private bool _isDisposed;
    #endregion

    /// <summary>
    /// The constructor
    /// </summary>
    /// <param name="currentReference">An instance of the Reference class</param>
    /// <param name="currentType">An instance of the Type class</param>
    public NamespaceItem(Reference currentReference, Type currentType)
    {
      // Either argument may be null; Namespace checks only the type.
      _currentReference = currentReference;
      _currentType = currentType;
    }

    #region properties

    /// <summary>
    /// (read) sets or returns the name
    /// </summary>
    public string Namespace
    {
      get
      {
        if (_currentType != null)
        {
          // Can itself be null for a type outside any namespace.
          return _currentType.Namespace;
        }
        else
        {
          return null;
        }
      }
    }

    /// <summary>
    /// (readwrite) Sets or gets the current type
    /// </summary>
    public Type CurrentType
    {
      get
      {
        return _currentType;
      }
      set
      {
        _currentType = value;
      }
    }

    /// <summary>
    /// (readwrite) Sets or get the current reference
    /// </summary>
    public Reference CurrentReference
    {
      get
      {
        return _currentReference;
      }
      set
      {
        _currentReference = value;
      }
    }
    #endregion

    ~NamespaceItem()
    {
      Dispose(false);
      _isDisposed = true;
    }

    public void Dispose()
    {
      if (_isDisposed)
      {
        return;
      }

      Dispose(true);
      GC.SuppressFinalize(this);
      _isDisposed = true;
    }

    protected virtual void Dispose(bool disposing)
    {
      // Only clears references; nothing unmanaged is released, so the finalizer path does the same
      // work.
      _currentType = null;
      _currentReference = null;
    }

    public bool IsDisposed
    {
      get { return _isDisposed; }
    }
  }
}
