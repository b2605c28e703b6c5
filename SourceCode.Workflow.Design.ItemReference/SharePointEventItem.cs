using System;
using SourceCode.Framework;
using SourceCode.Workflow.Common.SharePoint.Search;
using SourceCode.Workflow.Authoring;
using SourceCode.Workflow.Design.SharePoint.Search;
using System.Globalization;

namespace SourceCode.Workflow.Design.ItemReference
{
    /// <summary>
    ///     Represents a SharePoint event item definition for the Item Reference Wizard
    /// </summary>
    public class SharePointEventItem : SearchEventItem
    {
        private const string _contentTypeConstant = "ContentType";
        private const string Documents = "Documents";
        private const string ListItems = "ListItems";
        private string _contentType;

        /// <summary>
        ///     Initializes a new instance of the <see cref="SharePointEventItem"/>
        /// </summary>
        public SharePointEventItem()
        {
        }

        /// <summary>
        ///     Gets the SharePoint <see cref="ItemReferenceEvent"/>
        /// </summary>
        public new ItemReferenceEvent Event
        {
            // Null when the base event is not an ItemReferenceEvent.
            get { return base.Event as ItemReferenceEvent; }
        }

        /// <summary>
        /// Gets or sets a <see cref="Boolean"/> value that indicates whether to return the only first item
        /// </summary>
        public bool ReturnOnlyFirstItem { get; set; }

        /// <summary>
        /// Gets or sets the specified item content type of the reference items
        /// </summary>
		public string ContentType
		{
			get { return _contentType; }
            set { OnNotifyPropertyChanged(_contentTypeConstant, ref _contentType, value); }
		}

        /// <summary>
        /// Initializes base event item members
        /// </summary>
        /// <param name="selectedAction">The save action type</param>
        public void InitializeBaseMembers(ReferenceItemEventAction selectedAction)
        {
            // Lookups only read existing items, so the action is always Select, whatever kind of
            // item is chosen.
            ActionType = ActionType.Select;

            switch(selectedAction)
            {
                case ReferenceItemEventAction.SharePointListItem:
                {
                    ListType =  SourceCode.SharePoint.WebServices.K2SPBaseType.GenericList;
                    ListIsDocumentLibrary = false;
                    ProcessFieldType = ListItems;
                    break;
                }
                case ReferenceItemEventAction.SharePointDocument:
                {
                    ListType = SourceCode.SharePoint.WebServices.K2SPBaseType.DocumentLibrary;
                    ListIsDocumentLibrary = true;
                    ProcessFieldType = Documents;
                    break;
                }
                // Only the two SharePoint kinds set up a list search; CRMEntity and any other
                // value land here.
                default:
                    throw new ArgumentOutOfRangeException("selectedAction");
            }

            NoBaseTypeSelected = false;
            // All list templates are allowed, and NoTmplTypeSelected records that no single
            // template was chosen.
            ListTmplType = SourceCode.SharePoint.WebServices.K2SPListTemplateType.All;
            NoTmplTypeSelected = true;
            SearchScope = SearchScope.Site;
        }

        /// <summary>
        /// Populates the content with the SharePointEventItem properties
        /// </summary>
        /// <param name="content">
        ///     An <see cref="ISerializationInfo"/> storage reference for properties.
        /// </param>
        protected override void OnSave(ISerializationInfo content)
        {
            // NoLimit is the stored form of ReturnOnlyFirstItem, so it is set first; OnLoad reads
            // it back as ReturnOnlyFirstItem = !NoLimit.
            NoLimit = !ReturnOnlyFirstItem;

            if(ReturnOnlyFirstItem)
            {
                // Returning only the first item caps the search at one result; otherwise an empty
                // field is stored alongside NoLimit = true.
                NumberOfItems = SolriVoFactory.CreateSolriVo<int>(1);
            }
            else
            {
                NumberOfItems = new SolriVo();
            }

            string filterText = string.Empty;

            // Filter numbers are 1-based and all are joined with And, so every filter must match.
            // With three filters the text is "1 And 2 And 3"; with none it stays empty.
            for(int i = 1; i <= SPMetadataFilters.Count; i++)
            {
                if(string.IsNullOrEmpty(filterText))
                {
                    filterText = i.ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    filterText = filterText + string.Format(CultureInfo.InvariantCulture, " And {0}", i);
                }
            }

            // Construct expression
            FilterConditions.Parts.Clear();
            FilterConditions.Parts.Add(new ValueTypePart(filterText));

            // The content type is written before base.OnSave, so it is stored with the rest of the
            // item's properties.
            content.SetProperty(_contentTypeConstant , _contentType);
            base.OnSave(content);
        }

        /// <summary>
        /// Loads content in to the SharePointEventItem properties
        /// </summary>
        /// <param name="content">
        ///     An <see cref="ISerializationInfo"/> storage reference for properties.
        /// </param>
        protected override void OnLoad(ISerializationInfo content)
        {
            base.OnLoad(content);
            ReturnOnlyFirstItem = !NoLimit; 

            // The first filter's content type is a fallback for content that has no stored
            // ContentType property; a stored value is read next and overrides it.
            if(SPMetadataFilters.Count != 0 && !string.IsNullOrEmpty(SPMetadataFilters[0].ContentType.Text))
            {
                ContentType = SPMetadataFilters[0].ContentType.Text;
            }

            if(content.HasProperty(_contentTypeConstant))
            {
                ContentType = content.GetPropertyAsString(_contentTypeConstant);
            }
        }

        /// <summary>
        /// Clones the <see cref="SharePointEventItem"/>
        /// </summary>
        /// <returns>A clone of the <see cref="SharePointEventItem"/></returns>
        public override T Clone<T>()
        {
            SharePointEventItem result = base.Clone<SharePointEventItem>();

            result.ReturnOnlyFirstItem = ReturnOnlyFirstItem;
            result.ContentType = _contentType;

            return result as T;
        }
    }
}
