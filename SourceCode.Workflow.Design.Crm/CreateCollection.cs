/*
 * Holds the CreateEntity items of one CrmEventItem, which is passed to the base collection as
 * owner and also kept to build new items. The parameter overload of Add creates a CreateEntity
 * bound to that event item and appends it. The indexer and RemoveAt accept only 0 to Count - 1 and
 * throw a plain Exception otherwise.
 */
using System;
using SourceCode.Framework;
using SourceCode.Workflow.Authoring;

namespace SourceCode.Workflow.Design.Crm
{
	public class CreateCollection : PersistableObjectCollectionBase<CrmEventItem, CreateEntity>  
	{
		private CrmEventItem _CrmEventItem;
		public CreateCollection(CrmEventItem CrmEventItem) : base(CrmEventItem)
		{
			_CrmEventItem = CrmEventItem;
		}

		protected override int GetItemIndexByName(string name)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		// Creates a new CreateEntity property instance and adds it to the collection
        public void Add(SolriVo crmServerUrl, SolriVo organizationName, SolriVo entityType, bool saveItemReference,
            SolriVo itemReference, AttributesProperty attributes)
        {
            // The stored event item is passed in so new items share the collection's owner; after
            // Dispose it is null.
            var item = new CreateEntity(_CrmEventItem, crmServerUrl, organizationName, entityType, saveItemReference,
                itemReference, attributes);

			Add(item);
		}

		public int Add(CreateEntity item)
		{
			return base.Add(item);
		}

		public CreateEntity this[int index]
		{
			get
			{
			    if (index > -1 && index < Count)
					return base[index];
				else
					throw new Exception("Index was out of bounds");
			}
			set
			{
				if (index > -1 && index < Count)
					base[index] = value;
				else
					throw new Exception("Index was out of bounds");
			}
		}
		public void Remove(CreateEntity item)
		{
			base.Remove(item);
		}
		public void RemoveAt(int index)
		{
			// Removal goes through the item found at the index, so it follows the same path as
			// Remove.
			if (index > -1 && index < Count)
				base.Remove(base[index]);
			else
				throw new Exception("Index was out of bounds");
		}

		protected override void Dispose(bool disposing)
		{
			// Do not dispose the event because it might be used by other objects!
            _CrmEventItem = null;
			base.Dispose(disposing);
		}
	}
}
