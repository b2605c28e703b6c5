/*
 * A serializable event type that adds nothing to UpdateGroupMembershipEventItem; its state, saving
 * and build steps are all inherited, and only its type distinguishes it.
 */
using System;
using System.Xml.Serialization;
using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.Common.Extensions;
using SourceCode.SmartObjects.Client;

namespace SourceCode.Workflow.Design.ActiveDirectory
{
    [Serializable]
    public class RemoveMembersFromGroupEventItem : UpdateGroupMembershipEventItem
    {
        public RemoveMembersFromGroupEventItem() : base() { }
    }
}
