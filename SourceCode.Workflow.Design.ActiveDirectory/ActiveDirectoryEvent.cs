/*
 * Models a workflow event that carries out one chosen Active Directory action and holds a separate
 * event item class for each action. The Action property and the item's class are kept in step:
 * setting Action swaps in a new item of the matching class, and reading Action derives it back
 * from that class. When an item is replaced, or the event is removed from its activity, the item's
 * references are released. Saving writes only the action, and loading rebuilds the matching item
 * through the Action setter.
 */
namespace SourceCode.Workflow.Design.ActiveDirectory
{
    using System;

    using SourceCode.Framework;
    using SourceCode.Workflow.Authoring;
    using SourceCode.Workflow.Design.Common.Extensions;
    using Framework.Design;

    [K2Image(typeof(ActiveDirectoryEventImage16))]
    public class ActiveDirectoryEvent : Event
    {
        /// <summary>
        /// A new event starts as CreateUser with a fresh CreateUserEventItem, so an item exists
        /// from construction onward.
        /// </summary>
        public ActiveDirectoryEvent()
        {
            Type = default(EventTypes);
            _action = ActiveDirectoryEventAction.CreateUser;
            ActiveDirectoryEventItem = GetEventItem(_action);

            if (Container is Authoring.Activity)
            {
                Container.ItemRemoved += Container_ItemRemoved;
                Container.AnyItemRemoved += Container_ItemRemoved;
            }
        }

        /// <summary>
        /// Typed view of the base EventItem; it returns null if EventItem holds anything other than
        /// an ActiveDirectoryEventItem.
        /// </summary>
        public ActiveDirectoryEventItem ActiveDirectoryEventItem
        {
            get { return EventItem as ActiveDirectoryEventItem; }
            private set { EventItem = value; }
        }

        private ActiveDirectoryEventAction _action;
        public const string StrAction = "Action";
        public ActiveDirectoryEventAction Action
        {
            // Reading also overwrites _action with the value derived from the current item, so
            // OnSave and the setter's change check use the item's real action.
            get { return _action = GetActionFromEventItem(); }
            set
            {
                // Captured before the swap, because the assignment below replaces the item that
                // owns this field.
                SolriVo sType = ActiveDirectoryEventItem.SmartObjectServer;
                // The item is replaced only when the action really changes; a server field, when
                // one exists, is cloned so the old and new items share no state.
                if (_action != value)
                {
                    ActiveDirectoryEventItem = GetEventItem(value);
                    if (sType != null)
                    {
                        ActiveDirectoryEventItem.SmartObjectServer = sType.Clone<SolriVo>();
                    }
                }
                OnNotifyPropertyChanged(StrAction, ref _action, value);
            }
        }

        /// <summary>
        /// When the item is replaced, the old item's references are removed. Comparing the old and
        /// new values stops an assignment of the same object from removing references that are
        /// still in use.
        /// </summary>
        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ActiveDirectoryEventItem")
            {
                var oldItem = e.OldValue as ICreateItemReference;
                if (oldItem != null && e.OldValue != e.NewValue)
                {
                    oldItem.RemoveItemReference();
                }
            }

            base.OnPropertyChanged(e);
        }

        /// <summary>
        /// Hooks removal notifications again whenever the event moves into an activity;
        /// Container_ItemRemoved unhooks them.
        /// </summary>
        protected override void OnContainerChanged()
        {
            if (Container is Authoring.Activity)
            {
                Container.ItemRemoved += Container_ItemRemoved;
                Container.AnyItemRemoved += Container_ItemRemoved;
            }

            base.OnContainerChanged();
        }

        protected override void OnSave(SourceCode.Framework.ISerializationInfo content)
        {
            // Writes the backing field, which the Action getter and setter keep equal to the
            // item's real action.
            content.SetProperty(StrAction, _action);

            base.OnSave(content);
        }

        protected override void OnLoad(SourceCode.Framework.ISerializationInfo content)
        {
            // Goes through the setter, so an item of the saved action's class is created before
            // base.OnLoad runs.
            Action = (ActiveDirectoryEventAction)content.GetEnum(StrAction, typeof(ActiveDirectoryEventAction));
            base.OnLoad(content);
        }

