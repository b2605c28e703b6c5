/*
 * Wraps an InteropNotes object, or acts as an empty notes object when built without one. Every
 * property checks _hasNotes first: with notes it forwards the get or set to the InteropNotes, and
 * without them it returns zero, an empty string or false and discards writes. LineClass.Notes
 * hands out the empty form.
 */
using System;
using SourceCode.Workflow.Design.Interop;

namespace MelneLin
{
    public class NotesClass : Notes, INotes
    {
        InteropNotes _interopNotes;
        /// <summary>
        /// Fixed by whichever constructor ran and never changed afterwards, so an instance cannot
        /// gain notes later; this flag, and not a null check on _interopNotes, decides whether
        /// calls are forwarded.
        /// </summary>
        bool _hasNotes;

        public NotesClass()
        {
            _hasNotes = false;
        }


        /// <summary>
        /// Marks the wrapper as backed, so every later get and set goes to this InteropNotes
        /// object.
        /// </summary>
        public NotesClass(InteropNotes interopNotes)
        {
            _hasNotes = true;
            _interopNotes = interopNotes;
        }


        /// <summary>
        /// Height, Left, Top and Width are ints passed through unchanged; the empty form reports 0
        /// for each, so a caller cannot tell an empty wrapper from notes at position 0 with zero
        /// size.
        /// </summary>
        public virtual int Height
        {
            get
            {
                if (_hasNotes)
                {
                    return _interopNotes.Height;
                }
                return 0;
            }
            set
            {
                if (_hasNotes)
                {
                    _interopNotes.Height = value;
                }
            }
        }

        public virtual int Left
        {
            get
            {
                if (_hasNotes)
                {
                    return _interopNotes.Left;
                }
                return 0;
            }
            set
            {
                if (_hasNotes)
                {
                    _interopNotes.Left = value;
                }
            }
        }

        /// <summary>
        /// RTF and Text are separate properties on InteropNotes; the empty form returns
        /// String.Empty for both and not null.
        /// </summary>
        public virtual string RTF
        {
            get
            {
                if (_hasNotes)
                {
                    return _interopNotes.RTF;
                }
                return String.Empty;
            }
            set
            {
                if (_hasNotes)
                {
                    _interopNotes.RTF = value;
                }
            }
        }

        public virtual string Text
        {
            get
            {
                if (_hasNotes)
                {
                    return _interopNotes.Text;
                }
                return String.Empty;
            }
            set
            {
                if (_hasNotes)
                {
                    _interopNotes.Text = value;
                }
            }
        }

        public virtual int Top
        {
            get
            {
                if (_hasNotes)
                {
                    return _interopNotes.Top;
                }
                return 0;
            }
            set
            {
                if (_hasNotes)
                {
                    _interopNotes.Top = value;
                }
            }
        }

        /// <summary>
        /// An empty wrapper always reports the notes as hidden, and setting Visible to true has no
        /// effect on it.
        /// </summary>
        public virtual bool Visible
        {
            get
            {
                if (_hasNotes)
                {
                    return _interopNotes.Visible;
                }
                return false;
            }
            set
            {
                if (_hasNotes)
                {
                    _interopNotes.Visible = value;
                }
            }
        }

        public virtual int Width
        {
            get
            {
                if (_hasNotes)
                {
                    return _interopNotes.Width;
                }
                return 0;
            }
            set
            {
                if (_hasNotes)
                {
                    _interopNotes.Width = value;
                }
            }
        }
    }
}
