/*
 * Holds the single design-time setting, the user's logon name, for a step that removes a user from
 * all groups. It moves that value through save, load, build configuration and cloning, and hands
 * off to the base item's own handling after each step.
 */
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.Common.Extensions;

namespace SourceCode.Workflow.Design.ActiveDirectory
{
    public class RemoveUserFromAllGroupsEventItem : ActiveDirectoryFromReferenceEventItem
    {
        #region Properties

        public const string StrUserLogonName = "UserLogonName";

        public SolriVo UserLogonName
        {
            get { return _userLogonName; }
            set { OnNotifyPropertyChanged(StrUserLogonName, ref _userLogonName, value); }
        }

        #endregion Properties

        #region Members

        /// <summary>
        /// No constructor sets this, so it stays null until it is assigned or loaded, and Clone has
        /// to allow for that.
        /// </summary>
        private SolriVo _userLogonName;

        #endregion Members

        protected override void OnSave(ISerializationInfo content)
        {
            // Save and build read UserLogonName, so they rely on it having been set or loaded
            // first.
            content.SetPropertyIfNotEmpty(StrUserLogonName, UserLogonName);
            base.OnSave(content);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            content.ExcuteIfK2PropertyIsPresent(StrUserLogonName, value => UserLogonName = value);
            base.OnLoad(content);
        }

        protected override void PrepareConfigurationForBuild()
        {
            Extender.Configuration[StrUserLogonName] = UserLogonName;
            base.PrepareConfigurationForBuild();
        }

        public override T Clone<T>()
        {
            RemoveUserFromAllGroupsEventItem item = base.Clone<RemoveUserFromAllGroupsEventItem>();
            // A null logon name stays null on the copy; otherwise the copy gets its own clone, so
            // edits to one never reach the other.
            item.UserLogonName = UserLogonName == null ? null : UserLogonName.Clone<SolriVo>();
            return item as T;
        }
    }
}
