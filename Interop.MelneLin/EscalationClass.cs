// dllwrap interop wrapper for Escalation
using SourceCode.Framework.Design;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;

namespace MelneLin {
/// <summary>
/// Wraps an authoring escalation, or with the parameterless constructor holds Description, MetaData
/// and Name locally. Action, Rule, Template, PropertyTemplate and Activity each build their wrapper
/// on first read and then return that cached object.
/// </summary>
public class EscalationClass : MelneLin.Escalation, IEscalation
{
  private string _description;
  private string _metaData;
  private string _name;
  private SourceCode.Workflow.Authoring.Escalation _authoringEscalation;
  /// <summary>
  /// Built from the escalation's parent on first read; Application and Project both read through
  /// it.
  /// </summary>
  private MelneLin.Activity _activity;
  private MelneLin.CodeItem _action;
  private MelneLin.CodeItem _rule;
  private MelneLin.Template _template;
  private MelneLin.PropertyTemplate _propertyTemplate;
  public EscalationClass(SourceCode.Workflow.Authoring.Escalation authoringEscalation)
  {
    _authoringEscalation = authoringEscalation;
  }

  /// <summary>
  /// This constructor sets only local strings; Description, MetaData and Name use them while no
  /// authoring escalation is set.
  /// </summary>
  public EscalationClass()
  {
    _description = string.Empty;
    _metaData = string.Empty;
    _name = string.Empty;
  }

  //property Escalation AuthoringEscalation
  internal SourceCode.Workflow.Authoring.Escalation AuthoringEscalation {
    get {
      return _authoringEscalation;
    }
    // Replacing the escalation does not clear wrappers already cached, so Action, Rule, Template,
    // PropertyTemplate and Activity keep returning objects built from the earlier escalation.
    set {
      _authoringEscalation = value;
    }
  }

  //property CodeItem Action
  public virtual MelneLin.CodeItem Action {
    get {
      if (_action == null)
      {
        if (_authoringEscalation is SourceCode.Workflow.Design.Interop.InteropEscalation)
        {
          // Only an interop escalation carries an action extender and template; the wrapper gets
          // this escalation as its owner. Any other escalation, including a null one, gets an
          // empty CodeItemClass, which is then cached like the first.
          _action = new CodeItemClass(this, (_authoringEscalation as SourceCode.Workflow.Design.Interop.InteropEscalation).Action.Extender, (_authoringEscalation as SourceCode.Workflow.Design.Interop.InteropEscalation).Action.PropertyTemplate);
        }
        else
        {
          _action = new CodeItemClass();
        }
      }

      return _action;
    }
    set {
    }
  }

  //property Activity Activity
  public virtual MelneLin.Activity Activity {
    get {
      if (_activity == null)
      {
        // The parent is passed as an authoring Activity, so a parent of another type passes null.
        // This read needs a non-null escalation.
        _activity = new ActivityClass(_authoringEscalation.Parent as SourceCode.Workflow.Authoring.Activity);
      }

      return _activity;
    }
    set {
    }
  }

  //property Application Application
  public virtual MelneLin.Application Application {
    get {
      // This and Project read Activity, so the first call also builds and caches the Activity
      // wrapper.
      return Activity.Application;
    }
    set {
    }
  }

  //property string Description
  public virtual System.String Description {
    get {
      // A non-null escalation takes the value; otherwise the local string set by the constructor,
      // starting empty, is used. MetaData and Name follow the same rule.
      return _authoringEscalation != null ? _authoringEscalation.Description : _description;
    }
    set {
      if (_authoringEscalation != null) _authoringEscalation.Description = value; else _description = value;
    }
  }


  //property string MetaData
  public virtual System.String MetaData {
    get {
      return _authoringEscalation != null ? _authoringEscalation.MetaData : _metaData;
    }
    set {
      if (_authoringEscalation != null) _authoringEscalation.MetaData = value; else _metaData = value;
    }
  }


  //property string Name
  public virtual System.String Name {
    get {
      return _authoringEscalation != null ? _authoringEscalation.Name : _name;
    }
    set {
      if (_authoringEscalation != null) _authoringEscalation.Name = value; else _name = value;
    }
  }

  //property Project Project
  public virtual MelneLin.Project Project {
    get {
      return Activity.Project;
    }
    set {
    }
  }

  //property PropertyTemplate PropertyTemplate
  public virtual MelneLin.PropertyTemplate PropertyTemplate {
    get {
      if (_propertyTemplate == null)
      {
        if (_authoringEscalation is SourceCode.Workflow.Design.Interop.InteropEscalation)
        {
          // An interop escalation supplies its own template; otherwise an empty, unattached
          // template is cached.
          _propertyTemplate = new PropertyTemplateClass((_authoringEscalation as SourceCode.Workflow.Design.Interop.InteropEscalation).PropertyTemplate);
        }
        else
        {
          _propertyTemplate = new PropertyTemplateClass();
        }
      }

      return _propertyTemplate;
    }
    set {
    }
  }

  //property CodeItem Rule
  public virtual MelneLin.CodeItem Rule {
    get {
      if (_rule == null)
      {
        if (_authoringEscalation is SourceCode.Workflow.Design.Interop.InteropEscalation)
        {
          // Same pattern as Action, but it uses the interop escalation's Rule extender and
          // template.
          _rule = new CodeItemClass(this, (_authoringEscalation as SourceCode.Workflow.Design.Interop.InteropEscalation).Rule.Extender, (_authoringEscalation as SourceCode.Workflow.Design.Interop.InteropEscalation).Rule.PropertyTemplate);
        }
        else
        {
          _rule = new CodeItemClass();
        }
      }

      return _rule;
    }
    set {
    }
  }

  //property Template Template
  public virtual MelneLin.Template Template {
    get {
      if (_template == null)
      {
        if (_authoringEscalation is SourceCode.Workflow.Design.Interop.InteropEscalation)
        {
          // An interop escalation's template is wrapped; any other escalation gets an empty
          // TemplateClass, cached once.
          _template = new TemplateClass((_authoringEscalation as SourceCode.Workflow.Design.Interop.InteropEscalation).Template);
        }
        else
        {
          _template = new TemplateClass();
        }
      }

      return _template;
    }
    set {
    }
  }
}
}
