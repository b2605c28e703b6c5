/*
 * Wraps an authoring line (LineClass) and collections of such lines (LinesClass). Name,
 * Description and MetaData pass straight to the authoring line, while Color, Label and the start,
 * finish and label coordinates go through layout data that EnsureLayoutData fetches from the last
 * ProcessView among the process's views. When no such view exists, these read as zero or empty and
 * writes are dropped. Code items and the property template exist only when the line is an
 * InteropLine. LinesClass is built over either a whole process, where Add and Remove work, or an
 * activity's line collection, which it only reads.
 */
using System;
using System.Collections.Generic;
using SourceCode.Workflow.Design.Interop;
using System.Drawing;
using SourceCode.Workflow.Design;
using SourceCode.Workflow.Authoring;

namespace MelneLin
{
    public class LineClass : Line, ILine
    {
        #region Private Attributes
        /// <summary>
        /// Source of every forwarded property, and the key passed to the process view when layout
        /// data is fetched.
        /// </summary>
        private SourceCode.Workflow.Authoring.Line _authoringLine;
        private Process _process;
        /// <summary>
        /// _exception and _lineRule are created on first successful read and cached, so repeated
        /// reads return the same CodeItemClass.
        /// </summary>
        CodeItem _exception;
        CodeItem _lineRule;
        /// <summary>
        /// The process view is looked up until found and then kept, while _lineLayoutData is
        /// fetched again from it on every layout access.
        /// </summary>
        SourceCode.Workflow.Design.ProcessView _authoringProcessView;
        SourceCode.Workflow.Design.ProcessViewLineLayoutData _lineLayoutData;
        /// <summary>
        /// Passed on to the ActivityClass built by FinishActivity; the single-argument constructor
        /// sets it to false.
        /// </summary>
        bool _browseOnly;
        #endregion

        #region Internal Constructors
        internal LineClass()
        {
        }

        internal LineClass(SourceCode.Workflow.Authoring.Line authoringLine)
            : this(authoringLine, false)
        { }
        internal LineClass(SourceCode.Workflow.Authoring.Line authoringLine, bool browseOnly)
        {
            _authoringLine = authoringLine;
            // Each LineClass makes its own ProcessClass wrapper, so two wrappers over the same
            // line hold different Process instances.
            _process = new ProcessClass(authoringLine.Process);
            _browseOnly = browseOnly;
        }
        #endregion

        #region Internal Properties
        internal SourceCode.Workflow.Authoring.Line AuthoringLine
        {
            get
            {
                return _authoringLine;
            }
        }
        #endregion

        #region Line Members

        /// <summary>
        /// Returns the field that the explicit ILine.Process setter can replace, so after such an
        /// assignment both Process and Application follow the new value.
        /// </summary>
        public Process Process
        {
            get
            {
                return _process;
            }
        }

        public virtual Application @Application
        {
            get { return Process.Application; }
            set
            {
                
            }
        }

        /// <summary>
        /// The colour is exchanged as a packed ARGB value: the getter reinterprets ToArgb's int as
        /// uint and the setter casts back, so opaque red reads as 0xFFFF0000 (4294901760), passes
        /// through int -65536 and round-trips unchanged; without a process view the getter returns
        /// 0.
        /// </summary>
        public virtual uint Color
        {
            get
            {
                EnsureLayoutData();
                if (_lineLayoutData != null)
                {
                    return (uint) _lineLayoutData.Color.ToArgb();
                }
                return 0;
            }
            set
            {
                EnsureLayoutData();
                if (_lineLayoutData != null)
                {
                    _lineLayoutData.Color = System.Drawing.Color.FromArgb((int) value);
                }
            }
        }

        public virtual string Description
        {
            get
            {
                return _authoringLine.Description;
            }
            set
            {
                _authoringLine.Description = value;
            }
        }

