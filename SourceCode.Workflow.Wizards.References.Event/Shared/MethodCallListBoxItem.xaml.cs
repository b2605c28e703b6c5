using System;
using System.Windows;
using System.Windows.Controls;

using SourceCode.Workflow.Design.References.Event;

namespace SourceCode.Workflow.Wizards.References.Event.Shared
{
  /// <summary>
  /// This is the MethodCallListBoxItem class
  /// </summary>
  public partial class MethodCallListBoxItem : ListBoxItem, IDisposable
  {
    #region variables
    ///<summary>An instance of the ExecutableMemberCall class</summary>
    private ExecutableMemberCall _executableMemberCall;

    ///<summary>The index</summary>
    private int _index;
    private bool _isDisposed;

    #endregion

    /// <summary>
    /// The overloaded constructor
    /// </summary>
    /// <param name="index">The index</param>
    public MethodCallListBoxItem(int index)
    {
      // This constructor alone sets no content; the other constructors render after calling
      // InitializeComponent.
      _index = index;
      this.InitializeComponent();
    }

    /// <summary>
    /// The overloaded constructor
    /// </summary>
    /// <param name="index">The index</param>
    public MethodCallListBoxItem(int index, ExecutableMemberCall executableMemberCall)
      : this(index)
    {
      // Chains to this(index), so InitializeComponent runs twice on this path.
      _executableMemberCall = executableMemberCall;
      this.InitializeComponent();
      Rerender();
    }

    /// <summary>
    /// The overloaded constructor
    /// </summary>
    public MethodCallListBoxItem(ExecutableMemberCall executableMemberCall)
    {
      _executableMemberCall = executableMemberCall;
      this.InitializeComponent();
      // The flag passed is ignored; this overload always renders without an index.
      Rerender(false);
    }

    /// <summary>
    /// This function rerenders the listboxitem with an index
    /// </summary>
    internal void Rerender()
    {
      // Renders with the stored index.
      this.Content = new MethodCallRenderer(_index, _executableMemberCall);
    }

    /// <summary>
    /// This function rerenders the listboxitem
    /// </summary>
    /// <param name="index"></param>
    internal void Rerender(bool index)
    {
      // The parameter is unused; it only tells this overload apart from the one that passes the
      // index.
      this.Content = new MethodCallRenderer(_executableMemberCall);
    }

    #region properties

    /// <summary>
    /// (readwrite) Sets or Gets the ExecutableMemberCall
    /// </summary>
    public ExecutableMemberCall ExecutableMemberCall
    {
      get
      {
        return _executableMemberCall;
      }
      set
      {
        _executableMemberCall = value;
      }
    }
    #endregion

    ~MethodCallListBoxItem()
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
      // Only the reference to the call is dropped; the rendered content keeps its own reference.
      _executableMemberCall = null;
    }

    public bool IsDisposed
    {
      get { return _isDisposed; }
    }
  }
}
