/*
 * Describes a contiguous run of filter rows by inclusive Start and End indices into the page's
 * filter collection, plus the FilterItem objects in that run, child Groups and a Parent. The
 * indices and the _filters list are kept in step by hand. UpdateFilters copies rows in range, and
 * CalculateStartAndEnd recomputes the indices from the first and last stored item. InsertFilter
 * and RemoveFilter change the list without touching Start or End. ContainsIndex, Contains, Equals
 * and IsPartial compare indices only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;

namespace SourceCode.Workflow.Wizards.SharePoint15.ProcessWizard.Pages.Control
{
    // structure to support conversion of filter groupings to list boxes
    internal class Group
    {
        /// <summary>
        /// A list passed to the constructor is stored by reference, so the caller and the group
        /// share it; null gets a fresh list.
        /// </summary>
        public List<FilterItem> _filters { get; set; }

        public Group(int start, int end)
            : this(start, end, null)
        { }

        public Group(int start, int end, List<FilterItem> filters)
        {
            this.Start = start;
            this.End = end;
            this.Groups = new List<Group>();
            if (filters != null)
                _filters = filters;
            else
                _filters = new List<FilterItem>();
        }

        /// <summary>
        /// Appends without clearing, so a second call adds the same rows again. Example: Start 1,
        /// End 2 over four rows adds rows 1 and 2.
        /// </summary>
        public void UpdateFilters(ObservableCollection<FilterItem> filters)
        {
            for (int i = 0; i < filters.Count; i++)
            {
                if (i >= this.Start && i <= this.End)
                {
                    _filters.Add(filters[i]);
                }
            }
        }

        public bool ContainsIndex(int index)
        {
            return ContainsIndex(index, true);
        }

        /// <summary>
        /// Non-inclusive excludes both ends: Start 2, End 5 accepts only 3 and 4.
        /// </summary>
        public bool ContainsIndex(int index, bool inclusive)
        {
            if (inclusive)
            {
                if (index >= this.Start && index <= this.End)
                    return true;
            }
            else
            {
                if (index > this.Start && index < this.End)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// A nested or identical range counts as contained.
        /// </summary>
        public bool Contains(Group group)
        {
            if (group.Start >= this.Start && group.End <= this.End)
                return true;
            return false;
        }

        /// <summary>
        /// An index-only overload; it does not override object.Equals.
        /// </summary>
        public bool Equals(Group group)
        {
            if (this.Start == group.Start && this.End == group.End)
                return true;
            return false;
        }

        /// <summary>
        /// True when the ranges overlap but this group does not contain the other. With this at
        /// 2..5: 4..7 gives true, 3..4 gives false, and 0..9 gives false because neither endpoint
        /// falls in 2..5.
        /// </summary>
        public bool IsPartial(Group group)
        {
            if (group.Start >= this.Start && group.Start <= this.End)
            {
                if (this.Contains(group)) return false;
                else return true;
            }
            if (group.End >= this.Start && group.End <= this.End)
            {
                if (this.Contains(group)) return false;
                else return true;
            }
            return false;
        }

        /// <summary>
        /// An empty list leaves Start and End unchanged; an item missing from filters yields -1.
        /// </summary>
        public void CalculateStartAndEnd(ObservableCollection<FilterItem> filters)
        {
            if (_filters != null && _filters.Count > 0)
            {
                this.Start = filters.IndexOf(_filters.First());
                this.End = filters.IndexOf(_filters.Last());
            }
        }

        /// <summary>
        /// FilterItem does not override Equals, so this is reference identity.
        /// </summary>
        public bool ContainsFilter(FilterItem filter)
        {
            foreach (FilterItem item in _filters)
            {
                if (item.Equals(filter)) return true;
            }
            return false;
        }

        public void RemoveFilter(FilterItem item)
        {
            _filters.Remove(item);
        }

        /// <summary>
        /// Needs a non-empty _filters, since First throws otherwise, and item already placed in
        /// filters. Example: stored rows at 3..6 and item at 5 gives Insert(2). A position before
        /// start inserts at 0.
        /// </summary>
        public void InsertFilter(FilterItem item, ObservableCollection<FilterItem> filters)
        {
            int position = filters.IndexOf(item);
            int start = filters.IndexOf(_filters.First());
            int end = filters.IndexOf(_filters.Last());

            if (position == start)
            {
                _filters.Insert(position, item);
            }
            else if (position == end)
            {
                _filters.Add(item);
            }
            else if (position > start)
            {
                _filters.Insert(position - start, item);
            }
            else
            {
                _filters.Insert(0, item);
            }
        }

        /// <summary>
        /// Inclusive indices into the filter collection; CalculateStartAndEnd must be called after
        /// list edits to refresh them.
        /// </summary>
        public int Start { get; set; }
        public int End { get; set; }

        public List<Group> Groups { get; set; }
        public Group Parent { get; set; }
        public int FilterCount { get { return _filters.Count; } }
    }
}
