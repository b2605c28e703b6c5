/*
 * An adorner that draws one red rectangle, 2 units high and of a given width, at an offset from
 * the adorned element's origin. It shows a tooltip with its message when it is hit-tested and
 * closes it again after 3 seconds. SetOffset stores the offset and asks the parent AdornerLayer to
 * refresh, and GetDesiredTransform appends that offset as a translation. Dispose unhooks the timer
 * and drops references.
 */
namespace SourceCode.Workflow.Expressions.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Documents;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using System.Windows.Threading;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;

    public class SquigglyLineAdorner : Adorner, IDisposable
    {
        #region Fields (4)

        DispatcherTimer _timer;
        Rectangle _rect;
        ToolTip _toolTip;
        double _offsetX;
        double _offsetY;
        bool _isDisposed = false;

        #endregion Fields
        #region Constructors (1)

        public SquigglyLineAdorner(UIElement element, double width, string message)
            : base(element)
        {
            _rect = new Rectangle();
            _rect.Width = width;
            _rect.Height = 2;
            _rect.Fill = Brushes.Red;
            _rect.SnapsToDevicePixels = true;

            _toolTip = new ToolTip();
            _toolTip.Content = message;
            _timer = new DispatcherTimer();
            // Three seconds after the tooltip opens, the tick closes it and stops the timer, so
            // the timer fires only once per opening.
            _timer.Interval = new TimeSpan(0, 0, 3);
            _timer.Tick += new EventHandler(_timer_Tick);
        }

        void _timer_Tick(object sender, EventArgs e)
        {
            _timer.Stop();
            _toolTip.IsOpen = false;
        }

        #endregion Constructors
        #region Properties (1)

        /// <summary>
        /// The rectangle is the only visual child, so GetVisualChild returns it whatever the index.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get { return 1; }
        }

        #endregion Properties
        #region Methods (8)

        protected override Visual GetVisualChild(int index)
        {
            return _rect;
        }

        protected override HitTestResult HitTestCore(PointHitTestParameters hitTestParameters)
        {
            // Each hit test, such as the mouse passing over the line, opens the tooltip. The guard
            // keeps the 3-second timer from restarting while the tooltip is already open.
            if (!_toolTip.IsOpen)
            {
                _toolTip.IsOpen = true;
                _timer.Start();
            }

            return base.HitTestCore(hitTestParameters);
        }

        public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
        {
            return new GeneralTransformGroup
            {
                Children = { base.GetDesiredTransform(transform),
                new TranslateTransform(_offsetX, _offsetY )}
            };
        }

        protected override Size MeasureOverride(Size constraint)
        {
            // The adorner's size is the rectangle's desired size, which is the width given in the
            // constructor by 2 units high.
            _rect.Measure(constraint);
            return _rect.DesiredSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            _rect.Arrange(new Rect(finalSize));
            return finalSize;
        }

        public void SetOffset(double x, double y)
        {
            _offsetX = x;
            _offsetY = y;

            // Update makes the layer ask for the transform again. If the adorner is not yet on a
            // layer, the stored offset is used once it is added.
            AdornerLayer parent = this.Parent as AdornerLayer;
            if (parent != null)
                parent.Update();
        }

        ~SquigglyLineAdorner()
        {
            Dispose(false);
            _isDisposed = true;
        }

        public void Dispose()
        {
            if (_isDisposed)
                return;

            Dispose(true);
            GC.SuppressFinalize(this);
            _isDisposed = true;
        }

        protected virtual void Dispose(bool disposing)
        {
            // References are dropped and the Tick handler removed only on an explicit Dispose; the
            // timer field is cleared on both paths.
            if (disposing)
            {
                _rect = null;
                _toolTip = null;
                if(_timer != null)
                { 
                    _timer.Tick -= this._timer_Tick;
                }
            }
            _timer = null;
        }

        public bool IsDisposed
        {
            get { return _isDisposed; }
        }

        #endregion Methods
    }
}
