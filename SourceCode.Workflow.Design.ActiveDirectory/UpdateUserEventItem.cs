/*
 * Design-time item for an Update user event that holds the user logon name and a set of additional
 * properties. Both values are set through OnNotifyPropertyChanged, saved to and loaded from
 * serialized content under fixed keys, copied into the extender configuration before a build, and
 * copied afresh when the item is cloned. In save, load and build, this class's own steps run
 * before the base class's.
 */
using SourceCode.Framework;
using SourceCode.Framework.Data;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.ActiveDirectory.Resources;
using SourceCode.Workflow.Design.ActiveDirectory.Validation;
using SourceCode.Workflow.Design.Common.Extensions;
using System;

namespace SourceCode.Workflow.Design.ActiveDirectory
{
    [SmartObjectMethod("Update")]
    public class UpdateUserEventItem : ActiveDirectoryFromReferenceEventItem, IHasAdditionalProperties
    {
        /// <summary>
        /// The same key names the property in change notifications, serialized content and the
        /// build configuration, so renaming it breaks loading of saved items.
        /// </summary>
        public const string StrUserLogonName = "UserLogonName";
        public const string StrAdditionalProperties = "AdditionalProperties";

        private SolriVo _userLogonName;
        private AdditionalProperties _additionalProperties;
        private bool _useItemReference;
        private string _itemReferenceName;


        [SmartObjectProperty("Name")]
        public SolriVo UserLogonName
        {
            get
            {
                return _userLogonName;
            }
            set
            {
                OnNotifyPropertyChanged(StrUserLogonName, ref _userLogonName, value);
            }
        }

        public AdditionalProperties AdditionalProperties
        {
            get { return _additionalProperties; }
            set
            {
                OnNotifyPropertyChanged(StrAdditionalProperties, ref _additionalProperties, value);
            }
        }

        public UpdateUserEventItem() :
            base()
        {
            // Both members are created here so OnLoad has an AdditionalProperties instance to load
            // into and Clone has values to copy.
            UserLogonName = new SolriVo(this);
            AdditionalProperties = new AdditionalProperties();
        }

        protected override void OnSave(ISerializationInfo content)
        {
            content.SetPropertyIfNotEmpty(StrUserLogonName, UserLogonName);
            content.SetListPropertyIfNotEmpty(StrAdditionalProperties, AdditionalProperties);

            base.OnSave(content);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            // The logon name is replaced only when the key is present, otherwise the constructor's
            // value stays; additional properties are loaded into the current instance rather than
            // replaced.
            content.ExcuteIfK2PropertyIsPresent(StrUserLogonName, value => { UserLogonName = value; });
            _additionalProperties.Load(content);

            base.OnLoad(content);
        }

        protected override void PrepareConfigurationForBuild()
        {
            Extender.Configuration[StrUserLogonName] = UserLogonName;
            Extender.Configuration[StrAdditionalProperties] = _additionalProperties.BuildXmlFieldPart();

            base.PrepareConfigurationForBuild();
        }


        public override T Clone<T>()
        {
            // The base clone is followed by fresh copies of both members so the clone shares
            // neither with the original.
            var clone = base.Clone<UpdateUserEventItem>();
            clone.UserLogonName = UserLogonName.Clone<SolriVo>();
            clone.AdditionalProperties = AdditionalProperties.Clone();

            return clone as T;
        }

        /// <summary>
        /// Routes the interface's event to this class's PropertyChanged event, so subscribers
        /// through either see the same notifications.
        /// </summary>
        event EventHandler<PropertyChangedEventArgs> IHasAdditionalProperties.PropertyChanged
        {
            add { PropertyChanged += value; }
            remove { PropertyChanged -= value; }
        }
    }
}
