using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace SourceCode.Workflow.Wizards.SmartObjects.Filter
{
    /// <summary>
    /// The bracket a filter editor draws beside the lines of a group: a vertical line Height
    /// high at the offset given (SetOffset), with a short stroke at each end pointing at the lines.
    /// </summary>
    public class GroupLineAdorner : Adorner
    {
        private static readonly Pen LinePen = CreatePen();
        private double _left;
        private double _top;

        public GroupLineAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
            IsHitTestVisible = false;
        }

        private static Pen CreatePen()
        {
            Pen pen = new Pen(Brushes.Gray, 1);
            pen.Freeze();
            return pen;
        }

        /// <summary>Places the line: left and top of its upper end, relative to the adorned element.</summary>
        public void SetOffset(double left, double top)
        {
            _left = left;
            _top = top;
            InvalidateVisual();
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            double height = double.IsNaN(Height) ? 0 : Height;
            drawingContext.DrawLine(LinePen, new Point(_left, _top), new Point(_left, _top + height));
            drawingContext.DrawLine(LinePen, new Point(_left, _top), new Point(_left + 4, _top));
            drawingContext.DrawLine(LinePen, new Point(_left, _top + height), new Point(_left + 4, _top + height));
        }
    }
}
