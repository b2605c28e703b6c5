// Stands in for the item collections of the ComponentFactory Krypton Ribbon: every change is
// reported to the owner so the ribbon redraws the tab it belongs to.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ComponentFactory.Krypton.Ribbon
{
    public class RibbonCollection<T> : Collection<T>
    {
        private readonly Action _changed;

        internal RibbonCollection(Action changed)
        {
            _changed = changed;
        }

        public void AddRange(IEnumerable<T> items)
        {
            foreach (T item in items)
                Add(item);
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            _changed();
        }

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
            _changed();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            _changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            _changed();
        }
    }
}
