using System.Linq;
using SourceCode.Framework;
using SourceCode.SharePoint.WebServices;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Common.SharePoint.Search;
using SourceCode.Workflow.Design;

namespace SourceCode.Workflow.Common.SharePoint.Search
{
    /// <summary>How deep below the site a search looks.</summary>
    public enum SearchScope
    {
        Site,
        OneLevel
    }
}

namespace SourceCode.Workflow.Design.SharePoint.Search
{
    /// <summary>What the search step does with what it finds.</summary>
    public enum ActionType
    {
        Select,
        StartWorkflow
    }

    /// <summary>How a metadata filter compares the field with the value.</summary>
    public enum Operators
    {
        Equals,
        NotEquals,
        Contains
    }

    /// <summary>A condition on one field (metadata column) of the searched items.</summary>
    public class SPMetaDataFilter : PersistableContainerObject
    {
        private SolriVo _field;
        private SolriVo _internalName;
        private SolriVo _value;
        private SolriVo _contentType;
        private string _fieldType;
        private Operators _operator;

        public SPMetaDataFilter()
        {
            _field = new SolriVo(this);
            _internalName = new SolriVo(this);
            _value = new SolriVo(this);
            _contentType = new SolriVo(this);
        }

        public SPMetaDataFilter(PersistableObject parent)
            : this()
        {
            Container = parent;
        }

        public SolriVo Field { get { return _field; } set { OnNotifyPropertyChanged("Field", ref _field, value); } }
        public SolriVo InternalName { get { return _internalName; } set { OnNotifyPropertyChanged("InternalName", ref _internalName, value); } }
        public SolriVo Value { get { return _value; } set { OnNotifyPropertyChanged("Value", ref _value, value); } }
        public SolriVo ContentType { get { return _contentType; } set { OnNotifyPropertyChanged("ContentType", ref _contentType, value); } }
        public string FieldType { get { return _fieldType; } set { OnNotifyPropertyChanged("FieldType", ref _fieldType, value); } }
        public Operators Operator { get { return _operator; } set { OnNotifyPropertyChanged("Operator", ref _operator, value); } }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetProperty("Field", _field);
            content.SetProperty("InternalName", _internalName);
            content.SetProperty("Value", _value);
            content.SetProperty("ContentType", _contentType);
            content.SetProperty("FieldType", _fieldType);
            content.SetProperty("Operator", _operator);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            _field = (SolriVo)content.GetPropertyAsPersistableObject("Field");
            _internalName = (SolriVo)content.GetPropertyAsPersistableObject("InternalName");
            _value = (SolriVo)content.GetPropertyAsPersistableObject("Value");
            _contentType = (SolriVo)content.GetPropertyAsPersistableObject("ContentType");
            _fieldType = content.GetPropertyAsString("FieldType");
            _operator = (Operators)content.GetPropertyAsEnum("Operator", typeof(Operators));
        }

