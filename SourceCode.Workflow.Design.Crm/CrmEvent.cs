/*
 * Defines a server-type workflow event whose event item is a CrmEventItem, created fresh in the
 * constructor before the modified flag is cleared.
 */
using System;
using SourceCode.Workflow.Authoring;
using SourceCode.Framework.Design;

namespace SourceCode.Workflow.Design.Crm
{
    [Serializable()]
    [K2Image(typeof (CrmEventIcon))]
    public class CrmEvent : Event
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CrmEvent()
        {
            EventItem = new CrmEventItem();
            Type = EventTypes.Server; 
            SetModified(false);
        }

        /// <summary>
        /// Event Item
        /// </summary>
        public CrmEventItem EventItem
        {
            // The as-cast yields null when the base item holds anything other than a CrmEventItem.
            get { return base.EventItem as CrmEventItem; }
            set { base.EventItem = value; }
        }
    }
}
