/*
 * A serializable event type that adds nothing to UpdateGroupMembershipEventItem; its state, saving
 * and build steps are all inherited, and only its type sets it apart.
 */
using System;
using System.Xml.Serialization;
using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.Workflow.Authoring;
using SourceCode.SmartObjects.Client;
using SourceCode.Workflow.Design.Common.Extensions;

namespace SourceCode.Workflow.Design.ActiveDirectory
{
    [Serializable]
    public class AddMembersToGroupEventItem : UpdateGroupMembershipEventItem
    {
        public AddMembersToGroupEventItem() : base() { }
    }
}
