using System.Collections.Generic;

namespace SourceCode.Framework.Design
{
    /// <summary>
    /// One step that can be undone and done again.
    /// </summary>
    public interface IOleUndoUnit
    {
        string Description { get; }
        void Do(IOleUndoManager undoManager);
    }

    /// <summary>
    /// Undo service of the studio (registered for IOleUndoManager).
    /// </summary>
    public interface IOleUndoManager
    {
        void Add(IOleUndoUnit unit);
        void UndoTo(IOleUndoUnit unit);
        void RedoTo(IOleUndoUnit unit);
        void Enable(bool enable);
        string GetLastUndoDescription();
        string GetLastRedoDescription();
    }

    /// <summary>
    /// Keeps undo and redo stacks of units. Adding a unit clears the redo stack; undoing moves
    /// units to the redo stack and back. While disabled, added units are dropped.
    /// </summary>
    public class UndoManager : IOleUndoManager
    {
        private readonly Stack<IOleUndoUnit> _undo = new Stack<IOleUndoUnit>();
        private readonly Stack<IOleUndoUnit> _redo = new Stack<IOleUndoUnit>();
        private bool _enabled = true;

        public void Add(IOleUndoUnit unit)
        {
            if (!_enabled || unit == null)
                return;
            _undo.Push(unit);
            _redo.Clear();
        }

        /// <summary>
        /// Undoes units down to and including unit; null undoes the last one.
        /// </summary>
        public void UndoTo(IOleUndoUnit unit)
        {
            Move(_undo, _redo, unit);
        }

        /// <summary>
        /// Redoes units down to and including unit; null redoes the last one.
        /// </summary>
        public void RedoTo(IOleUndoUnit unit)
        {
            Move(_redo, _undo, unit);
        }

        /// <summary>
        /// A unit's Do toggles it: done again from the redo stack, undone from the undo stack.
        /// </summary>
        private void Move(Stack<IOleUndoUnit> from, Stack<IOleUndoUnit> to, IOleUndoUnit last)
        {
            while (from.Count > 0)
            {
                IOleUndoUnit current = from.Pop();
                current.Do(this);
                to.Push(current);
                if (last == null || current == last)
                    break;
            }
        }

        public void Enable(bool enable)
        {
            _enabled = enable;
            if (!enable)
            {
                _undo.Clear();
                _redo.Clear();
            }
        }

        public string GetLastUndoDescription()
        {
            return _undo.Count > 0 ? _undo.Peek().Description : null;
        }

        public string GetLastRedoDescription()
        {
            return _redo.Count > 0 ? _redo.Peek().Description : null;
        }
    }
}
