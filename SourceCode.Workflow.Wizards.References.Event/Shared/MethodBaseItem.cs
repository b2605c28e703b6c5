using System;
using System.Text;

using SourceCode.ProjectSystem;
using System.Reflection;

namespace SourceCode.Workflow.Wizards.References.Event.Shared
{
  /// <summary>
  /// This is the MethodBaseItem class
  /// </summary>
  public class MethodBaseItem : IDisposable
  {
    #region variables
    ///<summary>An instance of the Reference class</summary>
    private Reference _currentReference;

    ///<summary>An instance of the MethodBaseItem class</summary>
    private MethodBase _currentMethodBase;

    ///<summary>The methodbase name</summary>
    private string _name;

    ///<summary>The newname value</summary>
    private string _newname = "";
    private bool _isDisposed;
    #endregion

    /// <summary>
    /// The constructor
    /// </summary>
    /// <param name="currentReference">An instance of the Reference class</param>
    /// <param name="currentMethodBase">An instance of the MethodBaseItem class</param>
    public MethodBaseItem(Reference currentReference, MethodBase currentMethodBase)
    {
      // Both values are stored as given; a null method base makes Name throw.
      _currentReference = currentReference;
      _currentMethodBase = currentMethodBase;
    }


    #region properties

    /// <summary>
    /// (read) Is this a constructor
    /// </summary>
    public bool IsConstructor
    {
      get
      {
        if (_currentMethodBase != null && _currentMethodBase is ConstructorInfo)
        {
          return true;
        }
        else
        {
          return false;
        }
      }
    }

    /// <summary>
    /// (read) Sets or returns the current reference
    /// </summary>
    public Reference CurrentReference
    {
      get
      {
        return _currentReference;
      }

    }
    /// <summary>
    /// (readwrite) Sets or returns the current MethodBase
    /// </summary>
    public MethodBase CurrentMethodBase
    {
      get
      {
        return _currentMethodBase;
      }
      set
      {
        _currentMethodBase = value;
      }
    }

    /// <summary>
    /// (readwrite) Sets or returns the name
    /// </summary>
    public string Name
    {
      get
      {
        // The name is built once and cached; after that, changes to CurrentMethodBase are not
        // reflected.
        if (string.IsNullOrEmpty(_name))
        {
          //is this a constructor?
          if (IsConstructor)
          {
            //remove the .
            if (!string.IsNullOrEmpty(_currentMethodBase.Name))
            {
              // Substring(0, 5) throws for constructor names shorter than five characters; ".ctor"
              // becomes "Constructor" and ".cctor" is left out.
              if (_currentMethodBase.Name.Substring(0, 5) == ".ctor")
              {
                _newname = "Constructor" + _currentMethodBase.Name.Substring(5);
              }
            }
            // A constructor whose name does not begin with ".ctor" keeps _newname at its empty
            // default.
            _name = BuildMethodName(_newname, _currentMethodBase.GetParameters(), null);
          }
          else
          {
            // Method names end in the return type, for example "Save(String path) : Boolean";
            // constructor names have no return part.
            _name = BuildMethodName(_currentMethodBase.Name, _currentMethodBase.GetParameters(), (_currentMethodBase as MethodInfo).ReturnParameter);
          }

        }
        return _name;
      }
    }
    #endregion

    /// <summary>
    /// This function builds the methodname with its signiture
    /// </summary>
    /// <param name="methodName">The methodname</param>
    /// <param name="param">The parameter</param>
    /// <param name="returns">The return value</param>
    /// <returns></returns>
    private string BuildMethodName(string methodName, ParameterInfo[] param, ParameterInfo returns)
    {
      StringBuilder sb = new StringBuilder();
      sb.Append(methodName + "(");
      for (int p = 0; p < param.Length; p++)
      {
        // Parameters are written as the short type name followed by the parameter name, separated
        // by ", ".
        sb.Append(param[p].ParameterType.Name + " " + param[p].Name);
        if (p < param.Length - 1)
        {
          sb.Append(", ");
        }
      }
      sb.Append(")");
      // A null return parameter, as for constructors, leaves off the " : Type" suffix.
      if (returns != null)
      {
        sb.Append(" : " + returns.ParameterType.Name);
      }
      return (sb.ToString());
    }

    ~MethodBaseItem()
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
      // Drops the references whether called from Dispose or from the finalizer.
      _currentMethodBase = null;
      _currentReference = null;
    }

    public bool IsDisposed
    {
      get { return _isDisposed; }
    }
  }
}
