/*
 * Presents the data fields of either a process or an activity as one indexed collection, chosen by
 * which internal constructor built it. Add, Item, Remove and Count each branch on that choice and
 * act on the matching authoring collection. Item and Add keep one wrapper per authoring field in a
 * cache, so repeated lookups of the same field return the same DataFieldClass instance, and Remove
 * drops the cache entry before removing the field itself. The property template is built on first
 * read and only when the owner is an interop process or activity.
 */
using SourceCode.Framework.Design;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.Interop;
using System;
using System.Collections;
using System.Diagnostics;

// dllwrap interop wrapper for DataFields
namespace MelneLin {
[System.Reflection.DefaultMember("Item")]
public class DataFieldsClass : MelneLin.DataFields, IDataFields
{
  /// <summary>
  /// True when built from a process and false when built from an activity; only the owner that
  /// matches this flag is ever assigned.
  /// </summary>
  private bool IsProcessDataFields;
  private SourceCode.Workflow.Authoring.Process _authoringProcess;
  private SourceCode.Workflow.Authoring.Activity _authoringActivity;
  private PropertyTemplateClass _propertyTemplate;
  private System.Object _parent;
  /// <summary>
  /// Keyed by authoring field and holding its wrapper; Add and Item put entries in, and Remove
  /// takes them out.
  /// </summary>
  private System.Collections.Hashtable _objectCache = new System.Collections.Hashtable();
  /// <summary>
  /// Sets no owner, so IsProcessDataFields stays false and each member then reads the null
  /// activity.
  /// </summary>
  public DataFieldsClass()
  {
  }

  internal DataFieldsClass(ProcessClass process)
  {
    _authoringProcess = process.AuthoringProcess;
    _parent = process;
    IsProcessDataFields = true;
  }

  internal DataFieldsClass(ActivityClass activity)
  {
    _authoringActivity = activity.AuthoringActivity;
    _parent = activity;
    IsProcessDataFields = false;
  }


  //member function Add
  public virtual MelneLin.DataField Add(string Name)
  {
    // A new field always starts as a String field; the caller changes Type afterwards if needed.
    SourceCode.Workflow.Authoring.DataField authDataField = new SourceCode.Workflow.Authoring.DataField(Name, SourceCode.Workflow.Authoring.DataTypes.String); 
    if (IsProcessDataFields)
    {
      _authoringProcess.DataFields.Add(authDataField);
    }
    else
    {
      _authoringActivity.DataFields.Add(authDataField);
    }

    var dfc = new MelneLin.DataFieldClass(authDataField);
    _objectCache[authDataField] = dfc;
    return dfc;
  }


  //member default property Item
  public virtual DataField Item(System.Object Index)
  {
    var authDataField = default (SourceCode.Workflow.Authoring.DataField);
    if (IsProcessDataFields)
    {
      // A string index looks up by name; any other index is unboxed to int, so a boxed long or
      // double throws InvalidCastException rather than being converted.
      if (Index is string)
      {
        authDataField = _authoringProcess.DataFields[System.Convert.ToString(Index)];
      }
      else
      {
        authDataField = _authoringProcess.DataFields[(int)Index];
      }
    }
    else if (Index is string)
    {
      authDataField = _authoringActivity.DataFields[System.Convert.ToString(Index)];
    }
    else
    {
      authDataField = _authoringActivity.DataFields[(int)Index];
    }

    if (authDataField == null)
      return null;

    // The first lookup of a field creates its wrapper, and later lookups return that same object.
    if (!_objectCache.ContainsKey(authDataField))
    {
      _objectCache[authDataField] = new MelneLin.DataFieldClass(authDataField);
    }

    return (MelneLin.DataFieldClass)_objectCache[authDataField];
  }


  //member function Remove
  public virtual void Remove(System.Object Index)
  {
    var authDataField = default (SourceCode.Workflow.Authoring.DataField);
    if (IsProcessDataFields)
    {
      if (Index is string)
      {
        authDataField = _authoringProcess.DataFields[System.Convert.ToString(Index)];
      }
      else
      {
        authDataField = _authoringProcess.DataFields[(int)Index];
      }
    }
    else if (Index is string)
    {
      authDataField = _authoringActivity.DataFields[System.Convert.ToString(Index)];
    }
    else
    {
      authDataField = _authoringActivity.DataFields[(int)Index];
    }

    if (authDataField != null)
    {
      // A field that is not found is ignored. For one that is found, its cache entry goes first,
      // then the field leaves the owner's collection.
      _objectCache.Remove(authDataField);
      if (IsProcessDataFields)
      {
        _authoringProcess.DataFields.Remove(authDataField);
      }
      else
      {
        _authoringActivity.DataFields.Remove(authDataField);
      }
    }
  }


  //property numeric Count
  public virtual System.Int32 Count {
    get {
      if (IsProcessDataFields)
      {
        return _authoringProcess.DataFields.Count;
      }
      else
        return _authoringActivity.DataFields.Count;
    }
    set {
    }
  }


  //property object Parent
  public virtual System.Object Parent {
    get {
      return _parent;
    }
    set {
    }
  }


  //property PropertyTemplate PropertyTemplate
  public virtual MelneLin.PropertyTemplate PropertyTemplate {
    get {
      // Built once and then kept. When the owner is not an interop type nothing is stored, so null
      // is returned and the check runs again on the next read.
      if (_propertyTemplate == null)
      {
        if (IsProcessDataFields)
        {
          if (_authoringProcess != null && _authoringProcess is InteropProcess)
            _propertyTemplate = new PropertyTemplateClass((_authoringProcess as InteropProcess).DataFieldsPropertyTemplate);
        }
        else if (_authoringActivity != null && _authoringActivity is InteropActivity)
          _propertyTemplate = new PropertyTemplateClass((_authoringActivity as InteropActivity).DataFieldsPropertyTemplate);
      }

      return _propertyTemplate;
    }
    set {
    }
  }
}
}
