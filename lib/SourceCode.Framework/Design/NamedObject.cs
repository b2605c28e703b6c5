namespace SourceCode.Framework.Design
{
    /// <summary>
    /// A persistable object with a name, a description and metadata, saved with it.
    /// </summary>
    public abstract class NamedObject : PersistableContainerObject
    {
        private string _name;
        private string _description;
        private string _metaData = string.Empty;

        public virtual string Name
        {
            get { return _name; }
            set { OnNotifyPropertyChanged("Name", ref _name, value); }
        }

        public string Description
        {
            get { return _description; }
            set { OnNotifyPropertyChanged("Description", ref _description, value); }
        }

        public string MetaData
        {
            get { return _metaData; }
            set { OnNotifyPropertyChanged("MetaData", ref _metaData, value); }
        }

        protected internal override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            if (_name != null)
                content.SetProperty("Name", _name);
            if (_description != null)
                content.SetProperty("Description", _description);
            if (_metaData != null)
                content.SetProperty("MetaData", _metaData);
        }

        protected internal override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            if (content.HasProperty("Name"))
                _name = content.GetPropertyAsString("Name");
            if (content.HasProperty("Description"))
                _description = content.GetPropertyAsString("Description");
            if (content.HasProperty("MetaData"))
                _metaData = content.GetPropertyAsString("MetaData");
        }

        /// <summary>A copy with the same name, description and metadata.</summary>
        public override T Clone<T>()
        {
            T clone = base.Clone<T>();
            NamedObject item = clone as NamedObject;
            if (item != null)
            {
                item._name = _name;
                item._description = _description;
                item._metaData = _metaData;
            }
            return clone;
        }
    }
}

namespace SourceCode.Framework
{
    /// <summary>What a designer keeps of a document beside the document itself (a layout, ...), by name.</summary>
    public abstract class View : Design.NamedObject
    {
        /// <summary>
        /// The selection of the designer showing the view: the selection service of the view's site,
        /// or of the first sited object it belongs to; null when no designer shows it.
        /// </summary>
        public System.ComponentModel.Design.ISelectionService Selection
        {
            get
            {
                for (PersistableObject item = this; item != null; item = item.Container)
                    if (item.Site != null)
                        return (System.ComponentModel.Design.ISelectionService)item.Site.GetService(typeof(System.ComponentModel.Design.ISelectionService));
                return null;
            }
        }
    }
}
