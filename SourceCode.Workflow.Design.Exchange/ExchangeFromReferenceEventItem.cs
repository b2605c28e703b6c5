/*
 * Holds an Exchange event item's choice of whether to use an item reference, and that reference's
 * name. Both values are kept in step through saving, loading, cloning and build configuration. The
 * same key constants are used in the serialized content and in the extender configuration, and the
 * base class handles everything else at each step.
 */
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.Common.ItemReferences;
using SourceCode.Workflow.Design.Common.Extensions;

namespace SourceCode.Workflow.Design.Exchange
{
    public class ExchangeFromReferenceEventItem : ExchangeEventItem, IFromReferenceEventItem
    {
        public const string StrUseItemReference = "UseItemReference";
        public const string StrItemReferenceName = "ItemReferenceName";

        private bool _useItemReference;
        private string _itemReferenceName;

        public bool UseItemReference
        {
            get { return _useItemReference; }
            set { OnNotifyPropertyChanged(StrUseItemReference, ref _useItemReference, value); }
        }

        public string ItemReferenceName
        {
            get { return _itemReferenceName; }
            set { OnNotifyPropertyChanged(StrItemReferenceName, ref _itemReferenceName, value); }
        }

        #region PO Methods and Events

        protected override void OnSave(SourceCode.Framework.ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetPropertyIfTrue(StrUseItemReference, UseItemReference);
            content.SetProperty(StrItemReferenceName, ItemReferenceName);            
        }

        protected override void OnLoad(SourceCode.Framework.ISerializationInfo content)
        {
            base.OnLoad(content);
            // The name is read back only when the flag is true. When the flag is false, the name
            // keeps whatever value the item already has, even though OnSave writes the name
            // whatever the flag is.
            UseItemReference = content.GetBoolIfPresent(StrUseItemReference);
            if (UseItemReference)
                ItemReferenceName = content.GetStringIfPresent(StrItemReferenceName);
        }
        #endregion

        #region Overrides

        protected override void PrepareConfigurationForBuild()
        {
            base.PrepareConfigurationForBuild();

            // Both values are wrapped as single-part fields. In the second call T is inferred as
            // string, so a null name still gives a field with one part whose value is null.
            Extender.Configuration[StrUseItemReference] = ConfigSettingFactory.CreateField<bool>(UseItemReference);
            Extender.Configuration[StrItemReferenceName] = ConfigSettingFactory.CreateField(ItemReferenceName);
        }
        
        public override T Clone<T>()
        {
            var item = base.Clone<ExchangeFromReferenceEventItem>();
            item.UseItemReference = UseItemReference;
            item.ItemReferenceName = ItemReferenceName;
            return item as T;
        } 

        #endregion
    }
}
