// dllwrap interop wrapper for Event
using System;
using System.Drawing;

using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.Interop;
using System.Diagnostics;

namespace MelneLin {
/// <summary>
/// Wraps one authoring event and passes its simple properties straight to it. Activity, CodeItem,
/// Exception, Notes and Template build wrappers lazily. The browse-only flag fixed at construction
/// governs the Template fallback and the wizard-definition step.
/// </summary>
public class EventClass : MelneLin.Event, IEvent
{
  private SourceCode.Workflow.Authoring.Event _authoringEvent;
  private MelneLin.Activity _activity;
  private MelneLin.CodeItem _codeItem;
  private MelneLin.CodeItem _exception;
  private MelneLin.Notes _notes;
  private MelneLin.PropertyTemplate _propertyTemplate;
  private MelneLin.Template _template;
  /// <summary>
  /// Fixed at construction; the single-argument constructor sets it to false.
  /// </summary>
  private bool _browseOnly;
  internal EventClass()
  {
  }

  internal EventClass(SourceCode.Workflow.Authoring.Event authoringEvent) : this(authoringEvent, false)
  {
  }

  internal EventClass(SourceCode.Workflow.Authoring.Event authoringEvent, bool browseOnly)
  {
    _authoringEvent = authoringEvent;
    _activity = null;
    _codeItem = null;
    _exception = null;
    _notes = null;
    _propertyTemplate = null;
    _template = null;
    _browseOnly = browseOnly;
  }

  //property Event AuthoringEvent
  internal SourceCode.Workflow.Authoring.Event AuthoringEvent {
    get {
      return _authoringEvent;
    }
    set {
      _authoringEvent = value;
    }
  }


  //property Activity Activity
  public Activity Activity {
    get {
      if (_activity == null)
      {
        // The activity wrapper is built with true as its second argument, and this event is then
        // entered in that wrapper's Events cache under its authoring event. A lookup of the same
        // event through the activity therefore returns this object instead of a new wrapper.
        _activity = new ActivityClass(_authoringEvent.Activity, true);
        (_activity.Events as EventsClass)._objectCache.Add(_authoringEvent, this);
      }

      return _activity;
    }
    set {
    }
  }


  //property Application Application
  public Application Application {
    get {
      return this.Activity.Application;
    }
    set {
    }
  }


  //property CodeItem CodeItem
  public CodeItem CodeItem {
    get {
      if (_codeItem == null)
      {
        // Only an interop event's code item is wrapped and cached. For any other event a new empty
        // CodeItemClass is returned on every read and _codeItem stays null.
        if (_authoringEvent is SourceCode.Workflow.Design.Interop.InteropEvent)
        {
          _codeItem = new CodeItemClass(this, (_authoringEvent as SourceCode.Workflow.Design.Interop.InteropEvent).CodeItem.CodeExtender,
          (_authoringEvent as SourceCode.Workflow.Design.Interop.InteropEvent).CodeItem.PropertyTemplate);
        }
        else
        {
          return new CodeItemClass();
        }
      }

      return _codeItem;
    }
    set {
    }
  }


  //property string Description
  public string Description {
    get {
      return _authoringEvent.Description;
    }
    set {
      _authoringEvent.Description = value;
    }
  }


  //property CodeItem Exception
  public CodeItem Exception {
    get {
      if (_exception == null)
      {
        // Follows the CodeItem rule, using the interop event's Exception extender and template;
        // other events get a new uncached empty wrapper each read.
        if (_authoringEvent is SourceCode.Workflow.Design.Interop.InteropEvent)
        {
          _exception = new CodeItemClass(this, (_authoringEvent as SourceCode.Workflow.Design.Interop.InteropEvent).Exception.Extender,
          (_authoringEvent as SourceCode.Workflow.Design.Interop.InteropEvent).Exception.PropertyTemplate);
        }
        else
        {
          return new CodeItemClass();
        }
      }

      return _exception;
    }
    set {
    }
  }


  //property numeric ExpectedDuration
  public int ExpectedDuration {
    get {
      return _authoringEvent.ExpectedDuration;
    }
    set {
      _authoringEvent.ExpectedDuration = value;
    }
  }


  //property string MetaData
  public string MetaData {
    get {
      return _authoringEvent.MetaData;
    }
    set {
      _authoringEvent.MetaData = value;
    }
  }


