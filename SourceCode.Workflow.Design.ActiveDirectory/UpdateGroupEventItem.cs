/*
 * Holds the design-time settings for a step that updates an existing directory group, with a
 * separate new name beside the group's current name. It moves these settings through save, load,
 * build configuration and cloning. Each property raises a change notification under the same key
 * used for the serialized property and for the configuration entry. Scope and type start at None,
 * and PrepareConfigurationForBuild hands None over as an empty value rather than as a name.
 */
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.Common.Extensions;

namespace SourceCode.Workflow.Design.ActiveDirectory
{
    /// <summary>
    /// Design-time settings for a step that updates an existing group; every field is held as a
    /// SolriVo so it can carry either a fixed value or a runtime expression.
    /// </summary>
    public class UpdateGroupEventItem : ActiveDirectoryFromReferenceEventItem
    {
        #region Properties

        /// <summary>
        /// Keys double as property-changed names, serialized property names and build configuration
        /// keys; they match the create step's keys except for NewGroupName.
        /// </summary>
        public const string StrGroupName = "GroupName";
        public const string StrNewGroupName = "NewGroupName";
        public const string StrLegacyGroupName = "LegacyGroupName";
        public const string StrDescription = "Description";
        public const string StrGroupScope = "GroupScope";
        public const string StrGroupType = "GroupType";
        public const string StrEmail = "Email";
        public const string StrManagedBy = "ManagedBy";
        public const string StrManagerCanUpdateMembershipList = "ManagerCanUpdateMembershipList";

        /// <summary>
        /// GroupName and NewGroupName are separate settings, each saved, loaded and built under its
        /// own key.
        /// </summary>
        public SolriVo GroupName
        {
            get { return _groupName; }
            set { OnNotifyPropertyChanged(StrGroupName, ref _groupName, value); }
        }

        public SolriVo NewGroupName
        {
            get { return _newGroupName; }
            set { OnNotifyPropertyChanged(StrNewGroupName, ref _newGroupName, value); }
        }

        public SolriVo LegacyGroupName
        {
            get { return _legacyGroupName; }
            set { OnNotifyPropertyChanged(StrLegacyGroupName, ref _legacyGroupName, value); }
        }

        public SolriVo Description
        {
            get { return _description; }
            set { OnNotifyPropertyChanged(StrDescription, ref _description, value); }
        }

        public GroupScope GroupScope
        {
            get { return _groupScope; }
            set { OnNotifyPropertyChanged(StrGroupScope, ref _groupScope, value); }
        }

        public GroupType GroupType
        {
            get { return _groupType; }
            set { OnNotifyPropertyChanged(StrGroupType, ref _groupType, value); }
        }

        public SolriVo Email
        {
            get { return _email; }
            set { OnNotifyPropertyChanged(StrEmail, ref _email, value); }
        }

        public SolriVo ManagedBy
        {
            get { return _managedBy; }
            set { OnNotifyPropertyChanged(StrManagedBy, ref _managedBy, value); }
        }

        public bool ManagerCanUpdateMembershipList
        {
            get { return _managerCanUpdateMembershipList; }
            set { OnNotifyPropertyChanged(StrManagerCanUpdateMembershipList, ref _managerCanUpdateMembershipList, value); }
        }

        #endregion Properties

        #region Members

        private SolriVo
            _groupName,
            _newGroupName,
            _legacyGroupName,
            _description,
            _email,
            _managedBy;

        /// <summary>
        /// Both enums default to None, which PrepareConfigurationForBuild turns into an empty
        /// SolriVo instead of a name.
        /// </summary>
        private GroupScope _groupScope = GroupScope.None;
        private GroupType _groupType = GroupType.None;
        private bool _managerCanUpdateMembershipList;

        #endregion Members

        #region Initialize

        /// <summary>
        /// Every SolriVo starts non-null so save, build and clone can read them without null
        /// checks.
        /// </summary>
        public UpdateGroupEventItem()
        {
            _groupName = new SolriVo();
            _newGroupName = new SolriVo();
            _legacyGroupName = new SolriVo();
            _description = new SolriVo();
            _email = new SolriVo();
            _managedBy = new SolriVo();
        }

        #endregion Initialize

