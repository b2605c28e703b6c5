/*
 * A rich-text expression editor built on K2TextBox that compiles its parts and marks a compiler
 * error with a red squiggly adorner. Parse adds the box's SolriVo parts to a new
 * ExpressionFieldPart and compiles it. ShowCompilerErrors maps every character and embedded field
 * in the document to an on-screen rectangle, then places one SquigglyLineAdorner under the error's
 * column. That adorner lives in _squiggly, which is shared by ShowCompilerErrors, OnTextChanged
 * (which takes it off the layer on any edit) and Dispose. InsertParanthesis and MoveToEnd move the
 * caret or wrap text using the underlying TextBoxBase.
 */
namespace SourceCode.Workflow.Expressions.Controls
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Windows;
    using SourceCode.Expressions;
    using SourceCode.Workflow.Authoring;
    using SourceCode.Workflow.Design;
    using SourceCode.Workflow.WizardFramework.Controls;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using SourceCode.Workflow.Expressions.Design;
    using System.Windows.Media;
    using System.Globalization;

    public class K2ExpressionBox : K2TextBox
    {
        #region Fields (2)

        private ToolTip _toolTip;
        private SquigglyLineAdorner _squiggly;

        #endregion Fields

        #region Constructors (1)

        public K2ExpressionBox()
        {
            // A NaN page width leaves the document width automatic rather than fixed, so long
            // expressions are not forced to a set page width.
            TextBoxBase.Document.PageWidth = Double.NaN;
            this.AcceptsReturn = true;
            this.AcceptsTab = true;
            this.TextBoxBase.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
            this.TextBoxBase.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            this.OverrideInfoMessage = true;
            this.InfoMessage = "Drag/Drop fields and type values. Type operators in between to from a valid expression";
        }

        #endregion Constructors

        #region Properties (1)

        public TextSelection Selection
        {
            get { return this.TextBoxBase.Selection; }
        }

        #endregion Properties

        #region Methods (7)

        // Protected Methods (3)

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);

            // Any edit shifts the character positions that the squiggle was placed against, so the
            // adorner is taken off the layer; if the box has no adorner layer, it is only
            // collapsed.
            if (_squiggly != null)
            {
                AdornerLayer layer = AdornerLayer.GetAdornerLayer(this);
                if(layer != null)
                    layer.Remove(_squiggly);
                else
                    _squiggly.Visibility = Visibility.Collapsed;
            }
        }

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            // The adorner is disposed only on an explicit Dispose call; the tooltip reference is
            // cleared on both paths.
            if (disposing)
            {
                if (_squiggly != null)
                { 
                    _squiggly.Dispose();
                    _squiggly = null;
                }
            }

            _toolTip = null;

            base.Dispose(disposing);
        }

        #endregion

        // Public Methods (4)

        public ExpressionCompilerResults Parse()
        {
            // Returns null when the box holds no parts, so callers must handle a null result
            // before reading errors.
            if (this.SolriVo != null && this.SolriVo.Parts.Count > 0)
            {
                var p = new ExpressionFieldPart();
                p.Expression.Parts.AddRange(TextBoxBase.SolriVo.Parts.ToArray());
                return p.Compile();
            }
            return null;
        }

        /// <summary>
        /// Measures one string in the box's own font family, style, weight, stretch and size.
        /// ShowCompilerErrors calls it once per character because a Run only reports the rectangle
        /// of its first character.
        /// </summary>
        private double GetTextWidth(string text)
        {
            var formattedText = new FormattedText(
            text,
            CultureInfo.CurrentCulture,
                FlowDirection.LeftToRight,
                new Typeface(this.FontFamily, this.FontStyle, this.FontWeight, this.FontStretch),
                this.FontSize, this.Foreground);

            return formattedText.Width;
        }

        public void ShowCompilerErrors(CompilerResults results)
        {
            // Entries are built so that index i lines up with compiler column i. Each Run
            // character adds one entry, and each embedded UI container (a field token) adds a
            // single entry whose content is its Tag.
            List<Character> characters = new List<Character>();

            foreach (var b in TextBoxBase.Document.Blocks)
            {
                if (b is Paragraph)
                {
                    foreach (var inline in (b as Paragraph).Inlines)
                    {
                        if (inline is Run)
                        {
                            var run = inline as Run;
                            var rect = run.ContentStart.GetCharacterRect(LogicalDirection.Forward);

                            // The left edge of the run's first character is the starting point;
                            // each character's width is then added to it in turn.
                            double previousLeft = rect.Left;
                            for (int i = 0; i < run.Text.Length; i++)
                            {
                                var width = GetTextWidth(run.Text[i].ToString());

                                Character c = new Character();
                                // Each entry starts where the previous one ended; for widths 7 and
                                // 5 from left 10, entries start at 10 and 17.
                                c.Rect = new Rect(previousLeft, rect.Top, width, rect.Height);
                                previousLeft = previousLeft + width;
                                c.Content = run.Text[i];

                                characters.Add(c);
                            }
                        }
                        else if (inline is InlineUIContainer)
                        {
                            var container = inline as InlineUIContainer;
                            var rectStart = inline.ContentStart.GetCharacterRect(LogicalDirection.Forward);
                            var rectEnd = inline.ContentEnd.GetCharacterRect(LogicalDirection.Backward);
                            var width = Math.Abs(rectStart.Left - rectEnd.Left);

                            Character c = new Character();
                            // An embedded container uses the caret rectangle at its start, so the
                            // squiggle lands at the token's left edge.
                            c.Rect = new Rect(rectStart.Left, rectStart.Top, rectStart.Width, rectStart.Height);
                            c.Content = container.Tag;
                            characters.Add(c);
                        }
                    }

                }
            }

            // With no adorner layer nothing is drawn, and any earlier squiggle stays as it was.
            AdornerLayer layer = AdornerLayer.GetAdornerLayer(this);
            if (layer != null)
            {
                // Only one squiggle is kept, so the previous one is removed before a new one is
                // created.
                if (_squiggly != null)
                {
                    layer.Remove(_squiggly);
                }

                // The loop returns after the first error, so only the first error in the results
                // gets a squiggle.
                foreach (CompilerError er in results.Errors)
                {
                    Character c;
                    // Column is used as a zero-based index into the entries. For example, column 3
                    // with entries at left 10, 17, 24 and 31 (height 16, top 2) puts the 8-wide
                    // squiggle at (31, 18), just under that character.
                    if (er.Column < characters.Count)
                    {
                        c = characters[er.Column];

                        _squiggly = new SquigglyLineAdorner(this, 8, er.ErrorText);
                        _squiggly.SetOffset(c.Rect.Left, c.Rect.Top + c.Rect.Height);
                        layer.Add(_squiggly);
                    }
                    else
                    {
                        // If the point of error is beyond the end, just show it at the end
                        c = characters[characters.Count-1];

                        _squiggly = new SquigglyLineAdorner(this, 8, er.ErrorText);
                        // Columns at or past the end are drawn 8 units right of the last entry's
                        // left edge, which is about where the next character would start.
                        _squiggly.SetOffset(c.Rect.Left + (8), c.Rect.Top + c.Rect.Height);
                        layer.Add(_squiggly);
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// Pairs a layout rectangle with either a char from a Run or the Tag of an embedded
        /// container.
        /// </summary>
        private struct Character
        {
            public Rect Rect { get; set; }
            public object Content { get; set; }
        }

        public void InsertParanthesis()
        {
            // With no selection, "()" goes in as a single value part at the caret, and the caret
            // is then stepped back one position so typing lands between the parentheses.
            if (this.TextBoxBase.Selection.IsEmpty) {
                this.InsertFieldPart(new ValueTypePart("()"), this.CaretPosition);
                this.TextBoxBase.CaretPosition = this.TextBoxBase.CaretPosition.GetPositionAtOffset(-1, LogicalDirection.Forward);
            }
            else
            {
                // Ok, we are inserting around the selection
                this.TextBoxBase.SkipTextChanged = true;
                // Each Run constructor inserts its text at the given pointer, which wraps the
                // selection in parentheses. SkipTextChanged is set around both inserts, and
                // CheckIfEmpty runs afterwards.
                new Run("(", this.TextBoxBase.Selection.Start);
                new Run(")", this.TextBoxBase.Selection.End);
                this.TextBoxBase.SkipTextChanged = false;
                this.CheckIfEmpty();
            }

        }

        public void MoveToEnd()
        {
            this.TextBoxBase.CaretPosition = this.TextBoxBase.Document.ContentEnd;
        }
        #endregion Methods
    }
}
