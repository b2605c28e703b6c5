/*
 * Server event type that owns one ReferenceEventItem, which holds the configured steps. The
 * parameterless constructor creates a fresh item. Disposing the event disposes that item and
 * detaches it before the base cleanup runs.
 */
using System;
using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.ReferenceEvent.Resources;
using SourceCode.Workflow.ReferenceEvent.Properties;

namespace SourceCode.Workflow.ReferenceEvent
{
    [Serializable]
    [K2ImageAttribute(typeof(ReferenceEventIcon))]
    public class ReferenceEvent : ServerEvent
    {
        public const string NamespaceUri = "http://schemas.k2.com/runtime/events:ReferenceEvent2";

        #region Event Properties
        /// <summary>
        /// Typed view over the base EventItem. The getter uses an explicit cast, so an item of
        /// another type stored in the base property throws InvalidCastException.
        /// </summary>
        public new ReferenceEventItem EventItem
        {
            get { return (ReferenceEventItem)base.EventItem; }
            set
            {
                base.EventItem = value;
            }
        }
        #endregion

        #region Constructor

        public ReferenceEvent(ReferenceEventItem eventItem)
        {
            EventItem = eventItem;
            Type = EventTypes.ServerEvent;
        }

        public ReferenceEvent()
            : this(new ReferenceEventItem())
        {
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // The item is disposed only on explicit disposal. Clearing the reference makes a
            // second Dispose call skip it.
            if (disposing && base.EventItem != null)
            {
                base.EventItem.Dispose();
                base.EventItem = null;
            }
            base.Dispose(disposing);
        }
    }
}
