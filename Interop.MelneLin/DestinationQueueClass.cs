// dllwrap interop wrapper for DestinationQueue
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.Interop;

namespace MelneLin {
/// <summary>
/// Wraps an interop destination queue or, when built without one, keeps Name, Data and a property
/// template locally. Each property tests the wrapped queue for null to choose between the two
/// stores.
/// </summary>
public class DestinationQueueClass : MelneLin.DestinationQueue, IDestinationQueue
{
  /// <summary>
  /// Created on first read as a new ApplicationClass that has no link to the wrapped queue.
  /// </summary>
  private MelneLin.Application _application;
  private SourceCode.Workflow.Design.Interop.InteropDestinationQueue _authDestQueue;
  private string _data;
  private string _name;
  private PropertyTemplateClass _propertyTemplate;
  private SourceCode.Workflow.Design.Interop.InteropPropertyTemplate _localPropertyTemplate;
  internal DestinationQueueClass()
  {
  }

  internal DestinationQueueClass(SourceCode.Workflow.Design.Interop.InteropDestinationQueue authDestQueue)
  {
    _authDestQueue = authDestQueue;
  }

  //property Application Application
  public MelneLin.Application Application {
    get {
      if (_application == null)
      {
        _application = new MelneLin.ApplicationClass();
      }

      return _application;
    }
    set {
    }
  }


  //property string Data
  public string Data {
    get {
      var r = default (string);
      // A null queue means detached mode, where the value lives in the local field.
      if (_authDestQueue == null)
      {
        r = _data;
      }
      else
      {
        r = _authDestQueue.Data;
      }

      return r;
    }
    set {
      if (_authDestQueue == null)
      {
        _data = value;
      }
      else
      {
        _authDestQueue.Data = value;
      }
    }
  }


  //property string Name
  public string Name {
    get {
      var r = default (string);
      if (_authDestQueue == null)
      {
        r = _name;
      }
      else
      {
        r = _authDestQueue.Name;
      }

      return r;
    }
    set {
      if (_authDestQueue == null)
      {
        _name = value;
      }
      else
      {
        _authDestQueue.Name = value;
      }
    }
  }


  //property PropertyTemplate PropertyTemplate
  public MelneLin.PropertyTemplate PropertyTemplate {
    get {
      // In detached mode the local interop template is created once and wrapped. When a queue is
      // wrapped, an empty template is first attached to it if it has none, then wrapped. Either
      // wrapper is cached, so a template that is later replaced on the queue is not seen through
      // this property.
      if (_propertyTemplate == null && _authDestQueue == null)
      {
        if (_localPropertyTemplate == null)
        {
          _localPropertyTemplate = new SourceCode.Workflow.Design.Interop.InteropPropertyTemplate();
        }

        _propertyTemplate = new PropertyTemplateClass(_localPropertyTemplate);
      }

      if (_propertyTemplate == null)
      {
        if (_authDestQueue.PropertyTemplate == null)
        {
          _authDestQueue.PropertyTemplate = new SourceCode.Workflow.Design.Interop.InteropPropertyTemplate();
        }

        _propertyTemplate = new PropertyTemplateClass(_authDestQueue.PropertyTemplate);
      }

      return _propertyTemplate;
    }
    set {
      if (_authDestQueue == null)
      {
        if (_localPropertyTemplate == null)
        {
          _localPropertyTemplate = new SourceCode.Workflow.Design.Interop.InteropPropertyTemplate();
        }

        // The incoming template's properties are copied into the existing template object rather
        // than replacing it, so a wrapper already cached by the getter still points at the updated
        // template.
        InteropHelpers.MapPropertyTemplateProperties(value, _localPropertyTemplate);
        return;
      }

      if (_authDestQueue.PropertyTemplate == null)
      {
        _authDestQueue.PropertyTemplate = new SourceCode.Workflow.Design.Interop.InteropPropertyTemplate();
      }

      var authPropertyTemplate = _authDestQueue.PropertyTemplate;
      InteropHelpers.MapPropertyTemplateProperties(value, authPropertyTemplate);
    }
  }
}
}