        public virtual CodeItem Exception
        {
            get
            {
                // For a line that is not an InteropLine, the getter returns null without caching
                // anything, so the type check repeats on every later read.
                if (_exception == null)
                {
                    if (_authoringLine is InteropLine)
                    {
                        _exception = new CodeItemClass(this, (_authoringLine as InteropLine).Exception.Extender, (_authoringLine as InteropLine).Exception.PropertyTemplate);
                    }
                    else
                    {
                        return null;
                    }
                }
                return _exception;
            }
            set
            {
                
            }
        }

        public virtual Activity FinishActivity
        {
            get
            {
                // A new ActivityClass is built on each read, carrying this wrapper's browse-only
                // flag.
                return new ActivityClass(_authoringLine.FinishActivity, _browseOnly);
            }
            set
            {
                
            }
        }

        public virtual int FinishX
        {
            get
            {
                EnsureLayoutData();
                if (_lineLayoutData != null)
                {
                    return _lineLayoutData.EndOffsetMaximized.X;
                }
                
                return 0;
            }
            set
            {
                EnsureLayoutData();
                if (_lineLayoutData != null)
                {
                    // Point is a value type returned as a copy, so the property is reassigned a
                    // new point that keeps the other axis; setting FinishX to 40 on an end offset
                    // of (10, 25) stores (40, 25).
                    Point p = _lineLayoutData.EndOffsetMaximized;
                    _lineLayoutData.EndOffsetMaximized = new Point(value, p.Y);
                }             
            }
        }

        public virtual int FinishY
        {
            get
            {
                EnsureLayoutData();
                if (_lineLayoutData != null)
                {
                    return _lineLayoutData.EndOffsetMaximized.Y;
                }
                return 0;
            }
            set
            {
                EnsureLayoutData();
                if (_lineLayoutData != null)
                {
                    Point p = _lineLayoutData.EndOffsetMaximized;
                    _lineLayoutData.EndOffsetMaximized = new Point(p.X, value);
                }             
            }
        }

        /// <summary>
        /// The label lives in the layout data and not on the authoring line, so it reads as an
        /// empty string when the process has no ProcessView.
        /// </summary>
        public virtual string Label
        {
            get
            {
                EnsureLayoutData();
                if (_lineLayoutData != null)
                {
                    return _lineLayoutData.Label;
                }
                return String.Empty;
            }
            set
            {
                EnsureLayoutData();
                if (_lineLayoutData != null)
                {
                    _lineLayoutData.Label = value;
                }
            }
        }

        public virtual int @LabelX
        {
            get
            {
                EnsureLayoutData();
                if (_lineLayoutData != null)
                {
                    return _lineLayoutData.LabelLocation.X;
                }
                return 0;
            }
            set
            {
                EnsureLayoutData();
                if (_lineLayoutData != null)
                {
                    // Rebuilds LabelLocation from the new X and the current Y, because a copied
                    // Point cannot be edited in place.
                    _lineLayoutData.LabelLocation = new Point(value, _lineLayoutData.LabelLocation.Y);
                }
            }
        }

        public virtual int @LabelY
        {
            get
            {
                EnsureLayoutData();
                if (_lineLayoutData != null)
                {
                    return _lineLayoutData.LabelLocation.Y;
                }
                return 0;
            }
            set
            {
                EnsureLayoutData();
                if (_lineLayoutData != null)
                {
                    _lineLayoutData.LabelLocation = new Point(_lineLayoutData.LabelLocation.X, value);
                }
            }
        }

        /// <summary>
        /// Same lazy, InteropLine-only caching as Exception, here over the InteropLine's LineRule.
        /// </summary>
        public virtual CodeItem LineRule
        {
            get
            {
                if (_lineRule == null)
                {
                    if (_authoringLine is InteropLine)
                    {
                        _lineRule = new CodeItemClass(this, (_authoringLine as InteropLine).LineRule.Extender, (_authoringLine as InteropLine).LineRule.PropertyTemplate);
                    }
                    else
                    {
                        return null;
                    }
                }
                return _lineRule;
            }
            set
            {
                
            }
        }