        /// <summary>
        /// One handler serves both removal events. It acts only when this event is the item
        /// removed: it unhooks both events and removes the item's references from the owning
        /// process.
        /// </summary>
        private void Container_ItemRemoved(object sender, ItemChangeEventArgs e)
        {
            if (e.Item == this)
            {
                e.Container.ItemRemoved -= Container_ItemRemoved;
                e.Container.AnyItemRemoved -= Container_ItemRemoved;
                var createRef = ActiveDirectoryEventItem as ICreateItemReference;
                if (createRef != null && e.Container is Authoring.Activity)
                {
                    createRef.RemoveItemReference((e.Container as Authoring.Activity).Process);
                }
            }
        }

        /// <summary>
        /// For example, GetCurrentEventItem&lt;CreateUserEventItem&gt;() succeeds only while the
        /// item is a CreateUserEventItem; a mismatch throws InvalidCastException naming the
        /// requested type.
        /// </summary>
        public TEventItem GetCurrentEventItem<TEventItem>() where TEventItem : ActiveDirectoryEventItem
        {
            if (!(ActiveDirectoryEventItem is TEventItem))
            {
                throw new InvalidCastException(string.Format("The EventItem cannot be cast to type {0}, is the Action property set correctly?", typeof(TEventItem).Name));
            }

            return ActiveDirectoryEventItem as TEventItem;
        }

        /// <summary>
        /// Creates a new item of the class for each action; an unlisted value falls back to
        /// CreateUserEventItem.
        /// </summary>
        private ActiveDirectoryEventItem GetEventItem(ActiveDirectoryEventAction action)
        {
            switch (action)
            {
                case ActiveDirectoryEventAction.CreateUser:
                    return new CreateUserEventItem();
                case ActiveDirectoryEventAction.UpdateUser:
                    return new UpdateUserEventItem();
                case ActiveDirectoryEventAction.DisableUser:
                    return new DisableUserEventItem();
                case ActiveDirectoryEventAction.AddUserToGroup:
                    return new AddUserToGroupsEventItem();
                case ActiveDirectoryEventAction.RemoveUserFromGroup:
                    return new RemoveUserFromGroupsEventItem();
                case ActiveDirectoryEventAction.RemoveUserFromAllGroups:
                    return new RemoveUserFromAllGroupsEventItem();
                case ActiveDirectoryEventAction.CreateGroup:
                    return new CreateGroupEventItem();
                case ActiveDirectoryEventAction.UpdateGroup:
                    return new UpdateGroupEventItem();
                case ActiveDirectoryEventAction.RemoveGroup:
                    return new RemoveGroupEventItem();
                case ActiveDirectoryEventAction.AddMembersToGroup:
                    return new AddMembersToGroupEventItem();
                case ActiveDirectoryEventAction.RemoveMembersFromGroup:
                    return new RemoveMembersFromGroupEventItem();
                default:
                    return new CreateUserEventItem();

            }
        }

        /// <summary>
        /// Inverse of GetEventItem. The checks run in order and the first matching class wins; an
        /// unrecognized item reads as CreateUser.
        /// </summary>
        private ActiveDirectoryEventAction GetActionFromEventItem()
        {
            if (ActiveDirectoryEventItem is CreateUserEventItem)
                return ActiveDirectoryEventAction.CreateUser;
            if (ActiveDirectoryEventItem is UpdateUserEventItem)
                return ActiveDirectoryEventAction.UpdateUser;
            if (ActiveDirectoryEventItem is DisableUserEventItem)
                return ActiveDirectoryEventAction.DisableUser;
            if (ActiveDirectoryEventItem is AddUserToGroupsEventItem)
                return ActiveDirectoryEventAction.AddUserToGroup;
            if (ActiveDirectoryEventItem is RemoveUserFromGroupsEventItem)
                return ActiveDirectoryEventAction.RemoveUserFromGroup;
            if (ActiveDirectoryEventItem is RemoveUserFromAllGroupsEventItem)
                return ActiveDirectoryEventAction.RemoveUserFromAllGroups;
            if (ActiveDirectoryEventItem is CreateGroupEventItem)
                return ActiveDirectoryEventAction.CreateGroup;
            if (ActiveDirectoryEventItem is UpdateGroupEventItem)
                return ActiveDirectoryEventAction.UpdateGroup;
            if (ActiveDirectoryEventItem is RemoveGroupEventItem)
                return ActiveDirectoryEventAction.RemoveGroup;
            if (ActiveDirectoryEventItem is AddMembersToGroupEventItem)
                return ActiveDirectoryEventAction.AddMembersToGroup;
            if (ActiveDirectoryEventItem is RemoveMembersFromGroupEventItem)
                return ActiveDirectoryEventAction.RemoveMembersFromGroup;

            return ActiveDirectoryEventAction.CreateUser;
        }
    }
}
