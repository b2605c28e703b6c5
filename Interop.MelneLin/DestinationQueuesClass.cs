/*
 * Presents a process's destination queues as an indexed collection, working only when the
 * authoring process is an interop process. In that case Add and Item keep one wrapper per
 * authoring queue in a cache, and Remove drops the cache entry before removing the queue. For any
 * other process type, Add and Item return a new detached DestinationQueueClass each call, Remove
 * does nothing and Count is zero.
 */
using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Design.Interop;
using System;
using System.Collections;
using System.Diagnostics;

// dllwrap interop wrapper for DestinationQueues
namespace MelneLin {
[System.Reflection.DefaultMember("Item")]
public class DestinationQueuesClass : MelneLin.DestinationQueues, IDestinationQueues
{
  private SourceCode.Workflow.Authoring.Process _authoringProcess;
  /// <summary>
  /// Keyed by interop queue and holding its wrapper, so repeated Item calls for the same queue
  /// return the same object.
  /// </summary>
  internal System.Collections.Hashtable _objectCache;
  internal DestinationQueuesClass(SourceCode.Workflow.Authoring.Process authoringProcess)
  {
    _objectCache = new System.Collections.Hashtable();
    _authoringProcess = authoringProcess;
  }


  //member function Add
  public virtual MelneLin.DestinationQueue Add(string Name)
  {
    if (_authoringProcess is InteropProcess)
    {
      var authDestQueue = default (InteropDestinationQueue);
      authDestQueue = new InteropDestinationQueue(Name);
      (_authoringProcess as InteropProcess).DestinationQueues.Add(authDestQueue);
      var dqc = new DestinationQueueClass(authDestQueue);
      _objectCache[authDestQueue] = dqc;
      return dqc;
    }
    else
      return new DestinationQueueClass();
  }


  //member default property Item
  public virtual MelneLin.DestinationQueue Item(System.Object Index)
  {
    if (_authoringProcess is InteropProcess)
    {
      var authDestQueue = default (InteropDestinationQueue);
      // An index that is neither string nor Int32 leaves the queue null, and null is
      // returned.
      if (Index is string)
      {
        authDestQueue = (_authoringProcess as InteropProcess).DestinationQueues[(string)Index];
      }
      else if (Index is Int32)
      {
        authDestQueue = (_authoringProcess as InteropProcess).DestinationQueues[(int)Index];
      }

      if (authDestQueue == null)
        return null;

      if (!_objectCache.ContainsKey(authDestQueue))
      {
        _objectCache[authDestQueue] = new DestinationQueueClass(authDestQueue);
      }

      return (MelneLin.DestinationQueue)_objectCache[authDestQueue];
    }
    else
      return new DestinationQueueClass();
  }


  //member function Remove
  public virtual void Remove(System.Object Index)
  {
    if (_authoringProcess is InteropProcess)
    {
      var authDestQueue = default (InteropDestinationQueue);
      if (Index is String)
      {
        authDestQueue = (_authoringProcess as InteropProcess).DestinationQueues[(string)Index];
      }
      else if (Index is Int32)
      {
        authDestQueue = (_authoringProcess as InteropProcess).DestinationQueues[(int)Index];
      }

      // Nothing happens when the index is neither string nor Int32 or when no queue matches it.
      if (authDestQueue != null)
      {
        _objectCache.Remove(authDestQueue);
        (_authoringProcess as InteropProcess).DestinationQueues.Remove(authDestQueue);
      }
    }
  }


  //property numeric Count
  public virtual System.Int32 Count {
    get {
      if (_authoringProcess is InteropProcess)
      {
        return (_authoringProcess as InteropProcess).DestinationQueues.Count;
      }
      else
        return 0;
    }
    set {
    }
  }
}
}
