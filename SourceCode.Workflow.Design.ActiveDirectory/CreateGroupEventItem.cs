/*
 * Holds the design-time settings for a step that creates a directory group and carries them along
 * three paths. OnSave and OnLoad move them to and from serialized content,
 * PrepareConfigurationForBuild copies them into the extender's configuration, and Clone makes a
 * deep copy. The same string constants serve as change-notification names, serialized property
 * names and configuration keys. When CreateItemReference is on, the step also keeps an "ADGroup"
 * item reference in the owning process's XML fields. That reference is rewritten on each save and
 * removed whenever ItemReferenceName is assigned.
 */
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Common.ItemReferences;
using SourceCode.Workflow.Design.Common.Extensions;
using SourceCode.Workflow.Design.Common.ItemReferences;

namespace SourceCode.Workflow.Design.ActiveDirectory
{
    public class CreateGroupEventItem : ActiveDirectoryEventItem, ICreateItemReference
    {
        #region Properties

        /// <summary>
        /// Each key below is used three ways: as the property-changed name, as the serialized
        /// property name and as the build configuration key, so content saved under an old key
        /// would no longer be read back after a rename.
        /// </summary>
        public const string StrGroupName = "GroupName";
        public const string StrLegacyGroupName = "LegacyGroupName";
        public const string StrDescription = "Description";
        public const string StrGroupScope = "GroupScope";
        public const string StrGroupType = "GroupType";
        public const string StrEmail = "Email";
        public const string StrManagedBy = "ManagedBy";
        public const string StrManagerCanUpdateMembershipList = "ManagerCanUpdateMembershipList";
        public const string StrCreateItemReference = "CreateItemReference";
        public const string StrItemReferenceName = "ItemReferenceName";