  //property string Name
  public string Name {
    get {
      return _authoringEvent.Name;
    }
    set {
      _authoringEvent.Name = value;
    }
  }


  //property Notes Notes
  public Notes Notes {
    get {
      if (_notes == null)
      {
        // A new NotesClass with no link to the authoring event, cached after the first read.
        _notes = new NotesClass();
      }

      return _notes;
    }
    set {
    }
  }


  //property numeric Priority
  public int Priority {
    get {
      return _authoringEvent.Priority;
    }
    set {
      _authoringEvent.Priority = value;
    }
  }


  //property Project Project
  public Project Project {
    get {
      return Activity.Project;
    }
    set {
    }
  }

  //property PropertyTemplate PropertyTemplate
  public PropertyTemplate PropertyTemplate {
    get {
      // No caching here: every read builds a new wrapper, and the _propertyTemplate field is set
      // only by EnsurePropertyTemplate.
      if (_authoringEvent is SourceCode.Workflow.Design.Interop.InteropEvent)
      {
        return new PropertyTemplateClass((_authoringEvent as SourceCode.Workflow.Design.Interop.InteropEvent).PropertyTemplate);
      }
      else
      {
        return new PropertyTemplateClass();
      }
    }
    set {
    }
  }


  //property Template Template
  public Template Template {
    get {
      // Once a template is cached, later reads return it; browse-only mode falls back to an empty
      // template only when none is cached.
      if (_authoringEvent is SourceCode.Workflow.Design.Interop.InteropEvent && _template == null)
      {
        _template = new TemplateClass((_authoringEvent as SourceCode.Workflow.Design.Interop.InteropEvent).Template);
      }
      else if (_browseOnly && _template == null)
      {
        _template = new TemplateClass();
      }

      // A non-interop event outside browse-only mode leaves _template null, so null is returned.
      return _template;
    }
    set {
    }
  }


  //property boolean Transaction
  public bool Transaction {
    get {
      return _authoringEvent.Transaction;
    }
    set {
      _authoringEvent.Transaction = value;
    }
  }


  //property enumEvent Type
  public EnumEvent Type {
    get {
      // Each of Client, IPC and Server maps to its match; any other authoring type reads as
      // Server, and the setter's default likewise stores Server.
      switch (_authoringEvent.Type)
      {
        case SourceCode.Workflow.Authoring.EventTypes.Client:
          return EnumEvent.Client;
        case SourceCode.Workflow.Authoring.EventTypes.IPC:
          return EnumEvent.IPC;
        case SourceCode.Workflow.Authoring.EventTypes.Server:
          return EnumEvent.Server;
      }

      return EnumEvent.Server;
    }
    set {
      switch (value)
      {
        case EnumEvent.Client:
          _authoringEvent.Type = SourceCode.Workflow.Authoring.EventTypes.Client;
          break;
        case EnumEvent.IPC:
          _authoringEvent.Type = SourceCode.Workflow.Authoring.EventTypes.IPC;
          break;
        case EnumEvent.Server:
          _authoringEvent.Type = SourceCode.Workflow.Authoring.EventTypes.Server;
          break;
        default:
          _authoringEvent.Type = SourceCode.Workflow.Authoring.EventTypes.Server;
          break;
      }
    }
  }


  //member subroutine EnsurePropertyTemplate
  private void EnsurePropertyTemplate()
  {
    if (_propertyTemplate == null)
    {
      // Passing Application reads Activity, so this also builds the Activity wrapper and registers
      // this event in its Events cache if that has not yet happened.
      _propertyTemplate = InteropHelpers.EnsurePropertyTemplate(this, _authoringEvent, SourceCode.Workflow.Design.Interop.InteropPropertyTemplateCategory.Event, Application, _browseOnly);
    }
  }


  //member subroutine EnsurePropertyWizardDefinition
  private void EnsurePropertyWizardDefinition()
  {
    // Skipped entirely in browse-only mode, so no wizard definition is added to the authoring
    // event.
    if (!_browseOnly)
    {
      InteropHelpers.EnsureInteropPropertyWizardDefinition(_authoringEvent);
    }
  }


  //member subroutine EnsureTemplate
  private void EnsureTemplate()
  {
    if (_template == null)
    {
      if (_browseOnly)
      {
      }
    }
  }

  internal void SetIcon(Icon icon)
  {
  }
}
}
