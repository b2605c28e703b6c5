/*
 * Server event that carries a DeployProcessEventItem and runs as a CLR event; its new EventItem
 * property hides the base one so callers get that item with its own type.
 */
using System;
using SourceCode.Framework.Design;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design.ProcessApproval
{
    [Serializable]
    [K2ImageAttribute(typeof(DeployProcessIcon))]
    public class DeployProcessEvent : ServerEvent
    {
        public DeployProcessEvent()
            : base()
        {
            this.EventItem = new DeployProcessEventItem();
            this.Type = EventTypes.CLR;
        }

        public new DeployProcessEventItem EventItem
        {
            get
            {
                // Gives null if the base holds an item of some other type.
                return base.EventItem as DeployProcessEventItem;
            }
            set
            {
                base.EventItem = value;
            }
        }
    }
}