        public override T Clone<T>()
        {
            T clone = base.Clone<T>();
            SPMetaDataFilter filter = clone as SPMetaDataFilter;
            if (filter != null)
            {
                filter.Field = _field.Clone<SolriVo>();
                filter.InternalName = _internalName.Clone<SolriVo>();
                filter.Value = _value.Clone<SolriVo>();
                filter.ContentType = _contentType.Clone<SolriVo>();
                filter.FieldType = _fieldType;
                filter.Operator = _operator;
            }
            return clone;
        }
    }

    /// <summary>
    /// A step that searches a SharePoint list or library of a site for items matching metadata
    /// filters (FilterConditions joins them by number, e.g. "1 And 2"), and puts what it finds
    /// into the process field named by Destination.
    /// </summary>
    public class SearchEventItem : EventItem
    {
        private SolriVo _siteUrl = new SolriVo();
        private SolriVo _sharePointList = new SolriVo();
        private SolriVo _sharePointFolder = new SolriVo();
        private SolriVo _destination = new SolriVo();
        private SolriVo _numberOfItems = new SolriVo();
        private SolriVo _filterConditions = new SolriVo();
        private readonly PersistableObjectList<SPMetaDataFilter> _filters;
        private ActionType _actionType;
        private K2SPBaseType _listType;
        private K2SPListTemplateType _listTmplType;
        private bool _listIsDocumentLibrary, _noBaseTypeSelected, _noTmplTypeSelected, _noLimit;
        private string _processFieldType;
        private SearchScope _searchScope;

        public SearchEventItem()
        {
            _filters = new PersistableObjectList<SPMetaDataFilter>(this);
            Extender = new CodeExtender();
        }

        public SolriVo SiteUrl { get { return _siteUrl; } set { OnNotifyPropertyChanged("SiteUrl", ref _siteUrl, value); } }
        public SolriVo SharePointList { get { return _sharePointList; } set { OnNotifyPropertyChanged("SharePointList", ref _sharePointList, value); } }
        public SolriVo SharePointFolder { get { return _sharePointFolder; } set { OnNotifyPropertyChanged("SharePointFolder", ref _sharePointFolder, value); } }
        /// <summary>The process field the found items go to.</summary>
        public SolriVo Destination { get { return _destination; } set { OnNotifyPropertyChanged("Destination", ref _destination, value); } }
        public SolriVo NumberOfItems { get { return _numberOfItems; } set { OnNotifyPropertyChanged("NumberOfItems", ref _numberOfItems, value); } }
        public SolriVo FilterConditions { get { return _filterConditions; } set { OnNotifyPropertyChanged("FilterConditions", ref _filterConditions, value); } }
        public PersistableObjectList<SPMetaDataFilter> SPMetadataFilters { get { return _filters; } }
        public ActionType ActionType { get { return _actionType; } set { OnNotifyPropertyChanged("ActionType", ref _actionType, value); } }
        public K2SPBaseType ListType { get { return _listType; } set { OnNotifyPropertyChanged("ListType", ref _listType, value); } }
        public K2SPListTemplateType ListTmplType { get { return _listTmplType; } set { OnNotifyPropertyChanged("ListTmplType", ref _listTmplType, value); } }
        public bool ListIsDocumentLibrary { get { return _listIsDocumentLibrary; } set { OnNotifyPropertyChanged("ListIsDocumentLibrary", ref _listIsDocumentLibrary, value); } }
        public bool NoBaseTypeSelected { get { return _noBaseTypeSelected; } set { OnNotifyPropertyChanged("NoBaseTypeSelected", ref _noBaseTypeSelected, value); } }
        public bool NoTmplTypeSelected { get { return _noTmplTypeSelected; } set { OnNotifyPropertyChanged("NoTmplTypeSelected", ref _noTmplTypeSelected, value); } }
        /// <summary>True when every matching item is returned, not NumberOfItems of them.</summary>
        public bool NoLimit { get { return _noLimit; } set { OnNotifyPropertyChanged("NoLimit", ref _noLimit, value); } }
        public string ProcessFieldType { get { return _processFieldType; } set { OnNotifyPropertyChanged("ProcessFieldType", ref _processFieldType, value); } }
        public SearchScope SearchScope { get { return _searchScope; } set { OnNotifyPropertyChanged("SearchScope", ref _searchScope, value); } }

        /// <summary>Writes the search into the extender's configuration.</summary>
        protected override void PrepareConfigurationForBuild()
        {
            base.PrepareConfigurationForBuild();
            Extender.Configuration["SiteUrl"] = _siteUrl;
            Extender.Configuration["SharePointList"] = _sharePointList;
            Extender.Configuration["SharePointFolder"] = _sharePointFolder;
            Extender.Configuration["Destination"] = _destination;
            Extender.Configuration["FilterConditions"] = _filterConditions;
            Extender.Configuration["NumberOfItems"] = _noLimit ? new SolriVo() : _numberOfItems;
            Extender.Configuration["Settings"] = new SolriVo(new ValueTypePart(string.Format("ActionType={0};ListType={1};ListTemplate={2};Scope={3};ProcessFieldType={4}", _actionType, _listType, _listTmplType, _searchScope, _processFieldType)));
            for (int i = 0; i < _filters.Count; i++)
            {
                XmlPartWriter writer = new XmlPartWriter();
                writer.WriteStartElement("Filter");
                writer.WriteAttributeString("Operator", _filters[i].Operator.ToString());
                writer.WriteAttributeString("FieldType", _filters[i].FieldType);
                writer.WriteElementValue("Field", _filters[i].InternalName.Parts.Count > 0 ? _filters[i].InternalName : _filters[i].Field);
                writer.WriteElementValue("Value", new DecoratorPart(_filters[i].Value, DecoratorPartOptions.XmlEncode | DecoratorPartOptions.NullAsEmpty));
                writer.WriteEndElement();
                Extender.Configuration["Filter" + (i + 1)] = new SolriVo(writer.Parts);
            }
        }

        protected override void OnSave(ISerializationInfo content)
        {
            base.OnSave(content);
            content.SetProperty("SiteUrl", _siteUrl);
            content.SetProperty("SharePointList", _sharePointList);
            content.SetProperty("SharePointFolder", _sharePointFolder);
            content.SetProperty("Destination", _destination);
            content.SetProperty("NumberOfItems", _numberOfItems);
            content.SetProperty("FilterConditions", _filterConditions);
            content.SetListProperty("SPMetadataFilters", _filters);
            content.SetProperty("ActionType", _actionType);
            content.SetProperty("ListType", _listType);
            content.SetProperty("ListTmplType", _listTmplType);
            content.SetProperty("ListIsDocumentLibrary", _listIsDocumentLibrary);
            content.SetProperty("NoBaseTypeSelected", _noBaseTypeSelected);
            content.SetProperty("NoTmplTypeSelected", _noTmplTypeSelected);
            content.SetProperty("NoLimit", _noLimit);
            content.SetProperty("ProcessFieldType", _processFieldType);
            content.SetProperty("SearchScope", _searchScope);
        }

        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            _siteUrl = (SolriVo)content.GetPropertyAsPersistableObject("SiteUrl");
            _sharePointList = (SolriVo)content.GetPropertyAsPersistableObject("SharePointList");
            _sharePointFolder = (SolriVo)content.GetPropertyAsPersistableObject("SharePointFolder");
            _destination = (SolriVo)content.GetPropertyAsPersistableObject("Destination");
            _numberOfItems = (SolriVo)content.GetPropertyAsPersistableObject("NumberOfItems");
            _filterConditions = (SolriVo)content.GetPropertyAsPersistableObject("FilterConditions");
            content.GetListProperty("SPMetadataFilters", _filters);
            _actionType = (ActionType)content.GetPropertyAsEnum("ActionType", typeof(ActionType));
            _listType = (K2SPBaseType)content.GetPropertyAsEnum("ListType", typeof(K2SPBaseType));
            _listTmplType = (K2SPListTemplateType)content.GetPropertyAsEnum("ListTmplType", typeof(K2SPListTemplateType));
            _listIsDocumentLibrary = content.GetPropertyAsBoolean("ListIsDocumentLibrary");
            _noBaseTypeSelected = content.GetPropertyAsBoolean("NoBaseTypeSelected");
            _noTmplTypeSelected = content.GetPropertyAsBoolean("NoTmplTypeSelected");
            _noLimit = content.GetPropertyAsBoolean("NoLimit");
            _processFieldType = content.GetPropertyAsString("ProcessFieldType");
            _searchScope = (SearchScope)content.GetPropertyAsEnum("SearchScope", typeof(SearchScope));
        }

        public override T Clone<T>()
        {
            T clone = base.Clone<T>();
            SearchEventItem item = clone as SearchEventItem;
            if (item != null)
            {
                item.SiteUrl = _siteUrl.Clone<SolriVo>();
                item.SharePointList = _sharePointList.Clone<SolriVo>();
                item.SharePointFolder = _sharePointFolder.Clone<SolriVo>();
                item.Destination = _destination.Clone<SolriVo>();
                item.NumberOfItems = _numberOfItems.Clone<SolriVo>();
                item.FilterConditions = _filterConditions.Clone<SolriVo>();
                foreach (SPMetaDataFilter filter in _filters)
                    item._filters.Add(filter.Clone<SPMetaDataFilter>());
                item._actionType = _actionType;
                item._listType = _listType;
                item._listTmplType = _listTmplType;
                item._listIsDocumentLibrary = _listIsDocumentLibrary;
                item._noBaseTypeSelected = _noBaseTypeSelected;
                item._noTmplTypeSelected = _noTmplTypeSelected;
                item._noLimit = _noLimit;
                item._processFieldType = _processFieldType;
                item._searchScope = _searchScope;
            }
            return clone;
        }
    }
}