        public virtual string MetaData
        {
            get
            {
                return _authoringLine.MetaData;
            }
            set
            {
                _authoringLine.MetaData = value;
            }
        }

        public virtual string Name
        {
            get
            {
                return _authoringLine.Name;
            }
            set
            {
                _authoringLine.Name = value;
            }
        }

        public virtual Notes Notes
        {
            get
            {
                // Returns a NotesClass with no backing InteropNotes, so its sizes read as zero,
                // its text as empty, and its writes have no effect.
                return new NotesClass();
            }
            set
            {
                
            }
        }

        /// <summary>
        /// Replacing the held Process is possible only through this interface view, since the
        /// public Process property has no setter.
        /// </summary>
        Process ILine.Process
        {
            get
            {
                return _process;
            }
            set
            {
                _process = value;
            }
        }

        public virtual PropertyTemplate PropertyTemplate
        {
            get
            {
                // Each read builds a new PropertyTemplateClass over the InteropLine's template;
                // any other line type gives null.
                if (_authoringLine is InteropLine)
                {
                    return new PropertyTemplateClass((_authoringLine as InteropLine).PropertyTemplate);
                }
                return null;
            }
            set
            {
                
            }
        }

        public virtual Activity StartActivity
        {
            get
            {
                return new ActivityClass(_authoringLine.StartActivity);
            }
            set
            {
                
            }
        }

        /// <summary>
        /// Start coordinates use StartOffsetMaximized, with the same one-axis replacement as the
        /// finish setters.
        /// </summary>
        public virtual int StartX
        {
            get
            {
                EnsureLayoutData();
                if (_lineLayoutData != null)
                {
                    return _lineLayoutData.StartOffsetMaximized.X;
                }
                return 0;
            }
            set
            {
                EnsureLayoutData();
                if (_lineLayoutData != null)
                {
                    Point p = _lineLayoutData.StartOffsetMaximized;
                    _lineLayoutData.StartOffsetMaximized = new Point(value, p.Y);
                }             
            }
        }
       
        public virtual int StartY
        {
            get
            {
                EnsureLayoutData();
                if (_lineLayoutData != null)
                {
                    return _lineLayoutData.StartOffsetMaximized.Y;
                }
                return 0;
            }
            set
            {
                EnsureLayoutData();
                if (_lineLayoutData != null)
                {
                    Point p = _lineLayoutData.StartOffsetMaximized;
                    _lineLayoutData.StartOffsetMaximized = new Point(p.X, value);
                }             
            }
        }

        public virtual Template Template
        {
            get
            {
                // A line that is not an InteropLine gets an empty TemplateClass and not null,
                // unlike PropertyTemplate.
                if (_authoringLine is InteropLine)
                {
                    return new TemplateClass((_authoringLine as InteropLine).Template);
                }
                return new TemplateClass();
            }
            set
            {
                
            }
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Walks every view of the line's process and keeps the last one that is a ProcessView, so
        /// with several process views the later one wins; returns null when the line or its process
        /// is null or no view qualifies.
        /// </summary>
        private SourceCode.Workflow.Design.ProcessView GetProcessView()
        {
            SourceCode.Framework.View currentProcessView = null;
            if (_authoringLine == null || _authoringLine.Process == null)
            {
                return null;
            }

            foreach (SourceCode.Framework.View view in _authoringLine.Process.Views)
            {
                if(view is SourceCode.Workflow.Design.ProcessView)
                {
                    currentProcessView = view;
                }
            }
            return currentProcessView as SourceCode.Workflow.Design.ProcessView;
        }
        private void EnsureProcessView()
        {
            // A null result is not stored as found, so the lookup is retried on the next layout
            // access until a view appears.
            if(_authoringProcessView == null)
            {
                _authoringProcessView = GetProcessView();
            }
        }
        /// <summary>
        /// Refetching on each call gives every property access the view's current data for this
        /// line; when no view exists, _lineLayoutData stays null and callers fall back to their
        /// defaults.
        /// </summary>
        private void EnsureLayoutData()
        {
            EnsureProcessView();
            if (_authoringProcessView != null)
            {
                _lineLayoutData = _authoringProcessView.LineLayoutData(_authoringLine);
            }

        }
        #endregion
    }

