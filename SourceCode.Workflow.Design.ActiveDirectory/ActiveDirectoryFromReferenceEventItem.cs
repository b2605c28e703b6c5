/*
 * Adds an optional item reference to an Active Directory event item: a flag to use it and the
 * reference's name. Both values are saved, loaded, cloned and written into the build
 * configuration.
 */
namespace SourceCode.Workflow.Design.ActiveDirectory
{
    using SourceCode.Framework;
    using SourceCode.Workflow.Design.Common.Extensions;
    using SourceCode.Workflow.Design.Common.ItemReferences;

    public class ActiveDirectoryFromReferenceEventItem : ActiveDirectoryEventItem, IFromReferenceEventItem
    {
        private bool _useItemReference;
        public const string StrUseItemReference = "UseItemReference";

        public bool UseItemReference
        {
            get { return _useItemReference; }
            set { OnNotifyPropertyChanged(StrUseItemReference, ref _useItemReference, value); }
        }

        private string _itemReferenceName;
        public const string StrItemReferenceName = "ItemReferenceName";

        public string ItemReferenceName
        {
            get { return _itemReferenceName; }
            set { OnNotifyPropertyChanged(StrItemReferenceName, ref _itemReferenceName, value); }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);

            // The flag is written only when it is true, while the name is always written.
            content.SetPropertyIfTrue(StrUseItemReference, UseItemReference);
            content.SetProperty(StrItemReferenceName, ItemReferenceName);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);

            UseItemReference = content.GetBoolIfPresent(StrUseItemReference);
            // The name is read back only when the flag is set; otherwise the property keeps
            // whatever value it already had.
            if (UseItemReference)
            {
                ItemReferenceName = content.GetStringIfPresent(StrItemReferenceName);
            }
        }

        protected override void PrepareConfigurationForBuild()
        {
            base.PrepareConfigurationForBuild();

            // Each value is wrapped as a single-part field; for example, a true flag becomes one
            // part that holds true with the value type bool.
            Extender.Configuration[StrUseItemReference] = ConfigSettingFactory.CreateField(UseItemReference);
            Extender.Configuration[StrItemReferenceName] = ConfigSettingFactory.CreateField(ItemReferenceName);
        }

        public override T Clone<T>()
        {
            // The base clone copies the inherited state, and the two reference settings are then
            // copied onto it.
            var result = base.Clone<ActiveDirectoryFromReferenceEventItem>();
            result.UseItemReference = UseItemReference;
            result.ItemReferenceName = ItemReferenceName;
            return result as T;
        }

    }
}
