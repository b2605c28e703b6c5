/*
 * Maintains a tree of Group nodes over positions in an ordered filter list, rooted at a sentinel
 * group with start and end of -1 and no filters. Callers check a selection with CanGroup or
 * CanUnGroup, then change the tree with GroupFilters or UnGroupFilters. ItemRemoved and
 * ItemInserted keep group membership and bounds in step with edits to the filter list. The
 * grouping operations first sort the selection by position in the full list, so a group's start
 * and end come from its first and last selected item. The root in _group is state shared by every
 * operation and exposed through the Group property, and CanGroup may replace it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SourceCode.Workflow.Wizards.SharePoint15.ProcessWizard.Pages.Control
{
  internal class GroupContainer
  {
    /// <summary>
    /// Root sentinel that every group built by GroupFilters sits beneath; CanGroup can swap it for
    /// a child that has no filters and -1 bounds.
    /// </summary>
    private Group _group;
    /// <summary>
    /// Written by RemoveFilterGroupFromGroup when a child has as many filters as its container, and
    /// cleared at the start of every call.
    /// </summary>
    private Group _removeEqualGroup;
    /// <summary>
    /// Holds a leaf with at most one filter, found by RemoveFilterGroupFromGroup; ItemRemoved reads
    /// it after the call to detach that group.
    /// </summary>
    private Group _remove;

    public GroupContainer()
    {
      // With -1 bounds and null filters the root spans no position of the filter list.
      _group = new Group(-1, -1, null);
    }

    /// <summary>
    /// Depth-first search that returns true once testGroup.Equals the group or any descendant,
    /// stopping at the first hit; for root→A→B with testGroup equal to B, A fails and the recursion
    /// into B returns true.
    /// </summary>
    private bool AreGroupsEqual(Group group, Group testGroup)
    {
      if (testGroup.Equals(group))
      {
        return true;
      }
      bool result = false;
      if (group.Groups.Count > 0)
      {
        foreach (Group newGroup in group.Groups)
        {
          result = AreGroupsEqual(newGroup, testGroup);
          if (result == true)
          {
            break;
          }
        }
      }
      if (result == true)
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Returns true when parentGroup.IsPartial(inGroup); otherwise it recurses over inGroup's
    /// children, and only the value from the last child's recursion decides the result.
    /// </summary>
    private bool TestForPartialGroup(Group parentGroup, Group inGroup)
    {
      if (parentGroup.IsPartial(inGroup))
      {
        return true;
      }

      if (inGroup.Groups.Count > 0)
      {
        bool result = false;
        foreach (Group newGroup in inGroup.Groups)
        {
          result = TestForPartialGroup(parentGroup, newGroup);
        }
        if (result == true)
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Looks one level deep only: it returns containerGroup and its direct children that contain at
    /// least one selected filter, each listed once, in the order first matched.
    /// </summary>
    private List<Group> GetSelectedGroups(Group containerGroup, List<FilterItem> selectedFilters)
    {
      var selectedGroups = new List<Group>();
      foreach (FilterItem filter in selectedFilters)
      {
        if (containerGroup.ContainsFilter(filter))
        {
          if (!selectedGroups.Contains(containerGroup))
          {
            selectedGroups.Add(containerGroup);
          }
        }

        foreach (var innerGroup in containerGroup.Groups)
        {
          if (containerGroup.Groups.Count > 0)
          {
            if (innerGroup.ContainsFilter(filter))
            {
              if (!selectedGroups.Contains(innerGroup))
              {
                selectedGroups.Add(innerGroup);
              }
            }
          }
        }
      }
      return selectedGroups;
    }

    /// <summary>
    /// Preorder walk from innerGroup that keeps every node containerGroup.Contains reports as
    /// contained; descendants are visited even when their parent is not kept.
    /// </summary>
    private List<Group> GetSelectedGroups(Group containerGroup, Group innerGroup)
    {
      var selection = new List<Group>();
      if (containerGroup.Contains(innerGroup))
      {
        selection.Add(innerGroup);
      }

      if (innerGroup.Groups.Count > 0)
      {
        foreach (var newInnerGroup in innerGroup.Groups)
        {
          selection.AddRange(GetSelectedGroups(containerGroup, newInnerGroup));
        }
      }

      return selection;
    }

    /// <summary>
    /// Orders the selection by position in filters: filters [a,b,c,d] with selection [d,b] gives
    /// indices [3,1], sorted to [1,3], returning [b,d]. An item missing from filters gives index
    /// -1, and filters[-1] throws ArgumentOutOfRangeException.
    /// </summary>
    public List<FilterItem> SortSelectedFilters(ObservableCollection<FilterItem> filters, List<FilterItem> selectedFilters)
    {
      var filterlist = new List<FilterItem>();
      var indexList = new List<int>();

      foreach (FilterItem filter in selectedFilters)
      {
        var index = filters.IndexOf(selectedFilters[selectedFilters.IndexOf(filter)]);
        indexList.Add(index);
      }

      indexList.Sort();

      foreach (var index in indexList)
      {
        filterlist.Add(filters[index]);
      }
      return filterlist;
    }

    /// <summary>
    /// True when the sorted selection occupies adjacent positions: indices 1,2,3 pass; indices 1,3
    /// fail because pos becomes 2 after the first item and 3 does not equal it. An empty selection
    /// throws at selectedFilters[0].
    /// </summary>
    public bool IsConsecquetive(ObservableCollection<FilterItem> filters, List<FilterItem> selectedFilters)
    {
      int pos = -1;
      // Reassigns the local parameter only, so the caller's list keeps its order.
      selectedFilters = this.SortSelectedFilters(filters, selectedFilters);
      pos = filters.IndexOf(selectedFilters[0]);
      foreach (FilterItem item in selectedFilters)
      {
        if (pos.Equals(filters.IndexOf(item)))
        {
          pos++;
        }
        else
        {
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Requires adjacent positions, then allows grouping when the root has no children or no
    /// overlapping group exists. Otherwise each overlapping group (root or direct child containing
    /// a selected filter) must either lie wholly inside the selection or wholly enclose it, with
    /// each of its children counted as covered.
    /// </summary>
    public bool CanGroup(ObservableCollection<FilterItem> filters, List<FilterItem> selectedFilters)
    {
      if (this.IsConsecquetive(filters, selectedFilters))
      {

        // foreach keeps enumerating the original root's children after _group is reassigned; the
        // last child with no filters and -1 bounds becomes the root for this and every later
        // operation.
        foreach (Group group in _group.Groups)
        {
          if (group.FilterCount == 0 && group.Start == -1 && group.End == -1)
          {
            _group = group;
          }
        }

        if (_group.Groups.Count == 0)
        {
          return true;
        }


        if (_group.Groups.Count > 0)
        {
          selectedFilters = this.SortSelectedFilters(filters, selectedFilters);
          var returnedGroups = this.GetSelectedGroups(_group, selectedFilters);
          int countOutsideFilters = 0;
          if (returnedGroups.Count == 0)
          {
            return true;
          }

          var pos = filters.IndexOf(selectedFilters[0]);
          var end = filters.IndexOf(selectedFilters[selectedFilters.Count - 1]);
          // Probe group spanning the selection, used only for equality and size checks here and
          // never added to the tree.
          var tempGroup = new Group(pos, end, selectedFilters);

          foreach (Group returnedGroup in returnedGroups)
          {
            int countInside = 0;
            int countGroups = 0;

            // A group equal to the selection, or holding a descendant equal to it, is never
            // counted, so an identical existing group makes the final totals differ and CanGroup
            // returns false.
            if (!AreGroupsEqual(returnedGroup, tempGroup))
            {
              if (returnedGroup.Groups.Count > 0)
              {
                foreach (Group innerGroup in returnedGroup.Groups)
                {
                  // A child that is itself in the overlap list counts only when every one of its
                  // filters is selected; any other child is judged by GetInnerFullGroup.
                  if (returnedGroups.Contains(innerGroup))
                  {
                    countInside = 0;
                    foreach (FilterItem filter in selectedFilters)
                    {
                      if (innerGroup.ContainsFilter(filter) == true)
                      {
                        countInside++;
                      }
                    }
                    if (countInside == innerGroup.FilterCount)
                    {
                      countGroups++;
                    }
                  }
                  else
                  {
                    if (GetInnerFullGroup(innerGroup, selectedFilters))
                    {
                      countGroups++;
                    }
                  }
                }
              }
              countInside = 0;
              foreach (FilterItem filter in selectedFilters)
              {
                if (returnedGroup.ContainsFilter(filter) == true)
                {
                  countInside++;
                }
              }

              // Counts the group when the selection covers all of its filters and every child was
              // counted, meaning the new group would enclose it.
              if (countInside == returnedGroup.FilterCount && returnedGroup.Groups.Count == countGroups)
              {
                countOutsideFilters++;
              }
              else if (countInside < returnedGroup.FilterCount && returnedGroup.Groups.Count == countGroups && countInside == tempGroup.FilterCount)
              {
                countOutsideFilters++;
              }
            }
          }
          // Grouping is allowed only when every overlapping group passed one of the two tests
          // above.
          if (returnedGroups.Count == countOutsideFilters)
          {
            return true;
          }
        }
      }
      return false;
    }

    /// <summary>
    /// For a leaf group this is true when the leaf holds all of the selection, none of it, or all
    /// of its own filters. For a branch, every child must pass.
    /// </summary>
    public bool GetInnerFullGroup(Group parent, List<FilterItem> selectedFilters)
    {
      // Stays false for a branch until a child passes, and the loop stops at the first failing
      // child.
      bool full = false;
      if (parent.Groups.Count > 0)
      {
        foreach (Group child in parent.Groups)
        {
          full = GetInnerFullGroup(child, selectedFilters);
          if (!full)
          {
            break;
          }
        }
      }
      else if (parent.Groups.Count == 0)
      {
        var counter = 0;
        foreach (FilterItem item in selectedFilters)
        {
          if (parent.ContainsFilter(item))
          {
            counter++;
          }
        }

        // Leaf {a,b,c} with selection {b,c}: counter 2 equals the selection size, so true; with
        // selection {b,c,d}, counter 2 is neither 3, 0 nor the leaf's 3 filters, so false.
        if (0 <= counter && counter <= parent.FilterCount && counter == selectedFilters.Count)
        {
          full = true;
        }
        else if (counter == 0 || counter == parent.FilterCount)
        {
          full = true;
        }
      }
      return full;
    }

    /// <summary>
    /// Adds a group for the sorted selection. It nests under an existing group whose range touches
    /// the selection's start or end, otherwise it absorbs the groups it contains under the root. An
    /// empty selection throws at selectedFilters[0].
    /// </summary>
    public void GroupFilters(ObservableCollection<FilterItem> filters, List<FilterItem> selectedFilters)
    {
      selectedFilters = this.SortSelectedFilters(filters, selectedFilters);
      var start = filters.IndexOf(selectedFilters[0]);
      var end = filters.IndexOf(selectedFilters[selectedFilters.Count - 1]);

      if (_group.Groups.Count == 0)  // no groups are defined
      {
        Group innerGroup = new Group(start, end, selectedFilters);
        innerGroup.Parent = _group;
        _group.Groups.Add(innerGroup);
      }
      else   // groups are defined, adding an extra one
      {
        Group newGroup = new Group(start, end, selectedFilters); //create new group

        // Preorder list, so a match's descendants follow it; the last entry is the latest match
        // found in that walk.
        var gr = this.GetGroupsFromSelection(start, end, _group);

        if (gr.Count == 1)
        {
          Group group = gr[0];
          newGroup.Parent = group;
          group.Groups.Add(newGroup);
          return;
        }

        if (gr.Count > 1)
        {
          // With gr = [A, A1] where A1 is a child of A, the new group attaches to A1, the later
          // entry.
          Group group = gr[gr.Count - 1];
          newGroup.Parent = group;
          group.Groups.Add(newGroup);
          return;
        }

        // Only reached when no group's range touches either end of the selection; the new group
        // then takes every group it contains.
        var innerGroups = new List<Group>();
        foreach (var i in _group.Groups) //ReGrouping
        {
          innerGroups.AddRange(this.GetSelectedGroups(newGroup, i));
        }
        if (innerGroups.Count == 0)
        {
          newGroup.Parent = _group;
          _group.Groups.Add(newGroup);
          return;
        }

        // Each captured group is detached from its old parent before it is re-parented, so it
        // never ends up listed under two parents. A group whose parent is also captured moves
        // along with that parent.
        newGroup.Parent = _group;
        for (int i = 0; i < innerGroups.Count; i++)
        {
          Group actualGroup = innerGroups[i];
          Group parentGroup = actualGroup.Parent;
          if (parentGroup != null && innerGroups.Contains(parentGroup))
          {
            continue;
          }

          if (actualGroup.Parent != null)
          {
            parentGroup.Groups.Remove(actualGroup);
          }

          actualGroup.Parent = newGroup;
          newGroup.Groups.Add(actualGroup);
        }
        // The new group is appended to the end of the root's list whatever its position in the
        // filters.
        _group.Groups.Add(newGroup);
      }
    }

    /// <summary>
    /// Preorder walk collecting each node whose ContainsIndex reports start or end, with false as
    /// its second argument.
    /// </summary>
    private List<Group> GetGroupsFromSelection(int start, int end, Group group)
    {
      var returnList = new List<Group>();

      if (group.ContainsIndex(start, false) || group.ContainsIndex(end, false))
      {
        returnList.Add(group);
      }
      foreach (Group innerGroup in group.Groups)
      {
        returnList.AddRange(GetGroupsFromSelection(start, end, innerGroup));
      }
      return returnList;
    }

    /// <summary>
    /// Returns the first group in depth-first order that testGroup.Equals, or null when none
    /// matches.
    /// </summary>
    private Group GetGroupThatIsEqual(Group group, Group testGroup)
    {
      if (testGroup.Equals(group))   //return the top level groups children are unimportant.
      {
        return group;
      }

      Group returnedGroup = null;

      if (group.Groups.Count > 0)
      {
        foreach (Group newGroup in group.Groups)
        {
          returnedGroup = this.GetGroupThatIsEqual(newGroup, testGroup);
          if (returnedGroup != null)
          {
            break;
          }
        }
      }

      return returnedGroup;
    }

    /// <summary>
    /// Ungrouping needs adjacent positions, at least one defined group, and a group equal to the
    /// selection somewhere among the groups the selection contains; the isConsecquetive variable is
    /// reused to carry that final answer.
    /// </summary>
    public bool CanUnGroup(ObservableCollection<FilterItem> filters, List<FilterItem> selectedFilters)
    {
      var isConsecquetive = this.IsConsecquetive(filters, selectedFilters);
      if (!isConsecquetive.Equals(true))
      {
        return false;
      }
      if (_group.Groups.Count == 0)
      {
        return false;
      }

      if (_group.Groups.Count > 0)
      {
        selectedFilters = this.SortSelectedFilters(filters, selectedFilters);
        var start = filters.IndexOf(selectedFilters[0]);
        var end = filters.IndexOf(selectedFilters[selectedFilters.Count - 1]);
        Group checkGroup = new Group(start, end, selectedFilters);
        // Container and inner roles are reversed here: checkGroup is the container, and the whole
        // tree from _group is tested against it.
        var selectedGroups = this.GetSelectedGroups(checkGroup, _group);
        isConsecquetive = false;
        foreach (Group returnedGroup in selectedGroups)
        {
          if (AreGroupsEqual(returnedGroup, checkGroup))
          {
            isConsecquetive = true;
            break;
          }
        }

        return isConsecquetive;
      }

      return false;
    }

    /// <summary>
    /// Finds the group equal to the selection, lifts its children to its parent and removes it.
    /// Lifted children are appended to the end of the parent's list, not placed at the removed
    /// group's old position.
    /// </summary>
    public void UnGroupFilters(ObservableCollection<FilterItem> filters, List<FilterItem> selectedFilters)
    {
      selectedFilters = this.SortSelectedFilters(filters, selectedFilters);
      var start = filters.IndexOf(selectedFilters[0]);
      var end = filters.IndexOf(selectedFilters[selectedFilters.Count - 1]);
      Group testGroup = new Group(start, end, selectedFilters);
      var selectedGroups = this.GetSelectedGroups(testGroup, _group);

      for (int i = 0; i < selectedGroups.Count; i++)
      {
        var returnedGroup = selectedGroups[i];
        var selectedGroup = this.GetGroupThatIsEqual(returnedGroup, testGroup);
        if (selectedGroup != null)
        {
          if (selectedGroup.Groups.Count > 0)
          {
            // Snapshot of the children, so the loop below reads a fixed list while the parent's
            // list grows.
            var childGroup = new List<Group>(selectedGroup.Groups);
            var insertPos = selectedGroup.Parent.Groups.IndexOf(selectedGroup);
            if (selectedGroup.Parent != null)
            {
              selectedGroup.Parent.Groups.Remove(selectedGroup);
            }
            foreach (Group childerngroup in childGroup)
            {
              childerngroup.Parent = selectedGroup.Parent;
              selectedGroup.Parent.Groups.Add(childerngroup);
            }
          }

          if (selectedGroup.Parent != null)
          {
            selectedGroup.Parent.Groups.Remove(selectedGroup);
          }
        }
      }
    }

    /// <summary>
    /// Post-order: the item is removed from every descendant before the container itself, and only
    /// from groups that report containing it.
    /// </summary>
    public void RemoveFilterFromGroup(Group containerGroup, ObservableCollection<FilterItem> filters, FilterItem item)
    {
      if (containerGroup.Groups.Count > 0)
      {
        foreach (Group group in containerGroup.Groups)
        {
          this.RemoveFilterFromGroup(group, filters, item);
        }
        if (containerGroup.ContainsFilter(item))
        {
          containerGroup.RemoveFilter(item);
        }
      }
      else if (containerGroup.Groups.Count == 0)
      {
        if (containerGroup.ContainsFilter(item))
        {
          containerGroup.RemoveFilter(item);
        }
      }
    }

    /// <summary>
    /// _remove and _removeEqualGroup are shared fields that every recursive call resets on entry.
    /// Candidates are gathered per container right after each child call, so every degenerate
    /// leaf and duplicate child is dropped from each container.
    /// </summary>
    public void RemoveFilterGroupFromGroup(Group containerGroup)
    {
      // Cleared on entry so a value left by an earlier call or sibling is never read as this
      // call's result.
      _removeEqualGroup = null;
      _remove = null;
      if (containerGroup.Groups.Count > 0)
      {
        var removeGroups = new List<Group>();
        foreach (Group group in containerGroup.Groups)
        {
          this.RemoveFilterGroupFromGroup(group);
          if (_remove == group)
          {
            removeGroups.Add(group);
          }

          // A child with the same filter count as its container is treated as a duplicate and
          // dropped.
          if (group.FilterCount == containerGroup.FilterCount)
          {
            _removeEqualGroup = group;
            removeGroups.Add(group);
          }
        }

        foreach (Group group in removeGroups)
        {
          containerGroup.Groups.Remove(group);
        }

        if (_remove != null)
        {
          containerGroup.Groups.Remove(_remove);
        }

        if (_removeEqualGroup != null)
        {
          containerGroup.Groups.Remove(_removeEqualGroup);
        }
      }
      else if (containerGroup.Groups.Count == 0)
      {
        // Leaves with one filter or none are flagged through _remove for the caller to detach.
        if (containerGroup.FilterCount <= 1)
        {
          _remove = containerGroup;
        }
      }
    }

    /// <summary>
    /// oldfilters is a copy of filters with the first occurrence of item removed, and
    /// ReCalculateAll receives it as its third argument. It is therefore the list each group's
    /// bounds are recomputed from.
    /// </summary>
    public void ItemRemoved(ObservableCollection<FilterItem> filters, FilterItem item)
    {
      var oldfilters = new ObservableCollection<FilterItem>(filters);
      oldfilters.Remove(item);

      var selection = new List<FilterItem>();
      selection.Add(item);

      foreach (Group group in GetSelectedGroups(_group, selection)) //remove item only if it is contained inside the group
      {
        this.RemoveFilterFromGroup(group, filters, item);
        this.RemoveFilterGroupFromGroup(group);
        // Detaches a group that was itself flagged as a leaf with at most one filter, provided it
        // has a parent.
        if (_remove == group && group.Parent != null)
        {
          group.Parent.Groups.Remove(group);
        }
      }
      this.ReCalculateAll(_group, filters, oldfilters);
    }

    /// <summary>
    /// oldfilters is filters with item inserted at index: filters [a,b,c], item x at 1 gives
    /// [a,x,b,c]. Group insertions and bounds both use this copy.
    /// </summary>
    public void ItemInserted(ObservableCollection<FilterItem> filters, FilterItem item, int index)
    {
      var oldfilters = new ObservableCollection<FilterItem>(filters);
      oldfilters.Insert(index, item);

      foreach (Group group in _group.Groups)
      {
        InsertFilterFromGroup(group, oldfilters, item, index);
      }

      this.ReCalculateAll(_group, filters, oldfilters);
    }

    /// <summary>
    /// Post-order: descendants are processed before the container, and each receives the item at
    /// most once because ContainsFilter is checked first.
    /// </summary>
    public void InsertFilterFromGroup(Group containerGroup, ObservableCollection<FilterItem> filters, FilterItem item, int index)
    {
      if (containerGroup.Groups.Count > 0)
      {
        foreach (Group group in containerGroup.Groups)
        {
          this.InsertFilterFromGroup(group, filters, item, index);
        }
        var insertg = this.GetGroupFromIndex(containerGroup, index);
        if (insertg != null)
        {
          if (!insertg.ContainsFilter(item))
          {
            insertg.InsertFilter(item, filters);
          }
        }
      }
      else if (containerGroup.Groups.Count == 0)
      {
        var insertg = this.GetGroupFromIndex(containerGroup, index);
        if (insertg != null)
        {
          if (!insertg.ContainsFilter(item))
          {
            insertg.InsertFilter(item, filters);
          }
        }
      }
    }

    /// <summary>
    /// Preorder recompute: each node calls CalculateStartAndEnd with the list passed as the third
    /// argument, parent before children.
    /// </summary>
    private void ReCalculateAll(Group group, ObservableCollection<FilterItem> oldfilters, ObservableCollection<FilterItem> filters)
    {
      group.CalculateStartAndEnd(filters);
      foreach (Group group1 in group.Groups)
      {
        this.ReCalculateAll(group1, oldfilters, filters);
      }
    }

    /// <summary>
    /// Returns the group itself when ContainsIndex(index) holds, else the first matching descendant
    /// in depth-first order, else null.
    /// </summary>
    private Group GetGroupFromIndex(Group group, int index)
    {
      if (group.ContainsIndex(index))
      {
        return group;
      }

      Group innerGroup = null;
      foreach (Group group1 in group.Groups)
      {
        innerGroup = this.GetGroupFromIndex(group1, index);
        if (innerGroup != null)
        {
          return innerGroup;
        }
      }

      return null;
    }


    private Group GetGroupFromFilterItem(Group group, FilterItem item)
    {
      if (group.ContainsFilter(item))
      {
        return group;
      }

      foreach (Group group1 in group.Groups)
      {
        return this.GetGroupFromFilterItem(group1, item);
      }

      return null;
    }

    /// <summary>
    /// Exposes the live root, so callers see every later change, including a root swapped by
    /// CanGroup.
    /// </summary>
    public Group Group
    {
      get
      {
        return _group;
      }
    }
  }
}
