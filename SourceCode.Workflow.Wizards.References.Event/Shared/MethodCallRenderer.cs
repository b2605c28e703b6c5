using System;
using System.Reflection;

using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

using SourceCode.Workflow.Design.References.Event;

namespace SourceCode.Workflow.Wizards.References.Event.Shared
{
  /// <summary>
  /// This is the methodCallRenderer class
  /// </summary>
  public class MethodCallRenderer : ContentControl, IDisposable
  {
    #region variables
    ///<summary>An instance of the ExecutableMemberCall class</summary>
    private ExecutableMemberCall _executableMemberCall;

    ///<summary>The index</summary>
    private int _index;
    private bool _isDisposed;
    #endregion

    /// <summary>
    /// The constructor with the index
    /// </summary>
    /// <param name="index">The index</param>
    public MethodCallRenderer(int index)
    {
      // Leaves Content empty until an ExecutableMemberCall is assigned.
      _index = index;
    }

    /// <summary>
    /// The overloaded constructor
    /// </summary>
    /// <param name="index">The index</param>
    /// <param name="executableMemberCall">An instance of the ExecutableMemberCall class</param>
    public MethodCallRenderer(int index, ExecutableMemberCall executableMemberCall)
      : this(index)
    {
      this.ExecutableMemberCall = executableMemberCall;
    }

    public MethodCallRenderer(ExecutableMemberCall executableMemberCall)
    {
      this.ExecutableMemberCall = executableMemberCall;
    }
    #region properties

    /// <summary>
    /// (readwrite) Sets or returns the ExecutableMemberCall class
    /// </summary>
    public ExecutableMemberCall ExecutableMemberCall
    {
      get
      {
        return _executableMemberCall;
      }
      set
      {
        // Rerenders only when a different object is assigned; changes inside the same call object
        // are not picked up.
        if (_executableMemberCall != value)
        {
          _executableMemberCall = value;
          Rerender();
        }
      }
    }
    #endregion
    /// <summary>
    /// This function gets the constructorcontent
    /// </summary>
    /// <param name="executableMemberCall">The member call to render</param>
    /// <returns>a stackpanel</returns>
    private StackPanel GetConstructorContent(ExecutableMemberCall executableMemberCall)
    {
      //render the method call
      StackPanel stackpanel = new StackPanel();
      stackpanel.Orientation = Orientation.Horizontal;
      //render the indentation
      TextBlock indentation = new TextBlock();
      indentation.FontFamily = new FontFamily("Courier");
      // A fixed three-space indent in a monospaced font keeps entries lined up.
      String Spaces = String.Format("{0}", new string(' ', 3));
      indentation.Text = Spaces;
      stackpanel.Children.Add(indentation);

      //render the objectname
      MethodBase method = executableMemberCall.ExecutableMethodItem;
      // ReflectedType names the type the member was obtained through, not necessarily the type
      // that declares it.
      String objectName = method.ReflectedType.Name;
      TextBlock textblock0 = new TextBlock();
      textblock0.Text = objectName;
      stackpanel.Children.Add(textblock0);
      //render the executabletype
              //first lower-case the first character of the object name
      string lowercasedobjectname = Char.ToLower(objectName[0]) + objectName.Substring(1, objectName.Length - 1);
      TextBlock textblock1 = new TextBlock();
      textblock1.Text = " " + lowercasedobjectname;
      stackpanel.Children.Add(textblock1);

      TextBlock textblock2 = new TextBlock();
      // Shows, for example, "Customer customer = new Customer (...)" for a type named Customer.
      textblock2.Text = String.Format(" = new {0} (...)", method.ReflectedType.Name);
      stackpanel.Children.Add(textblock2);
      return stackpanel;
    }

    /// <summary>
    /// This function gets the methodcontent
    /// </summary>
    /// <param name="executableMemberCall">The member call to render</param>
    /// <returns>a stackpanel</returns>
    private StackPanel GetMethodContent(ExecutableMemberCall executableMemberCall)
    {
      //render the method call
      StackPanel stackpanel = new StackPanel();
      stackpanel.Orientation = Orientation.Horizontal;
      //render the indentation
      TextBlock indentation = new TextBlock();
      indentation.FontFamily = new FontFamily("Courier");
      String Spaces = String.Format("{0}", new string(' ', 3));
      indentation.Text = Spaces;
      stackpanel.Children.Add(indentation);
      MethodBase method = executableMemberCall.ExecutableMethodItem;
      String objectName = method.ReflectedType.Name;

      //render the objectname
      //first lower-case the first character of the object name
      string lowercasedobjectname = Char.ToLower(objectName[0]) + objectName.Substring(1, objectName.Length - 1);
      TextBlock textblock1 = new TextBlock();
      textblock1.Text = lowercasedobjectname;
      stackpanel.Children.Add(textblock1);
      //render the executabletype
      TextBlock textblock2 = new TextBlock();
      // Shows, for example, "customer.Save(...)" for a Save method on Customer.
      textblock2.Text = String.Format(".{0}(...)", method.Name);
      stackpanel.Children.Add(textblock2);
      return stackpanel;
    }

    /// <summary>
    /// This function rerenders the listitem
    /// </summary>
    private void Rerender()
    {
      // A method item that is neither a ConstructorInfo nor a MethodInfo leaves the previous
      // content in place.
      if (_executableMemberCall == null)
      {
        this.Content = null;
      }
      else if (_executableMemberCall.ExecutableMethodItem is System.Reflection.ConstructorInfo)
      {
        this.Content = GetConstructorContent(_executableMemberCall);
      }
      else if (_executableMemberCall.ExecutableMethodItem is System.Reflection.MethodInfo)
      {
        this.Content = GetMethodContent(_executableMemberCall);
      }
    }

    ~MethodCallRenderer()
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
      _executableMemberCall = null;
    }

    public bool IsDisposed
    {
      get { return _isDisposed; }
    }
  }
}
