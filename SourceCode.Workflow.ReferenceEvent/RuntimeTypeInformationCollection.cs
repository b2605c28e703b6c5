/*
 * Holds the generic argument descriptions of a RuntimeTypeInformation and disposes each of them
 * when the collection is disposed.
 */
using SourceCode.Framework;

namespace SourceCode.Workflow.ReferenceEvent
{
	public class RuntimeTypeInformationCollection : PersistableObjectCollectionBase<RuntimeTypeInformation, RuntimeTypeInformation>
	{
		public RuntimeTypeInformationCollection(RuntimeTypeInformation parent)
			: base(parent)
		{

		} 

		/// <summary>
		/// Generic arguments carry no lookup names, so lookup by name never finds an item.
		/// </summary>
		protected override int GetItemIndexByName(string name)
		{
			return -1;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Removes items from the end after disposing each one, keeping the remaining
				// indexes stable.
				while (Count > 0)
				{
					this[Count - 1].Dispose();
					RemoveAt(Count - 1);
				}
			}

			base.Dispose(disposing);
		}
	}
}
