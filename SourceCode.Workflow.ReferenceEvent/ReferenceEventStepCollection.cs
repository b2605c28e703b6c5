using SourceCode.Framework;
using SourceCode.Framework.Collections;

namespace SourceCode.Workflow.ReferenceEvent
{
    public class ReferenceEventStepCollection : PersistableObjectCollectionBase<ReferenceEventItem, ReferenceEventStep>
    {
        public ReferenceEventStepCollection(ReferenceEventItem parent) : base(parent) { }

        /// <summary>
        /// Steps have no name, so lookup by name always fails.
        /// </summary>
        protected override int GetItemIndexByName(string name)
        {
            return -1;  //steps have no name, so dont attempt to search for them
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposing a step removes it from this collection, and the RemoveAt ensures the
                // loop still ends; removing from the end keeps indexes valid.
                while (this.Count > 0)
                {
                    this[this.Count - 1].Dispose(); //this causes the collection to remove the item
                    this.RemoveAt(this.Count - 1);  //so have to force it...
                }
            }

            base.Dispose(disposing);
        }
    }
}
