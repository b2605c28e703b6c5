/*
 * A serializable event type that adds nothing to UpdateUserMembershipEventItem; its logon name,
 * groups, saving and build steps are all inherited.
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
    public class AddUserToGroupsEventItem : UpdateUserMembershipEventItem
    {
        public AddUserToGroupsEventItem()
            : base()
        { }

    }
}