        /// <summary>
        /// Setters hand the new value and the backing field to OnNotifyPropertyChanged under the
        /// matching key rather than assigning the field directly.
        /// </summary>
        public SolriVo GroupName
        {
            get { return _groupName; }
            set { OnNotifyPropertyChanged(StrGroupName, ref _groupName, value); }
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

        /// <summary>
        /// Gates the item reference: SetItemReference and RemoveItemReference(Process) do nothing
        /// while this is false, and save and load skip ItemReferenceName.
        /// </summary>
        public bool CreateItemReference
        {
            get { return _createItemReference; }
            set { OnNotifyPropertyChanged(StrCreateItemReference, ref _createItemReference, value); }
        }

        public string ItemReferenceName
        {
            get { return _itemReferenceName; }
            set
            {
                // Runs before the name changes, so the reference removed is the one stored under
                // the old name; while the flag is on, the next save writes it again under the new
                // name.
                RemoveItemReference();
                OnNotifyPropertyChanged(StrItemReferenceName, ref _itemReferenceName, value);
            }
        }

        #endregion Properties

        #region Members

        private SolriVo
            _groupName,
            _legacyGroupName,
            _description,
            _email,
            _managedBy;

        /// <summary>
        /// New steps default to a global scope, while _groupType starts at the enum's zero value.
        /// </summary>
        private GroupScope _groupScope = GroupScope.Global;
        private GroupType _groupType;
        private bool _managerCanUpdateMembershipList;
        private bool _createItemReference;
        private string _itemReferenceName;

        #endregion Members

        #region Initialize

        /// <summary>
        /// All five SolriVo fields start as fresh instances so that save, build and Clone can call
        /// into them without null checks; OnLoad replaces one only when its property is present.
        /// </summary>
        public CreateGroupEventItem()
        {
            _groupName = new SolriVo();
            _legacyGroupName = new SolriVo();
            _description = new SolriVo();
            _email = new SolriVo();
            _managedBy = new SolriVo();
        }

        #endregion Initialize

        protected override void OnSave(ISerializationInfo content)
        {
            // Text settings are written only when not empty, whereas scope, type and the manager
            // flag are always written; CreateItemReference is written only when true, so content
            // for a step without a reference has no entry for it.
            content.SetPropertyIfNotEmpty(StrGroupName, GroupName);
            content.SetPropertyIfNotEmpty(StrLegacyGroupName, LegacyGroupName);
            content.SetPropertyIfNotEmpty(StrDescription, Description);
            content.SetProperty(StrGroupScope, GroupScope);
            content.SetProperty(StrGroupType, GroupType);
            content.SetPropertyIfNotEmpty(StrEmail, Email);
            content.SetPropertyIfNotEmpty(StrManagedBy, ManagedBy);
            content.SetProperty(StrManagerCanUpdateMembershipList, ManagerCanUpdateMembershipList);
            content.SetPropertyIfTrue(StrCreateItemReference, CreateItemReference);
            // Saving also refreshes the reference in the process, so its stored group name follows
            // the current GroupName each time the step is saved.
            if(CreateItemReference)
            {
                content.SetPropertyIfNotEmpty(StrItemReferenceName, ItemReferenceName);
                SetItemReference();
            }
            base.OnSave(content);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            // A missing property leaves the field as it is, which for a new item is the empty
            // instance from the constructor.
            content.ExcuteIfK2PropertyIsPresent(StrGroupName, f => GroupName = f);
            content.ExcuteIfK2PropertyIsPresent(StrLegacyGroupName, f => LegacyGroupName = f);
            content.ExcuteIfK2PropertyIsPresent(StrDescription, f => Description = f);
            content.ExcuteIfK2PropertyIsPresent(StrEmail, f => Email = f);
            content.ExcuteIfK2PropertyIsPresent(StrManagedBy, f => ManagedBy = f);
            GroupScope = (GroupScope) content.GetEnum(StrGroupScope, typeof (GroupScope));
            GroupType = (GroupType) content.GetEnum(StrGroupType, typeof (GroupType));
            ManagerCanUpdateMembershipList = content.GetBoolIfPresent(StrManagerCanUpdateMembershipList);
            // CreateItemReference is set before ItemReferenceName is read, mirroring OnSave, which
            // writes the name only when the flag is on; the name's setter also runs
            // RemoveItemReference against the name held before loading.
            CreateItemReference = content.GetBoolIfPresent(StrCreateItemReference);
            if (CreateItemReference)
            {
                ItemReferenceName = content.GetStringIfPresent(StrItemReferenceName);
            }
            base.OnLoad(content);
        }

        protected override void PrepareConfigurationForBuild()
        {
            // Every setting goes into the build configuration whatever its value; enums go in by
            // name, so GroupScope.Global becomes the field "Global", and bools and the reference
            // name are wrapped with ConfigSettingFactory.CreateField.
            Extender.Configuration[StrGroupName] = GroupName;
            Extender.Configuration[StrLegacyGroupName] = LegacyGroupName;
            Extender.Configuration[StrDescription] = Description;
            Extender.Configuration[StrEmail] = Email;
            Extender.Configuration[StrManagedBy] = ManagedBy;
            Extender.Configuration[StrGroupScope] = ConfigSettingFactory.CreateField(GroupScope.ToString());
            Extender.Configuration[StrGroupType] = ConfigSettingFactory.CreateField(GroupType.ToString());
            Extender.Configuration[StrManagerCanUpdateMembershipList] =
                ConfigSettingFactory.CreateField(ManagerCanUpdateMembershipList);
            Extender.Configuration[StrCreateItemReference] = ConfigSettingFactory.CreateField(CreateItemReference);
            Extender.Configuration[StrItemReferenceName] = ConfigSettingFactory.CreateField(ItemReferenceName);
            base.PrepareConfigurationForBuild();
        }

        public override T Clone<T>()
        {
            // SolriVo values are cloned so the copy shares no editable value with this step;
            // enums, bools and the string are assigned directly.
            CreateGroupEventItem item = base.Clone<CreateGroupEventItem>();
            item.GroupName = _groupName.Clone<SolriVo>();
            item.LegacyGroupName = _legacyGroupName.Clone<SolriVo>();
            item.Description = _description.Clone<SolriVo>();
            item.Email = _email.Clone<SolriVo>();
            item.ManagedBy = _managedBy.Clone<SolriVo>();
            item.GroupScope = _groupScope;
            item.GroupType = _groupType;
            item.ManagerCanUpdateMembershipList = _managerCanUpdateMembershipList;
            // The flag is copied before the name because the name's setter calls
            // RemoveItemReference on the copy, and that method checks this flag.
            item.CreateItemReference = _createItemReference;
            item.ItemReferenceName = _itemReferenceName;
            return item as T;
        }

        /// <summary>
        /// Does nothing unless CreateItemReference is on and IsProcessAccessible reports a process
        /// to write to.
        /// </summary>
        public void SetItemReference()
        {
            if (CreateItemReference && this.IsProcessAccessible())
            {
                DesignTimeItemReferences itemReferences = new DesignTimeItemReferences(Event.Activity.Process.XmlFields);
                // Looks up the reference of kind "ADGroup" under ItemReferenceName, then clears it
                // so that after repeated saves it holds only the one current groupName entry.
                ItemReference reference = itemReferences.GetItemReference(ItemReferenceName, "ADGroup");
                reference.Clear();

                // Stores the design-time value of GroupName, then writes the reference back into
                // the process's XML fields.
                reference.AddItem("groupName", GroupName.DesignTimeValue);
                itemReferences.SetItemReference(reference);
            }
        }

        /// <summary>
        /// Resolves the process through Event.Activity only after IsProcessAccessible succeeds,
        /// then defers to the overload.
        /// </summary>
        public void RemoveItemReference()
        {
            if (this.IsProcessAccessible())
            {
                RemoveItemReference(Event.Activity.Process);
            }
        }

        /// <summary>
        /// Takes the process directly so callers can remove the reference from a given process; a
        /// null process or a cleared CreateItemReference leaves the XML fields untouched.
        /// </summary>
        public void RemoveItemReference(Process process)
        {
            if (process != null && CreateItemReference)
            {
                DesignTimeItemReferences itemReferences = new DesignTimeItemReferences(process.XmlFields);
                ItemReference reference = itemReferences.GetItemReference(ItemReferenceName, "ADGroup");
                itemReferences.RemoveItemReference(reference);
            }
        }
    }
}