    /// <summary>
    /// Line collection in one of two modes fixed at construction: process mode, backed by the
    /// process's Lines, where lines can be added and removed; or activity mode, backed by an
    /// ActivityLineCollection, where Add returns null and Remove does nothing. Item returns a new
    /// LineClass per call, so wrappers are not shared.
    /// </summary>
    [System.Reflection.DefaultMember("Item")]
    public class LinesClass : Lines, ILines
    {
        #region Private Attributes
        private SourceCode.Workflow.Authoring.Process _authoringProcess;
        private SourceCode.Workflow.Authoring.ActivityLineCollection _activityLines;
        /// <summary>
        /// True only when built from a process; in that mode _activityLines stays null, and in
        /// activity mode _authoringProcess stays null, so every member branches on this flag before
        /// touching either field.
        /// </summary>
        private bool _isProcessLines;
        #endregion
        #region Internal Constructors
        internal LinesClass(SourceCode.Workflow.Authoring.Process authoringProcess)
        {
            _isProcessLines = true;
            _authoringProcess = authoringProcess;
        }
        internal LinesClass(SourceCode.Workflow.Authoring.ActivityLineCollection activityLines)
        {
            _isProcessLines = false;
            _activityLines = activityLines;
        }
        #endregion
        #region Lines Members

        /// <summary>
        /// The InteropLine joins the process before its activities are set, and Source and
        /// Destination are resolved by name through the process's Activities indexer.
        /// </summary>
        public virtual Line Add(string Name, string Source, string Destination, int Type, string Label, int SourceX, int SourceY, int DestX, int DestY)
        {
            if (!_isProcessLines)
            {
                return null;
            }
            InteropLine line = new InteropLine();
            _authoringProcess.Lines.Add(line);
            line.Name = Name;
            line.StartActivity = _authoringProcess.Activities[Source];
            line.FinishActivity = _authoringProcess.Activities[Destination];
            // Coordinates and label are written through the wrapper and not the line, so they land
            // in the process view's layout data and are dropped when the process has no
            // ProcessView.
            LineClass k2line = new LineClass(line);
            k2line.StartX = SourceX;
            k2line.StartY = SourceY;
            k2line.FinishX = DestX;
            k2line.FinishY = DestY;
            k2line.Label = Label;
            return k2line;
        }

        public virtual Line Item(object Index)
        {
            SourceCode.Workflow.Authoring.Line line = null;

            if (Index is string)
            {
                if (_isProcessLines)
                {
                    line = _authoringProcess.Lines[(string)Index];
                }
                else
                {
                    line = _activityLines[(string)Index];
                }
            }
            else if (Index is int)
            {
                if (_isProcessLines)
                {
                    line = _authoringProcess.Lines[(int)Index];
                }
                else
                {
                    line = _activityLines[(int)Index];
                }
            }
            // Unlike EventsClass.Item, a missing line or an Index of another type yields null and
            // not an exception.
            if (line == null)
            {
                return null;
            }
            // The returned wrapper uses the single-argument constructor, so its browse-only flag
            // is false.
            return new LineClass(line);
        }

        public virtual void Remove(object Index)
        {
            if (!_isProcessLines)
            {
                return;
            }
            if (Index is string)
            {
                // A name is first resolved to the line object and that object is removed; an int
                // removes by position.
                _authoringProcess.Lines.Remove(_authoringProcess.Lines[(string)Index]);
            }
            else if (Index is int)
            {
                _authoringProcess.Lines.RemoveAt((int)Index);
            }
        }

        public virtual int Count
        {
            get
            {
                if (_isProcessLines)
                {
                    return _authoringProcess.Lines.Count;
                }
                return _activityLines.Count;
            }
            set
            {
                
            }
        }
        #endregion
    }
}
