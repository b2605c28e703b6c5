/*
 * Wraps an authoring activity's event collection behind the Events and IEvents interfaces, keeping
 * a Hashtable that maps each authoring event to the wrapper handed out for it. The three Add
 * methods build an event through InteropFactory with a fixed EnumEvent kind, append its authoring
 * event to the activity and cache the wrapper. Item and Remove first resolve a string name or int
 * position against the activity's events, then consult or prune the cache. Count reads straight
 * from the activity, so it also counts events added outside this wrapper.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace MelneLin
{
    /// <summary>
    /// DefaultMember("Item") makes Item the default member, so late-bound callers can index the
    /// collection directly.
    /// </summary>
    [System.Reflection.DefaultMember("Item")]
    public class EventsClass : Events, IEvents
    {
        private SourceCode.Workflow.Authoring.Activity _authoringActivity;

        /// <summary>
        /// Keyed by the authoring event object, so repeated Item calls for the same event return
        /// the same wrapper until Remove drops it.
        /// </summary>
        internal Hashtable _objectCache;

        internal EventsClass(SourceCode.Workflow.Authoring.Activity authoringActivity)
        {
            _objectCache = new Hashtable();
            _authoringActivity = authoringActivity;
        }

        #region Events Members

        public virtual Event AddClientEvent(string Name)
        {
            var eventEvent = InteropFactory.CreateEvent(Name, EnumEvent.Client);
            _authoringActivity.Events.Add(eventEvent.AuthoringEvent);
            // Caching under the authoring event lets a later Item lookup by name or position find
            // this same wrapper instead of building a new EventClass.
            _objectCache[eventEvent.AuthoringEvent] = eventEvent;
            return (Event) _objectCache[eventEvent.AuthoringEvent];
        }

        public virtual Event AddIPCEvent(string Name)
        {
            var eventEvent = InteropFactory.CreateEvent(Name, EnumEvent.IPC);
            _authoringActivity.Events.Add(eventEvent.AuthoringEvent);
            _objectCache[eventEvent.AuthoringEvent] = eventEvent;
            return (Event)_objectCache[eventEvent.AuthoringEvent];
        }

        public virtual Event AddServerEvent(string Name)
        {
            var eventEvent = InteropFactory.CreateEvent(Name, EnumEvent.Server);
            _authoringActivity.Events.Add(eventEvent.AuthoringEvent);
            _objectCache[eventEvent.AuthoringEvent] = eventEvent;
            return (Event)_objectCache[eventEvent.AuthoringEvent];
        }

        /// <summary>
        /// An Index that is neither string nor int leaves the lookup null and raises
        /// IndexOutOfRangeException, as does a name or position that the activity's collection
        /// resolves to null.
        /// </summary>
        public virtual Event Item(object Index)
        {
            SourceCode.Workflow.Authoring.Event eventAuthoringEvent = null;
            
            if (Index is string)
            {
                eventAuthoringEvent = _authoringActivity.Events[(string)Index];
            }
            else if(Index is int)
            {
                eventAuthoringEvent = _authoringActivity.Events[(int)Index];
            }
            if(eventAuthoringEvent == null)
            {
                throw new IndexOutOfRangeException();
            }
            if(!_objectCache.ContainsKey(eventAuthoringEvent))
            {
                // Events that reached the activity without passing through this wrapper get a
                // fresh EventClass, built with true as its second argument, and are cached from
                // then on.
                _objectCache[eventAuthoringEvent] = new EventClass(eventAuthoringEvent, true);
            }
            return (Event)_objectCache[eventAuthoringEvent];
        }

        public virtual void Remove(object Index)
        {
            SourceCode.Workflow.Authoring.Event eventAuthoringEvent = null;

            if (Index is string)
            {
                eventAuthoringEvent = _authoringActivity.Events[(string)Index];
            }
            else if (Index is int)
            {
                eventAuthoringEvent = _authoringActivity.Events[(int)Index];
            }
            // An unmatched index, or an Index of another type, is ignored without an error, unlike
            // Item.
            if (eventAuthoringEvent != null)
            {
                // Dropping the cache entry keeps the Hashtable from holding a wrapper for an event
                // that is no longer on the activity.
                _objectCache.Remove(eventAuthoringEvent);
                _authoringActivity.Events.Remove(eventAuthoringEvent);
            }
        }
        #endregion
        #region IEvents Members
        public virtual int @Count
        {
            get
            {
                return _authoringActivity.Events.Count;
            }
        }

        /// <summary>
        /// The explicit IEvents.Count reports the same live count as the public Count property.
        /// </summary>
        int IEvents.Count
        {
            get
            {
                return _authoringActivity.Events.Count;
            }
            set
            {
                
            }
        }

        #endregion

    }
}
