/*
 * Holds a step's parameters in order, finds one by its name, and disposes every parameter when the
 * collection itself is disposed.
 */
using SourceCode.Framework;

namespace SourceCode.Workflow.ReferenceEvent
{
	public class ReferenceEventParameterCollection : PersistableObjectCollectionBase<ReferenceEventStep, ReferenceEventParameter>
	{
		public ReferenceEventParameterCollection(ReferenceEventStep parent)
			: base(parent)
		{

		}

		/// <summary>
		/// Linear scan returning the index of the first parameter with that name, or -1 when none
		/// matches or the collection is empty.
		/// </summary>
		protected override int GetItemIndexByName(string name)
		{
			int i = 0;
			foreach (ReferenceEventParameter param in this)
			{
				if (param.Name == name)
					return i;
				i++;
			}

			return -1;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Disposes and removes from the end, so no remaining item's index shifts while the
				// loop runs.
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