        protected override void OnSave(ISerializationInfo content)
        {
            // Text settings are written only when not empty and scope and type always, but the
            // manager flag only when true, unlike the create step, which always writes it.
            content.SetPropertyIfNotEmpty(StrGroupName, GroupName);
            content.SetPropertyIfNotEmpty(StrNewGroupName, NewGroupName);
            content.SetPropertyIfNotEmpty(StrLegacyGroupName, LegacyGroupName);
            content.SetPropertyIfNotEmpty(StrDescription, Description);
            content.SetProperty(StrGroupScope, GroupScope);
            content.SetProperty(StrGroupType, GroupType);
            content.SetPropertyIfNotEmpty(StrEmail, Email);
            content.SetPropertyIfNotEmpty(StrManagedBy, ManagedBy);
            content.SetPropertyIfTrue(StrManagerCanUpdateMembershipList, ManagerCanUpdateMembershipList);
            base.OnSave(content);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            // Properties absent from the content leave the constructor's empty SolriVo instances
            // in place; scope and type are always written by OnSave, so GetEnum reads them back
            // under the same keys.
            content.ExcuteIfK2PropertyIsPresent(StrGroupName, f => GroupName = f);
            content.ExcuteIfK2PropertyIsPresent(StrNewGroupName, f => NewGroupName = f);
            content.ExcuteIfK2PropertyIsPresent(StrLegacyGroupName, f => LegacyGroupName = f);
            content.ExcuteIfK2PropertyIsPresent(StrDescription, f => Description = f);
            GroupScope = (GroupScope) content.GetEnum(StrGroupScope, typeof (GroupScope));
            GroupType = (GroupType) content.GetEnum(StrGroupType, typeof (GroupType));
            content.ExcuteIfK2PropertyIsPresent(StrEmail, f => Email = f);
            content.ExcuteIfK2PropertyIsPresent(StrManagedBy, f => ManagedBy = f);
            // OnSave writes this flag only when true, so a cleared flag relies on GetBoolIfPresent
            // treating an absent entry as false.
            ManagerCanUpdateMembershipList = content.GetBoolIfPresent(StrManagerCanUpdateMembershipList);
            base.OnLoad(content);
        }

        protected override void PrepareConfigurationForBuild()
        {
            // Text settings go into the configuration as they are, even when empty.
            Extender.Configuration[StrGroupName] = GroupName;
            Extender.Configuration[StrNewGroupName] = NewGroupName;
            Extender.Configuration[StrLegacyGroupName] = LegacyGroupName;
            Extender.Configuration[StrDescription] = Description;
            // An empty SolriVo in place of a scope name lets the build tell "not set" apart from a
            // real scope.
            if (GroupScope != GroupScope.None)
            {
                // A set scope goes in by name; for example GroupScope.Global becomes the field
                // "Global".
                Extender.Configuration[StrGroupScope] = ConfigSettingFactory.CreateField(GroupScope.ToString());
            }
            else
            {
                Extender.Configuration[StrGroupScope] = new SolriVo();
            }
            // Type follows the same rule as scope: a name for any value but None, otherwise an
            // empty SolriVo.
            if (GroupType != GroupType.None)
            {
                Extender.Configuration[StrGroupType] = ConfigSettingFactory.CreateField(GroupType.ToString());
            }
            else
            {
                Extender.Configuration[StrGroupType] = new SolriVo();
            }
            Extender.Configuration[StrEmail] = Email;
            Extender.Configuration[StrManagedBy] = ManagedBy;
            // The manager flag is always placed in the configuration, even when false, though save
            // omits it in that case.
            Extender.Configuration[StrManagerCanUpdateMembershipList] =
                ConfigSettingFactory.CreateField(ManagerCanUpdateMembershipList);
            base.PrepareConfigurationForBuild();
        }

        /// <summary>
        /// Each SolriVo is cloned so editing the copy never changes this step; enums and bools copy
        /// by value.
        /// </summary>
        public override T Clone<T>()
        {
            // The base copy is made first, then each setting on this class is assigned through its
            // setter, which raises change notifications on the copy.
            UpdateGroupEventItem item = base.Clone<UpdateGroupEventItem>();
            item.GroupName = _groupName.Clone<SolriVo>();
            item.NewGroupName = _newGroupName.Clone<SolriVo>();
            item.LegacyGroupName = _legacyGroupName.Clone<SolriVo>();
            item.Description = _description.Clone<SolriVo>();
            item.GroupScope = _groupScope;
            item.GroupType = _groupType;
            item.Email = _email.Clone<SolriVo>();
            item.ManagedBy = _managedBy.Clone<SolriVo>();
            item.ManagerCanUpdateMembershipList = _managerCanUpdateMembershipList;
            return item as T;
        }
    }
}
