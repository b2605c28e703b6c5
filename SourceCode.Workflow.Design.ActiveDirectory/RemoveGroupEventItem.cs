using System;
using System.Xml.Serialization;
using SourceCode.Framework;
using SourceCode.Framework.Design;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.Common.Extensions;
using SourceCode.SmartObjects.Client;

namespace SourceCode.Workflow.Design.ActiveDirectory
{
    /// <summary>
    /// Step that deletes one group, given by its name.
    /// </summary>
    [Serializable]
    public class RemoveGroupEventItem : ActiveDirectoryFromReferenceEventItem
    {

        public const string StrGroupName = "GroupName";

        private SolriVo _groupName;


        public SolriVo GroupName
        {
            get { return _groupName; }
            set { OnNotifyPropertyChanged<SolriVo>(StrGroupName, ref _groupName, value); }
        }

        /// <summary>
        /// saves the remove group event item to the serialization info content object.
        /// </summary>
        /// <param name="content"></param>
        protected override void OnSave(ISerializationInfo content)
        {
            // An empty group name is not saved, and on load the field keeps its default when the
            // key is absent.
            content.SetPropertyIfNotEmpty(StrGroupName, GroupName);
            base.OnSave(content);
        }

        /// <summary>
        /// Loads all the RemoveGroupEventItem's properties from a SerializationInfo object.
        /// </summary>
        /// <param name="content"></param>
        protected override void OnLoad(ISerializationInfo content)
        {
            content.ExcuteIfK2PropertyIsPresent(StrGroupName, f => GroupName = f);
            base.OnLoad(content);
        }


        #region PrepareConfigurationForBuild
        /// <summary>
        /// Preparing the configuration object for deployment
        /// Gets called from the AddTo method
        /// </summary>
        protected override void PrepareConfigurationForBuild()
        {
            // Set before the base call, so the base may overwrite this key.
            Extender.Configuration[StrGroupName] = GroupName;
            base.PrepareConfigurationForBuild();
        }

        #endregion

        public override T Clone<T>()
        {
            var cloned = base.Clone<RemoveGroupEventItem>();
            // Copy of the field, so edits on the clone do not reach this item.
            cloned.GroupName = this._groupName.Clone<SolriVo>();
            return cloned as T;
        }

    }
}
