// dllwrap interop wrapper for Escalations
using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.Interop;

namespace MelneLin {
/// <summary>
/// Wraps one activity's escalations, caching one wrapper per authoring escalation.
/// </summary>
[System.Reflection.DefaultMember("Item")]
public class EscalationsClass : MelneLin.Escalations, IEscalations
{
  private SourceCode.Workflow.Authoring.Activity _authoringActivity;
  internal System.Collections.Hashtable _objectCache;
  internal EscalationsClass(SourceCode.Workflow.Authoring.Activity authoringActivity)
  {
    _authoringActivity = authoringActivity;
    _objectCache = new System.Collections.Hashtable();
  }


  //member function Add
  public virtual MelneLin.Escalation Add(string Name)
  {
    // New escalations are always created as interop escalations, so their Action, Rule and
    // Template wrappers are backed by real data.
    var authoringEscalation = new InteropEscalation();
    authoringEscalation.Name = Name;
    // add the authoring escalation to the authoring activity
    // the interop escalation derives from the authoring escalation, so it is cast before being added
    _authoringActivity.Escalations.Add(authoringEscalation as SourceCode.Workflow.Authoring.Escalation);
    // The cache is filled on creation so Item later returns this same wrapper.
    _objectCache[authoringEscalation] = new EscalationClass(authoringEscalation as SourceCode.Workflow.Authoring.Escalation);
    return _objectCache[authoringEscalation] as EscalationClass;
  }


  //member default property Item
  public virtual MelneLin.Escalation Item(System.Object Index)
  {
    var authoringObject = default (SourceCode.Workflow.Authoring.Escalation);
    // Only string and int indexes are accepted; anything else throws IndexOutOfRangeException.
    if (Index is string)
    {
      // get authoring escalation from name in authoring activity
      authoringObject = _authoringActivity.Escalations[System.Convert.ToString(Index)];
    }
    else if (Index is int)
    {
      // get authoring escalation from index number in authoring activity
      authoringObject = _authoringActivity.Escalations[System.Convert.ToInt32(Index)];
    }
    else
    {
      throw new System.IndexOutOfRangeException();
    }

    if (authoringObject == null)
      return null;

    if (!_objectCache.ContainsKey(authoringObject))
    {
      _objectCache[authoringObject] = new EscalationClass(authoringObject);
    }

    return (MelneLin.EscalationClass)_objectCache[authoringObject];
  }


  //member function Remove
  public virtual void Remove(System.Object Index)
  {
    var authoringObject = default (SourceCode.Workflow.Authoring.Escalation);
    if (Index is string)
      // get authoring escalation from name in authoring activity
      authoringObject = _authoringActivity.Escalations[System.Convert.ToString(Index)];
    else if (Index is int)
      // get authoring escalation from index number in authoring activity
      authoringObject = _authoringActivity.Escalations[System.Convert.ToInt32(Index)];
    else
      throw new System.IndexOutOfRangeException();
    // A null lookup result leaves both the cache and the activity unchanged.
    if (authoringObject != null)
    {
      _objectCache.Remove(authoringObject);
      _authoringActivity.Escalations.Remove(authoringObject);
    }
  }


  //property numeric Count
  public virtual System.Int32 Count {
    get {
      return _authoringActivity.Escalations.Count;
    }
    set {
    }
  }
}
}
