/*
 * Ordered list of a step's properties. It finds items by name and stamps each added or inserted
 * item with the collection's before flag, so every property knows which of the step's lists holds
 * it. UpdateChildren reapplies the flag to all items after it changes.
 */
using SourceCode.Framework;

namespace SourceCode.Workflow.ReferenceEvent
{
    public class ReferenceEventPropertyCollection : PersistableObjectCollectionBase<ReferenceEventStep, ReferenceEventProperty>
    {
        public ReferenceEventPropertyCollection(ReferenceEventStep parent) : base(parent) { }

        /// <summary>
        /// Linear search that returns the index of the first item with exactly this name, or -1.
        /// With duplicate names, only the first can be found by name.
        /// </summary>
        protected override int GetItemIndexByName(string name)
        {
            var index = 0;
            foreach (ReferenceEventProperty item in this)
            {
                if (item.Name == name)
                    return index;
                index++;
            }
            return -1;
        }

        internal bool _isBeforeCollection;

        public override int Add(ReferenceEventProperty item)
        {
            if (item != null)
                item._isBeforeProperty = _isBeforeCollection;
            return base.Add(item);
        }

        public override void Insert(int index, ReferenceEventProperty item)
        {
            if (item != null)
                item._isBeforeProperty = _isBeforeCollection;
            base.Insert(index, item);
        }

        internal void UpdateChildren()
        {
            foreach (ReferenceEventProperty item in this)
                item._isBeforeProperty = _isBeforeCollection;
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                // Works from the end, so each removal does not shift the items still waiting to be
                // disposed.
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
