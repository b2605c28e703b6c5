/*
 * Extends ActiveDirectoryFromReferenceEventItem with a user logon name and a list of group values.
 * Both go through the same save, load, build and clone hooks as the base. Group values persist as
 * a list property, enter the build configuration in flattened form, and are copied item by item
 * when cloning.
 */
using System;
using System.Xml.Serialization;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.Common.Extensions;
using SourceCode.Workflow.Design.ActiveDirectory.Extensions;
using SourceCode.SmartObjects.Client;

namespace SourceCode.Workflow.Design.ActiveDirectory
{
    [Serializable]
    public class UpdateUserMembershipEventItem : ActiveDirectoryFromReferenceEventItem
    {

        public const string StrUserLogonName = "UserLogonName";
        /// <summary>
        /// Used both as the persisted list key and as the build configuration key for the groups.
        /// </summary>
        public const string StrGroupsName = "Groups";

        private SolriVo _userLogonName;
        private PersistableObjectList<SolriVo> _groups;


        public SolriVo UserLogonName
        {
            get { return _userLogonName; }
            set { this.OnNotifyPropertyChanged<SolriVo>(StrUserLogonName, ref _userLogonName, value); }
        }

        public PersistableObjectList<SolriVo> Groups
        {
            get { return _groups; }
            set { OnNotifyPropertyChanged<PersistableObjectList<SolriVo>>(StrGroupsName, ref _groups, value); }
        }

        public UpdateUserMembershipEventItem()
            : base()
        {
            _userLogonName = new SolriVo();
            // OnLoad fills this existing list in place, so the list has to exist before loading.
            _groups = new PersistableObjectList<SolriVo>();
        }

        /// <summary>
        /// saves the activedirectory event item to the serialization info content object.
        /// </summary>
        /// <param name="content"></param>
        protected override void OnSave(ISerializationInfo content)
        {
            content.SetPropertyIfNotEmpty(StrUserLogonName, this.UserLogonName);
            content.SetListPropertyIfNotEmpty(StrGroupsName, Groups);
            base.OnSave(content);
        }

        /// <summary>
        /// Loads all the UpdateUserMembershipEventItem's properties from a SerializationInfo object.
        /// </summary>
        /// <param name="content"></param>
        protected override void OnLoad(ISerializationInfo content)
        {
            content.ExcuteIfK2PropertyIsPresent(StrUserLogonName, value => this.UserLogonName = value);
            // Groups are read into the current list instance instead of being assigned, so loading
            // raises no property change for Groups.
            if (content.HasProperty(StrGroupsName)) content.GetListProperty(StrGroupsName, Groups);

            base.OnLoad(content);
        }
        #region PrepareConfigurationForBuild
        /// <summary>
        /// Preparing the configuration object for deployment
        /// Gets called from the AddTo method
        /// </summary>
        protected override void PrepareConfigurationForBuild()
        {
            Extender.Configuration[StrUserLogonName] = UserLogonName;
            // The configuration receives the result of the FlattenToListSolriVo extension rather
            // than the list object itself.
            Extender.Configuration[StrGroupsName] = Groups.FlattenToListSolriVo();
            base.PrepareConfigurationForBuild();
        }

        #endregion

        public override T Clone<T>()
        {
            var cloned = base.Clone<UpdateUserMembershipEventItem>();
            cloned.UserLogonName = this.UserLogonName.Clone<SolriVo>();
            // A fresh list filled with clones of each group keeps the copy from sharing the list,
            // or its items, with this instance.
            cloned.Groups = new PersistableObjectList<SolriVo>();
            foreach (var f in this.Groups)
                cloned.Groups.Add(f.Clone<SolriVo>());
            return cloned as T;

        }

    }
}
